// Stand-in for ootii's message dispatcher (com.ootii.Messages): messages are delivered at once to the listeners of their type.
using System.Collections.Generic;

namespace com.ootii.Messages
{
    public interface IMessage
    {
        object Sender { get; }
        string Type { get; }
        object Data { get; }
    }

    public delegate void MessageHandler(IMessage message);

    public static class MessageDispatcher
    {
        private class Message : IMessage
        {
            public object Sender { get; set; }
            public string Type { get; set; }
            public object Data { get; set; }
        }

        private static readonly Dictionary<string, MessageHandler> listeners = new Dictionary<string, MessageHandler>();

        public static void AddListener(string type, MessageHandler handler)
        {
            listeners.TryGetValue(type, out MessageHandler existing);
            listeners[type] = existing + handler;
        }

        public static void RemoveListener(string type, MessageHandler handler)
        {
            if (listeners.TryGetValue(type, out MessageHandler existing))
                listeners[type] = existing - handler;
        }

        /// <summary>
        /// The delay is ignored here and messages go out at once, while ootii's dispatcher holds a
        /// delayed message until its time passes.
        /// </summary>
        public static void SendMessage(object sender, string type, object data, float delay)
        {
            if (listeners.TryGetValue(type, out MessageHandler handler) && handler != null)
                handler(new Message { Sender = sender, Type = type, Data = data });
        }
    }
}

// Stand-in for UnityEngine.EventSystems.EventTrigger: calls the callbacks of its entries for the pointer events it gets.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unity's enum has many more event types.
    /// </summary>
    public enum EventTriggerType { PointerUp }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent<BaseEventData> callback = new UnityEvent<BaseEventData>();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerUp(PointerEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
                if (entry.eventID == EventTriggerType.PointerUp)
                    entry.callback.Invoke(eventData);
        }
    }
}

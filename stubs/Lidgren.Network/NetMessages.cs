// Stand-in for Lidgren.Network's configuration, enums and message buffers: the small part of its API that the transport here offers.
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Lidgren.Network
{
    public enum NetIncomingMessageType
    {
        Error = 0,
        StatusChanged = 1,
        ConnectionApproval = 4,
        Data = 8,
        VerboseDebugMessage = 128
    }

    public enum NetConnectionStatus
    {
        None = 0,
        InitiatedConnect = 1,
        RespondedAwaitingApproval = 3,
        Connected = 5,
        Disconnected = 7
    }

    public enum NetDeliveryMethod
    {
        Unreliable = 1,
        ReliableOrdered = 67
    }

    public static class NetTime
    {
        /// <summary>
        /// Counts seconds from the stopwatch's own origin, unlike Lidgren's NetTime.Now, which
        /// counts from when the library started.
        /// </summary>
        public static double Now => (double)Stopwatch.GetTimestamp() / Stopwatch.Frequency;
    }

    public class NetPeerConfiguration
    {
        private NetIncomingMessageType enabled = NetIncomingMessageType.StatusChanged | NetIncomingMessageType.Data;

        public NetPeerConfiguration(string appIdentifier)
        {
            AppIdentifier = appIdentifier;
        }

        public string AppIdentifier { get; }
        /// <summary>
        /// Defaults to loopback, so a server here takes only local connections, while Lidgren's
        /// default is IPAddress.Any.
        /// </summary>
        public IPAddress LocalAddress { get; set; } = IPAddress.Loopback;
        public int Port { get; set; }
        public int ReceiveBufferSize { get; set; } = 131071;
        public int SendBufferSize { get; set; } = 131071;
        public bool UseMessageRecycling { get; set; } = true;
        public bool AutoFlushSendQueue { get; set; } = true;
        /// <summary>
        /// The transport in these stubs never reads this or the buffer, recycling and flush
        /// settings above, so silent peers are never timed out as in Lidgren.
        /// </summary>
        public float ConnectionTimeout { get; set; } = 25f;
        public int MaximumTransmissionUnit { get; set; } = 1408;

        public void EnableMessageType(NetIncomingMessageType type)
        {
            enabled |= type;
        }

        public bool IsMessageTypeEnabled(NetIncomingMessageType type)
        {
            return (enabled & type) == type;
        }
    }

    public class NetBuffer
    {
        internal readonly MemoryStream stream;
        private BinaryWriter writer;
        private BinaryReader reader;

        internal NetBuffer(byte[] data)
        {
            stream = data == null ? new MemoryStream() : new MemoryStream(data, false);
        }

        public int LengthBytes => (int)stream.Length;

        private BinaryWriter Writer => writer ??= new BinaryWriter(stream);
        private BinaryReader Reader => reader ??= new BinaryReader(stream);

        public void Write(byte value) => Writer.Write(value);
        public void Write(int value) => Writer.Write(value);
        public void Write(string value) => Writer.Write(value ?? "");
        public void Write(byte[] value) => Writer.Write(value);

        public byte ReadByte() => Reader.ReadByte();
        public int ReadInt32() => Reader.ReadInt32();
        public string ReadString() => Reader.ReadString();
        public byte[] ReadBytes(int count) => Reader.ReadBytes(count);

        internal byte[] ToArray() => stream.ToArray();
    }

    public class NetOutgoingMessage : NetBuffer
    {
        internal NetOutgoingMessage() : base(null)
        {
        }
    }

    public class NetIncomingMessage : NetBuffer
    {
        internal NetIncomingMessage(NetIncomingMessageType type, NetConnection sender, byte[] data) : base(data)
        {
            MessageType = type;
            SenderConnection = sender;
        }

        public NetIncomingMessageType MessageType { get; }
        public NetConnection SenderConnection { get; }
    }
}

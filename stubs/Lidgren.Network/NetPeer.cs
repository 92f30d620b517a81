// Stand-in for Lidgren.Network's peers and connections: a small real transport (length-framed TCP, by default on loopback); incoming messages queue until ReadMessage.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lidgren.Network
{
    public class NetConnection
    {
        internal const byte Hail = 0, Accepted = 1, Refused = 2, Data = 3, Bye = 4;

        private readonly NetPeer peer;
        private readonly List<byte[]> pending = new List<byte[]>();
        private TcpClient client;
        private Stream stream;

        internal NetConnection(NetPeer peer, IPEndPoint remote)
        {
            this.peer = peer;
            RemoteEndPoint = remote;
        }

        public IPEndPoint RemoteEndPoint { get; }
        public NetConnectionStatus Status { get; private set; }
        public NetIncomingMessage RemoteHailMessage { get; private set; }

        public void Approve()
        {
            Send(Accepted, null);
            SetStatus(NetConnectionStatus.Connected, "");
        }

        public void Deny(string reason)
        {
            Close(Refused, reason);
        }

        public void Disconnect(string reason)
        {
            Close(Bye, reason);
        }

        internal void Connect(string host, int port, byte[] hail)
        {
            SetStatus(NetConnectionStatus.InitiatedConnect, "");
            Run(() =>
            {
                var tcp = new TcpClient();
                tcp.Connect(host, port);
                Attach(tcp);
                Write(Hail, hail);
            }, "Failed to establish connection - no response from remote host");
        }

        internal void Accept(TcpClient tcp)
        {
            Run(() => Attach(tcp), "Connection closed");
        }

        internal void Send(byte kind, byte[] payload)
        {
            lock (pending)
            {
                if (kind == Data && (stream == null || Status != NetConnectionStatus.Connected))
                {
                    if (Status != NetConnectionStatus.Disconnected)
                        pending.Add(payload);
                }
                else if (stream != null)
                {
                    // A send that finds the other end gone closes the connection, as the reader does on its end.
                    try
                    {
                        Write(kind, payload);
                    }
                    catch (Exception)
                    {
                        Shut("Connection closed");
                    }
                }
            }
        }

        private void Attach(TcpClient tcp)
        {
            tcp.NoDelay = true;
            lock (pending)
            {
                if (Status == NetConnectionStatus.Disconnected)
                {
                    tcp.Close();
                    throw new IOException();
                }
                client = tcp;
                stream = tcp.GetStream();
            }
        }

        private void Write(byte kind, byte[] payload)
        {
            lock (pending)
            {
                payload ??= Array.Empty<byte>();
                // Each frame is a 4-byte payload length, a kind byte and then the payload, so a
                // 3-byte payload makes an 8-byte frame. This TCP framing is not Lidgren's UDP
                // packet format, so a peer here cannot talk to a real Lidgren peer.
                var frame = new byte[5 + payload.Length];
                BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
                frame[4] = kind;
                payload.CopyTo(frame, 5);
                stream.Write(frame, 0, frame.Length);
            }
        }

        private void Run(Action open, string failure)
        {
            var thread = new Thread(() =>
            {
                string reason = failure;
                try
                {
                    open();
                    reason = "Connection closed";
                    var reader = new BinaryReader(stream);
                    while (true)
                    {
                        int length = reader.ReadInt32();
                        byte kind = reader.ReadByte();
                        byte[] payload = reader.ReadBytes(length);
                        if (kind == Refused || kind == Bye)
                        {
                            reason = new NetIncomingMessage(0, this, payload).ReadString();
                            break;
                        }
                        Receive(kind, payload);
                    }
                }
                catch (Exception)
                {
                }
                Shut(reason);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive(byte kind, byte[] payload)
        {
            if (kind == Hail)
            {
                RemoteHailMessage = new NetIncomingMessage(NetIncomingMessageType.Data, this, payload);
                SetStatus(NetConnectionStatus.RespondedAwaitingApproval, "");
                if (peer.Configuration.IsMessageTypeEnabled(NetIncomingMessageType.ConnectionApproval))
                    peer.Enqueue(new NetIncomingMessage(NetIncomingMessageType.ConnectionApproval, this, payload));
                else
                    Approve();
            }
            else if (kind == Accepted)
            {
                lock (pending)
                {
                    SetStatus(NetConnectionStatus.Connected, "");
                    foreach (byte[] data in pending)
                        Write(Data, data);
                    pending.Clear();
                }
            }
            else if (kind == Data)
            {
                peer.Enqueue(new NetIncomingMessage(NetIncomingMessageType.Data, this, payload));
            }
        }

        private void Close(byte kind, string reason)
        {
            var message = new NetOutgoingMessage();
            message.Write(reason);
            try
            {
                lock (pending)
                {
                    if (stream != null)
                        Write(kind, message.ToArray());
                }
            }
            catch (Exception)
            {
            }
            Shut(reason);
        }

        private void Shut(string reason)
        {
            lock (pending)
            {
                if (Status == NetConnectionStatus.Disconnected)
                    return;
                client?.Close();
                pending.Clear();
            }
            SetStatus(NetConnectionStatus.Disconnected, reason);
            peer.Remove(this);
        }

        private void SetStatus(NetConnectionStatus status, string reason)
        {
            bool connected = status == NetConnectionStatus.Connected;
            // Only Connected and Disconnected queue a StatusChanged message here. Lidgren reports
            // every status change this way, including InitiatedConnect and
            // RespondedAwaitingApproval.
            if (!connected && status != NetConnectionStatus.Disconnected)
            {
                Status = status;
                return;
            }
            lock (pending)
            {
                if (Status == status)
                    return;
                Status = status;
            }
            if (connected)
                peer.Add(this);
            var message = new NetOutgoingMessage();
            message.Write((byte)status);
            message.Write(reason);
            peer.Enqueue(new NetIncomingMessage(NetIncomingMessageType.StatusChanged, this, message.ToArray()));
        }
    }

    public class NetPeer
    {
        private readonly ConcurrentQueue<NetIncomingMessage> incoming = new ConcurrentQueue<NetIncomingMessage>();
        private readonly List<NetConnection> connections = new List<NetConnection>();

        public NetPeer(NetPeerConfiguration config)
        {
            Configuration = config;
        }

        public NetPeerConfiguration Configuration { get; }
        public int Port { get; protected set; }

        public List<NetConnection> Connections
        {
            get
            {
                lock (connections)
                    return connections.ToList();
            }
        }

        /// <summary>
        /// Does nothing for a client, so Connect works without Start, while Lidgren throws when
        /// Connect is called on a peer that was not started.
        /// </summary>
        public virtual void Start()
        {
        }

        public virtual void Shutdown(string reason)
        {
            foreach (NetConnection connection in Connections)
                connection.Disconnect(reason);
        }

        public NetOutgoingMessage CreateMessage()
        {
            return new NetOutgoingMessage();
        }

        public NetIncomingMessage ReadMessage()
        {
            return incoming.TryDequeue(out NetIncomingMessage message) ? message : null;
        }

        public void SendMessage(NetOutgoingMessage message, NetConnection recipient, NetDeliveryMethod method)
        {
            // The delivery method is ignored. Every message goes over TCP, reliable and in order,
            // while Lidgren sends Unreliable messages as UDP datagrams that may be lost or
            // reordered.
            recipient.Send(NetConnection.Data, message.ToArray());
        }

        /// <summary>
        /// Empty, because Send writes each frame at once and nothing is held to flush.
        /// </summary>
        public void FlushSendQueue()
        {
        }

        internal void Enqueue(NetIncomingMessage message)
        {
            if (Configuration.IsMessageTypeEnabled(message.MessageType))
                incoming.Enqueue(message);
        }

        internal void Add(NetConnection connection)
        {
            lock (connections)
                connections.Add(connection);
        }

        internal void Remove(NetConnection connection)
        {
            lock (connections)
                connections.Remove(connection);
        }
    }

    public class NetClient : NetPeer
    {
        public NetClient(NetPeerConfiguration config) : base(config)
        {
        }

        public NetConnection ServerConnection { get; private set; }

        public NetConnectionStatus ConnectionStatus => ServerConnection?.Status ?? NetConnectionStatus.Disconnected;

        public NetConnection Connect(string host, int port)
        {
            return Connect(host, port, null);
        }

        public NetConnection Connect(string host, int port, NetOutgoingMessage hail)
        {
            IPAddress address = IPAddress.TryParse(host, out IPAddress parsed) ? parsed
                : Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            ServerConnection = new NetConnection(this, new IPEndPoint(address, port));
            ServerConnection.Connect(address.ToString(), port, hail?.ToArray());
            return ServerConnection;
        }

        public void Disconnect(string reason)
        {
            ServerConnection?.Disconnect(reason);
        }

        public void SendMessage(NetOutgoingMessage message, NetDeliveryMethod method)
        {
            SendMessage(message, ServerConnection, method);
        }
    }

    public class NetServer : NetPeer
    {
        private TcpListener listener;

        public NetServer(NetPeerConfiguration config) : base(config)
        {
        }

        public override void Start()
        {
            listener = new TcpListener(Configuration.LocalAddress, Configuration.Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient tcp = listener.AcceptTcpClient();
                        new NetConnection(this, (IPEndPoint)tcp.Client.RemoteEndPoint).Accept(tcp);
                    }
                }
                catch (Exception)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public override void Shutdown(string reason)
        {
            listener?.Stop();
            base.Shutdown(reason);
        }

        public void SendToAll(NetOutgoingMessage message, NetDeliveryMethod method)
        {
            foreach (NetConnection connection in Connections)
                SendMessage(message, connection, method);
        }
    }
}

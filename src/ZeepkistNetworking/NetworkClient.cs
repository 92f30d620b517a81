using System;
using System.Diagnostics;
using Lidgren.Network;

namespace ZeepkistNetworking
{
	/// <summary>
	/// The game's connection to a master or game server: sends packets, and hands every received
	/// message to the callback registered for the current phase when ReadMessages is called.
	/// </summary>
	public class NetworkClient
	{
		public NetClient Client;

		/// <summary>
		/// Sent in the connection approval; the server uses it as this player's id.
		/// </summary>
		public uint Uid { get; } = (uint)Guid.NewGuid().GetHashCode();

		public bool CantSendOrReceiveMessages { get; private set; }

		public bool IsConnected => Client.ConnectionStatus == NetConnectionStatus.Connected;

		/// <summary>
		/// Milliseconds since this client was made.
		/// </summary>
		public double Time => clock.Elapsed.TotalMilliseconds;

		/// <summary>
		/// Travels as the hail of the next Connect.
		/// </summary>
		public ConnectionApprovalPacket Approval;

		private readonly Stopwatch clock = Stopwatch.StartNew();
		private Action<NetIncomingMessage> callback;

		public NetworkClient(NetPeerConfiguration config)
		{
			Client = new NetClient(config);
			Client.Start();
		}

		public void Connect(string ip, int port, ConnectionApprovalPacket approval = null)
		{
			Approval = approval ?? Approval ?? new ConnectionApprovalPacket();
			Approval.Uid = Uid;
			Client.Connect(ip, port, CreateMessage(Approval));
		}

		public void RegisterReceivedCallback(Action<NetIncomingMessage> callback)
		{
			this.callback = callback;
		}

		public void Send(object packet)
		{
			if (!CantSendOrReceiveMessages)
				Client.SendMessage(CreateMessage(packet), NetDeliveryMethod.ReliableOrdered);
		}

		public void ReadMessages()
		{
			NetIncomingMessage message;
			while (!CantSendOrReceiveMessages && (message = Client.ReadMessage()) != null)
				callback?.Invoke(message);
			Client.FlushSendQueue();
		}

		public void Disconnect(string reason)
		{
			Client.Disconnect(reason);
		}

		private NetOutgoingMessage CreateMessage(object packet)
		{
			NetOutgoingMessage message = Client.CreateMessage();
			NetworkManager.Write(message, packet);
			return message;
		}
	}
}

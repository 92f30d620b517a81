using System;
using Lidgren.Network;

namespace ZeepkistNetworking
{
	/// <summary>
	/// The game server's answer to joining; Result is a JoinLobbyResult.
	/// </summary>
	public class JoinLobbyResponsePacket
	{
		public bool Success;
		public byte Result;

		/// <summary>
		/// The message this packet came in, set on receipt.
		/// </summary>
		[NonSerialized]
		public NetIncomingMessage Message;
	}
}

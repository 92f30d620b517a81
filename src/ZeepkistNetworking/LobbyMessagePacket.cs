using UnityEngine;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A server notice shown in the lobby.
	/// </summary>
	public class LobbyMessagePacket
	{
		public class LobbyMessage
		{
			public byte ColorCode;
			public Color Color;
			public string Message;
		}

		public LobbyMessage Message;
	}
}

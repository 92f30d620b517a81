/*
 * Turns each client request into a packet and hands it to NetworkClient.Send, which serializes it
 * through NetworkManager.Write and sends it reliable and ordered, or drops it without notice while
 * the client can't send. Methods named with PacketReceived send an empty or nearly empty packet,
 * which those packet types describe as a request for that data. Nothing here waits for an answer;
 * replies arrive later through the callback that ReadMessages runs.
 */
namespace ZeepkistNetworking
{
	/// <summary>
	/// The requests a client sends its server.
	/// </summary>
	public static class NetworkClientSender
	{
		/// <summary>
		/// The approval travels as the hail of the client's next Connect.
		/// </summary>
		public static void SendApprovalToServer(NetworkClient client, ConnectionApprovalPacket packet)
		{
			// Nothing is sent now: Connect uses this stored packet when it is called without one,
			// and overwrites its Uid with the client's own.
			client.Approval = packet;
		}

		public static void RequestLobbyListPacketReceived(NetworkClient client)
		{
			client.Send(new LobbyListPacket());
		}

		public static void SendCreateLobby(NetworkClient client, string name, int maxplayers, bool ispublic)
		{
			client.Send(new CreateLobbyPacket { Name = name, MaxPlayers = maxplayers, IsPublic = ispublic });
		}

		public static void UpdateLevelDataPacketReceived(NetworkClient client, string levelUID)
		{
			// Only LevelUID is set; ID stays 0 and the other strings stay null, which Write sends
			// as a single zero presence byte each.
			client.Send(new LevelDataPacket { LevelDataArray = new LobbyLevel { LevelUID = levelUID } });
		}

		/// <summary>
		/// The host's level for the lobby, with where to get it.
		/// </summary>
		public static void SendLevelData(NetworkClient client, LobbyLevel level)
		{
			client.Send(new LevelDataPacket { LevelDataArray = level });
		}

		public static void UpdateTimePacketReceived(NetworkClient client)
		{
			client.Send(new TimeSyncPacket());
		}

		public static void UpdateGameStatePacketReceived(NetworkClient client)
		{
			client.Send(new WorldStatePacket());
		}

		public static void GetCanActAsHostIDsPacketReceived(NetworkClient client)
		{
			client.Send(new CanActAsHostIDs());
		}

		public static void ResetChampionshipPointsPacketReceived(NetworkClient client)
		{
			client.Send(new ResetChampionshipPointsPacket());
		}

		public static void ChangeLobbyPlaylistIndex(NetworkClient client, int currentIndex, int nextIndex)
		{
			client.Send(new ChangeLobbyPlaylistIndexPacket { CurrentIndex = currentIndex, NextIndex = nextIndex });
		}

		public static void KickPlayer(NetworkClient client, uint id)
		{
			client.Send(new KickPlayerPacket { Id = id });
		}

		public static void BanPlayer(NetworkClient client, ulong steamID)
		{
			client.Send(new BanPlayerPacket { SteamID = steamID });
		}

		public static void FavoritePlayer(NetworkClient client, uint id, bool shouldAllow)
		{
			// LocalID is this client's Uid, the same id Connect puts in the approval hail.
			client.Send(new FavoritePlayerPacket { LocalID = client.Uid, FavoriteID = id, Allow = shouldAllow });
		}

		public static void SetMasterClient(NetworkClient client, uint id)
		{
			client.Send(new ChangeLobbyMasterPacket { Id = id });
		}

		public static void SendResult(NetworkClient client, PlayerBase player, PlayerBase.Result result)
		{
			// Only the player's Id is filled; the rest of PlayerBasePacket goes out as defaults,
			// e.g. Username and Cosmetics as a zero presence byte.
			client.Send(new PlayerUpdateResultPacket { Player = new PlayerBasePacket { Id = player.Id }, Result = result });
		}

		/// <summary>
		/// The local player's chat line, soapbox and cosmetics; the server fills in the player's id.
		/// </summary>
		public static void SendChatMessage(NetworkClient client, string message)
		{
			client.Send(new ChatMessagePacket { Message = message });
		}

		public static void SendPosition(NetworkClient client, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, bool isGrounded, double time)
		{
			client.Send(new PlayerZeepkistPositionPacket { Position = position, Rotation = rotation, IsGrounded = isGrounded, Time = time });
		}

		public static void SendState(NetworkClient client, byte state)
		{
			client.Send(new PlayerZeepkistStatePacket { State = state });
		}

		public static void SendReset(NetworkClient client)
		{
			client.Send(new PlayerResetPacket());
		}

		public static void SendCosmetics(NetworkClient client, PlayerCosmeticsPacket cosmetics)
		{
			// The packet is sent as given, so it must not be null: Write calls GetType on it.
			client.Send(cosmetics);
		}
	}
}

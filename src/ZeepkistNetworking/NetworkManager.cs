/*
 * Serializes packets by reflection and routes what arrives. Receive takes every message
 * ReadMessages delivers: status changes go to the connect and disconnect handlers of
 * ZeepkistNetwork, and data goes to Handle, which decodes it with Read and passes the packet to
 * the matching ZeepkistNetwork handler. Write and Read mirror each other through WriteValue and
 * ReadValue, so both ends must share PacketTypes and the field layout of every packet class.
 */
using System;
using System.Collections;
using System.Reflection;
using Lidgren.Network;
using ZeepkistClient;

namespace ZeepkistNetworking
{
	/// <summary>
	/// The protocol between the game and its servers. A packet travels as one message: its type id
	/// (its index in PacketTypes), then its public fields in declaration order; lists and arrays as
	/// a count and their items, classes behind a presence byte.
	/// </summary>
	public static class NetworkManager
	{
		/// <summary>
		/// The index is the type id on the wire: ConnectionApprovalPacket is 0, KickPlayerPacket
		/// 26, ChangeLobbyTimePacket 37. Reordering or inserting renumbers every later type, so the
		/// server must use the same list, and each type sent must be in it.
		/// </summary>
		public static readonly Type[] PacketTypes =
		{
			typeof(ConnectionApprovalPacket), typeof(ServerStatisticsPacket), typeof(LobbyListPacket), typeof(LobbyListUpdatePacket),
			typeof(CreateLobbyPacket), typeof(CreateLobbyResponsePacket), typeof(JoinLobbyResponsePacket), typeof(WorldStatePacket),
			typeof(InitialStatePacket), typeof(LevelDataPacket), typeof(TimeSyncPacket), typeof(GameSettingsPacket),
			typeof(LobbyMessagePacket), typeof(ChatMessagePacket), typeof(CanActAsHostIDs), typeof(LeaderboardPacket),
			typeof(PlayerConnectedPacket), typeof(PlayerDisconnectedPacket), typeof(PlayerResetPacket), typeof(PlayerUpdateResultPacket),
			typeof(PlayerCosmeticsPacket), typeof(PlayerZeepkistStatePacket), typeof(PlayerZeepkistPositionPacket), typeof(PlayerChampionshipPointsPacket),
			typeof(ResetChampionshipPointsPacket), typeof(FavoritePlayerPacket), typeof(KickPlayerPacket), typeof(BanPlayerPacket),
			typeof(ChangeLobbyMasterPacket), typeof(ChangeLobbyNamePacket), typeof(ChangeLobbyVisibilityPacket), typeof(ChangeLobbyMaxPlayersPacket),
			typeof(ChangeLobbyGameStatePacket), typeof(ChangeLobbyGamePropertiesPacket), typeof(ChangeLobbyPlaylistPacket), typeof(ChangeLobbyPlaylistIndexPacket),
			typeof(ChangeLobbyTimerPacket), typeof(ChangeLobbyTimePacket)
		};

		public static int BuildNumber => PlayerManager.Instance.version.build;

		/// <summary>
		/// The master server's port, from the server settings asset.
		/// </summary>
		public static int Port => PlayerManager.Instance.serverSettingsReference.Port;

		/// <summary>
		/// Uid is left 0; NetworkClient.Connect sets it before the hail is written.
		/// </summary>
		public static ConnectionApprovalPacket CreateConnectionApproval(int build, ulong steamid, string username, string token, byte[] ticket)
		{
			return new ConnectionApprovalPacket { Build = build, SteamID = steamid, Username = username, Token = token, Ticket = ticket };
		}

		/// <summary>
		/// Callback while the lobby list is shown: a lost connection is a lost master server.
		/// </summary>
		public static void OnLobbyListCallback(NetIncomingMessage message)
		{
			Receive(message, true);
		}

		/// <summary>
		/// Callback while in a lobby: a lost connection is a lost game server.
		/// </summary>
		public static void OnWorldStateCallback(NetIncomingMessage message)
		{
			Receive(message, false);
		}

		/// <summary>
		/// fromMaster only picks which disconnect handler runs and whether Connected is reported; a
		/// Connected status with fromMaster false, any other status and any other message type are
		/// ignored.
		/// </summary>
		public static void Receive(NetIncomingMessage message, bool fromMaster)
		{
			if (message.MessageType == NetIncomingMessageType.StatusChanged)
			{
				// A StatusChanged message carries the new status as a byte followed by a reason
				// string, read in that order.
				NetConnectionStatus status = (NetConnectionStatus)message.ReadByte();
				string reason = message.ReadString();
				if (status == NetConnectionStatus.Connected && fromMaster)
					ZeepkistNetwork.OnConnectedToMasterServer(message);
				else if (status == NetConnectionStatus.Disconnected && fromMaster)
					ZeepkistNetwork.OnDisconnectedFromMasterServer(message, reason);
				else if (status == NetConnectionStatus.Disconnected)
					ZeepkistNetwork.OnDisconnectedFromGameServer(message, reason);
			}
			else if (message.MessageType == NetIncomingMessageType.Data)
			{
				Handle(message);
			}
		}

		private static void Handle(NetIncomingMessage message)
		{
			// Types with no case here, such as KickPlayerPacket, BanPlayerPacket,
			// CreateLobbyPacket, ResetChampionshipPointsPacket and ConnectionApprovalPacket, and a
			// packet read as null, are dropped without a call.
			switch (Read(message))
			{
				case ServerStatisticsPacket p: ZeepkistNetwork.OnServerStatistics(p); break;
				case LobbyListPacket p: ZeepkistNetwork.OnLobbyList(p); break;
				case LobbyListUpdatePacket p: ZeepkistNetwork.OnLobbyListUpdated(p); break;
				case CreateLobbyResponsePacket p: ZeepkistNetwork.OnCreateLobbyResponse(p); break;
				// Message is NonSerialized and so never read off the wire; it is set here so the
				// handler also gets the raw message.
				case JoinLobbyResponsePacket p: p.Message = message; ZeepkistNetwork.OnJoinLobbyResponse(p); break;
				case WorldStatePacket p: ZeepkistNetwork.OnWorldState(p); break;
				case InitialStatePacket p: ZeepkistNetwork.OnInitialState(p); break;
				case LevelDataPacket p: ZeepkistNetwork.OnLevelData(p); break;
				case TimeSyncPacket p: ZeepkistNetwork.OnTimeSync(p); break;
				case GameSettingsPacket p: ZeepkistNetwork.OnGameSettings(p); break;
				case LobbyMessagePacket p: ZeepkistNetwork.OnReceiveLobbyMessagePacket(p); break;
				case ChatMessagePacket p: ZeepkistNetwork.OnChatMessage(p); break;
				case CanActAsHostIDs p: ZeepkistNetwork.OnGetCanActAsHostIDs(p); break;
				case LeaderboardPacket p: ZeepkistNetwork.OnLeaderboard(p); break;
				case PlayerConnectedPacket p: ZeepkistNetwork.OnPlayerConnected(p); break;
				case PlayerDisconnectedPacket p: ZeepkistNetwork.OnPlayerDisconnected(p); break;
				case PlayerResetPacket p: ZeepkistNetwork.OnPlayerReset(p); break;
				case PlayerUpdateResultPacket p: ZeepkistNetwork.OnPlayerUpdateResults(p); break;
				case PlayerCosmeticsPacket p: ZeepkistNetwork.OnPlayerCosmetics(p); break;
				case PlayerZeepkistStatePacket p: ZeepkistNetwork.OnPlayerZeepkistState(p); break;
				case PlayerZeepkistPositionPacket p: ZeepkistNetwork.OnPlayerZeepkistPosition(p); break;
				case PlayerChampionshipPointsPacket p: ZeepkistNetwork.OnPlayerChampionshipPoints(p); break;
				case FavoritePlayerPacket p: ZeepkistNetwork.OnFavoritePlayer(p); break;
				case ChangeLobbyMasterPacket p: ZeepkistNetwork.OnChangeLobbyMaster(p); break;
				case ChangeLobbyNamePacket p: ZeepkistNetwork.OnChangeLobbyName(p); break;
				case ChangeLobbyVisibilityPacket p: ZeepkistNetwork.OnChangeLobbyVisibility(p); break;
				case ChangeLobbyMaxPlayersPacket p: ZeepkistNetwork.OnChangeLobbyMaxPlayers(p); break;
				case ChangeLobbyGameStatePacket p: ZeepkistNetwork.OnChangeLobbyGameState(p); break;
				case ChangeLobbyGamePropertiesPacket p: ZeepkistNetwork.OnChangeLobbyGameProperties(p); break;
				case ChangeLobbyPlaylistPacket p: ZeepkistNetwork.OnChangeLobbyPlaylist(p); break;
				case ChangeLobbyPlaylistIndexPacket p: ZeepkistNetwork.OnChangeLobbyPlaylistIndex(p); break;
				case ChangeLobbyTimerPacket p: ZeepkistNetwork.OnChangeLobbyTimer(p); break;
				case ChangeLobbyTimePacket p: ZeepkistNetwork.OnChangeLobbyTime(p); break;
			}
		}

		public static void Write(NetOutgoingMessage message, object packet)
		{
			message.Write((byte)Array.IndexOf(PacketTypes, packet.GetType()));
			// The packet is a class, so its body starts with a presence byte of 1.
			// KickPlayerPacket { Id = 5 } becomes byte 26, byte 1, then 5 as four bytes: six bytes
			// in all.
			WriteValue(message, packet.GetType(), packet);
		}

		public static object Read(NetIncomingMessage message)
		{
			// An id of 38 or more has no entry and throws IndexOutOfRangeException.
			return ReadValue(message, PacketTypes[message.ReadByte()]);
		}

		private static FieldInfo[] Fields(Type type)
		{
			// Only public instance fields count; properties, private fields and NonSerialized
			// fields are skipped on both sides, so Write and Read see the same list for a type.
			return Array.FindAll(type.GetFields(BindingFlags.Public | BindingFlags.Instance), field => !field.IsDefined(typeof(NonSerializedAttribute)));
		}

		private static void WriteValue(NetOutgoingMessage message, Type type, object value)
		{
			// Reference types (classes, strings, arrays, lists) get a presence byte, 0 for null
			// and 1 otherwise; value types such as int, bool, enums and structs never do.
			if (!type.IsValueType)
			{
				message.Write((byte)(value == null ? 0 : 1));
				if (value == null)
					return;
			}
			if (type.IsEnum)
			{
				// Enums travel as their underlying type, e.g. four bytes for an int-backed enum.
				type = Enum.GetUnderlyingType(type);
				value = Convert.ChangeType(value, type);
			}
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Boolean: message.Write((byte)((bool)value ? 1 : 0)); return;
				case TypeCode.Byte: message.Write((byte)value); return;
				case TypeCode.SByte: message.Write(unchecked((byte)(sbyte)value)); return;
				// Short, ushort and char widen to four bytes, e.g. char 'A' is written as 65.
				case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Char: case TypeCode.Int32: message.Write(Convert.ToInt32(value)); return;
				// The bits are reinterpreted, not converted: uint 4294967295 goes out as -1 and
				// ReadValue turns it back.
				case TypeCode.UInt32: message.Write(unchecked((int)(uint)value)); return;
				case TypeCode.Single: message.Write(BitConverter.SingleToInt32Bits((float)value)); return;
				// Eight bytes in BitConverter's order, which follows the machine's endianness, so
				// both ends must agree on it.
				case TypeCode.Int64: message.Write(BitConverter.GetBytes((long)value)); return;
				case TypeCode.UInt64: message.Write(BitConverter.GetBytes((ulong)value)); return;
				case TypeCode.Double: message.Write(BitConverter.GetBytes((double)value)); return;
				case TypeCode.String: message.Write((string)value); return;
			}
			// Arrays and List<T>: the count as an int, then each item with its own encoding,
			// presence bytes included. A List<int> { 3, 4 } is 1 + 4 + 4 + 4 = 13 bytes.
			if (value is IList list)
			{
				Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				message.Write(list.Count);
				foreach (object entry in list)
					WriteValue(message, item, entry);
				return;
			}
			// Any other class or struct is written field by field, recursively; a Vector3 is its
			// three float fields with no presence byte, and an empty class such as
			// ChangeLobbyPlaylistPacket is just its presence byte.
			foreach (FieldInfo field in Fields(type))
				WriteValue(message, field.FieldType, field.GetValue(value));
		}

		private static object ReadValue(NetIncomingMessage message, Type type)
		{
			// Mirrors WriteValue: the presence byte is read only for reference types, and 0 yields
			// null without reading further.
			if (!type.IsValueType && message.ReadByte() == 0)
				return null;
			if (type.IsEnum)
				return Enum.ToObject(type, ReadValue(message, Enum.GetUnderlyingType(type)));
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Boolean: return message.ReadByte() != 0;
				case TypeCode.Byte: return message.ReadByte();
				case TypeCode.SByte: return unchecked((sbyte)message.ReadByte());
				// Convert.ChangeType narrows back and throws OverflowException when the int
				// doesn't fit, e.g. 70000 for a short.
				case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Char: case TypeCode.Int32: return Convert.ChangeType(message.ReadInt32(), type);
				case TypeCode.UInt32: return unchecked((uint)message.ReadInt32());
				case TypeCode.Single: return BitConverter.Int32BitsToSingle(message.ReadInt32());
				case TypeCode.Int64: return BitConverter.ToInt64(message.ReadBytes(8), 0);
				case TypeCode.UInt64: return BitConverter.ToUInt64(message.ReadBytes(8), 0);
				case TypeCode.Double: return BitConverter.ToDouble(message.ReadBytes(8), 0);
				case TypeCode.String: return message.ReadString();
			}
			// Arrays are handled before Activator.CreateInstance, as they have no parameterless
			// constructor; a negative count makes CreateInstance throw.
			if (type.IsArray)
			{
				Array array = Array.CreateInstance(type.GetElementType(), message.ReadInt32());
				for (int i = 0; i < array.Length; i++)
					array.SetValue(ReadValue(message, type.GetElementType()), i);
				return array;
			}
			// Every other type needs a public parameterless constructor. For a struct this is a
			// boxed copy; SetValue below writes into that box, which is what gets returned.
			object value = Activator.CreateInstance(type);
			if (value is IList list)
			{
				int count = message.ReadInt32();
				for (int i = 0; i < count; i++)
					list.Add(ReadValue(message, type.GetGenericArguments()[0]));
				return list;
			}
			foreach (FieldInfo field in Fields(type))
				field.SetValue(value, ReadValue(message, field.FieldType));
			return value;
		}
	}
}

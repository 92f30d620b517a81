// Stand-in for the game's master and game servers (not rebuilt): keeps the lobbies and their players, answers the
// client's requests and relays its packets between the players of one lobby. The master listens on the given port;
// each lobby gets its own game server on a free port of the same address, which the lobby list hands to the clients.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using Lidgren.Network;
using ZeepkistNetworking;

namespace StandIn
{
    public class GameServer
    {
        public const int DefaultPort = 7777;

        class Player
        {
            public NetConnection Connection;
            public PlayerBasePacket Base;
            public List<PlayerBase.Result> Results = new List<PlayerBase.Result>();
        }

        class Lobby
        {
            public ZeepkistLobby Info;
            public NetServer Server;
            public bool Closed;
            public List<Player> Players = new List<Player>();
            public HashSet<ulong> Banned = new HashSet<ulong>();
            public LobbyLevel Level;
            public List<LeaderboardItem> Leaderboard = new List<LeaderboardItem>();
        }

        readonly IPAddress address;
        readonly NetServer master;
        readonly Dictionary<NetConnection, ConnectionApprovalPacket> signedIn = new Dictionary<NetConnection, ConnectionApprovalPacket>();
        // Who signed in at the master, by the token that the client then shows its lobby's game server.
        readonly Dictionary<string, ConnectionApprovalPacket> sessions = new Dictionary<string, ConnectionApprovalPacket>();
        readonly List<Lobby> lobbies = new List<Lobby>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Random random = new Random();
        Thread thread;
        volatile bool running;

        public GameServer(string ip, int port)
        {
            address = IPAddress.Parse(ip);
            master = new NetServer(Configuration(port));
        }

        public int Port => master.Port;

        public void Start()
        {
            master.Start();
            running = true;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            thread.Join();
            master.Shutdown("Server shut down");
            foreach (Lobby lobby in lobbies)
                lobby.Server.Shutdown("Server shut down");
        }

        NetPeerConfiguration Configuration(int port)
        {
            var config = new NetPeerConfiguration("testguid") { LocalAddress = address, Port = port };
            config.EnableMessageType(NetIncomingMessageType.ConnectionApproval);
            return config;
        }

        void Run()
        {
            while (running)
            {
                bool any = false;
                NetIncomingMessage message;
                while ((message = master.ReadMessage()) != null)
                {
                    any = true;
                    OnMaster(message);
                }
                foreach (Lobby lobby in lobbies.ToList())
                {
                    while ((message = lobby.Server.ReadMessage()) != null)
                    {
                        any = true;
                        OnGame(lobby, message);
                    }
                }
                if (!any)
                    Thread.Sleep(1);
            }
        }

        static void Log(string line) => Console.WriteLine("[server] " + line);

        void Send(NetConnection connection, object packet)
        {
            NetOutgoingMessage message = master.CreateMessage();
            NetworkManager.Write(message, packet);
            master.SendMessage(message, connection, NetDeliveryMethod.ReliableOrdered);
        }

        void SendToLobby(Lobby lobby, object packet, Player except)
        {
            foreach (Player player in lobby.Players)
            {
                if (player != except)
                    Send(player.Connection, packet);
            }
        }

        // The master: sign-in with the platform's ticket, the lobby list and new lobbies.
        void OnMaster(NetIncomingMessage message)
        {
            NetConnection connection = message.SenderConnection;
            if (message.MessageType == NetIncomingMessageType.ConnectionApproval)
            {
                var hail = NetworkManager.Read(message) as ConnectionApprovalPacket;
                if (hail == null || string.IsNullOrEmpty(hail.Token) || hail.Ticket == null || !hail.Ticket.SequenceEqual(BitConverter.GetBytes(hail.SteamID)))
                {
                    connection.Deny("Invalid ticket");
                    return;
                }
                sessions[hail.Token] = hail;
                signedIn[connection] = hail;
                connection.Approve();
                Log(hail.Username + " signed in");
            }
            else if (message.MessageType == NetIncomingMessageType.StatusChanged)
            {
                if ((NetConnectionStatus)message.ReadByte() == NetConnectionStatus.Disconnected && signedIn.Remove(connection))
                    ListChanged(null, null);
            }
            else if (message.MessageType == NetIncomingMessageType.Data)
            {
                switch (NetworkManager.Read(message))
                {
                    case LobbyListPacket _:
                        Send(connection, Statistics());
                        Send(connection, new LobbyListPacket { Lobbies = lobbies.Where(lobby => !lobby.Closed).Select(lobby => lobby.Info).ToArray() });
                        break;
                    case CreateLobbyPacket packet:
                        CreateLobby(connection, packet);
                        break;
                }
            }
        }

        void CreateLobby(NetConnection connection, CreateLobbyPacket packet)
        {
            string error = string.IsNullOrWhiteSpace(packet.Name) ? "a lobby needs a name" : packet.MaxPlayers < 1 ? "a lobby holds at least one player" : null;
            if (error != null)
            {
                Send(connection, new CreateLobbyResponsePacket { Success = false, Error = error });
                return;
            }
            string id;
            do
            {
                id = new string(Enumerable.Range(0, 6).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[random.Next(32)]).ToArray());
            } while (lobbies.Any(lobby => lobby.Info.id == id));
            var server = new NetServer(Configuration(0));
            server.Start();
            var created = new Lobby
            {
                Server = server,
                Info = new ZeepkistLobby { id = id, name = packet.Name.Trim(), ip = address.ToString(), port = server.Port, maxplayers = packet.MaxPlayers, IsPublic = packet.IsPublic }
            };
            lobbies.Add(created);
            Log("lobby " + id + " \"" + created.Info.name + "\" created, its game server on port " + server.Port);
            Send(connection, new CreateLobbyResponsePacket { Success = true, NewLobby = created.Info });
            ListChanged(created, connection);
        }

        ServerStatisticsPacket Statistics()
        {
            List<Lobby> open = lobbies.Where(lobby => !lobby.Closed).ToList();
            int online = signedIn.Values.Select(hail => hail.SteamID).Concat(open.SelectMany(lobby => lobby.Players).Select(player => player.Base.Steamid)).Distinct().Count();
            return new ServerStatisticsPacket { OnlinePlayers = online, ActiveLobbies = open.Count, PlayersInLobbies = open.Sum(lobby => lobby.Players.Count) };
        }

        // Tells the clients on the master what changed: the lobby (or that it is gone) and the counts.
        void ListChanged(Lobby lobby, NetConnection except)
        {
            ServerStatisticsPacket statistics = Statistics();
            foreach (NetConnection connection in signedIn.Keys)
            {
                if (connection == except)
                    continue;
                Send(connection, statistics);
                if (lobby != null)
                {
                    Send(connection, new LobbyListUpdatePacket
                    {
                        Lobbies = lobby.Closed ? new List<ZeepkistLobby>() : new List<ZeepkistLobby> { lobby.Info },
                        RemovedLobbyIds = lobby.Closed ? new List<string> { lobby.Info.id } : new List<string>()
                    });
                }
            }
        }

        // A lobby's game server: joining with the master's token, then the lobby's packets.
        void OnGame(Lobby lobby, NetIncomingMessage message)
        {
            NetConnection connection = message.SenderConnection;
            if (message.MessageType == NetIncomingMessageType.ConnectionApproval)
            {
                var hail = NetworkManager.Read(message) as ConnectionApprovalPacket;
                if (hail == null || hail.Token == null || !sessions.TryGetValue(hail.Token, out ConnectionApprovalPacket session))
                {
                    connection.Deny("Not signed in");
                    return;
                }
                connection.Approve();
                Join(lobby, connection, hail.Uid, session);
            }
            else if (message.MessageType == NetIncomingMessageType.StatusChanged)
            {
                if ((NetConnectionStatus)message.ReadByte() == NetConnectionStatus.Disconnected)
                    Leave(lobby, connection, message.ReadString());
            }
            else if (message.MessageType == NetIncomingMessageType.Data)
            {
                Player player = lobby.Players.Find(p => p.Connection == connection);
                if (player != null)
                    Handle(lobby, player, NetworkManager.Read(message));
            }
        }

        void Join(Lobby lobby, NetConnection connection, uint id, ConnectionApprovalPacket session)
        {
            JoinLobbyResult result = lobby.Closed ? JoinLobbyResult.LobbyNotFound
                : lobby.Banned.Contains(session.SteamID) ? JoinLobbyResult.Banned
                : lobby.Players.Count >= lobby.Info.maxplayers ? JoinLobbyResult.LobbyFull
                : JoinLobbyResult.Success;
            Send(connection, new JoinLobbyResponsePacket { Success = result == JoinLobbyResult.Success, Result = (byte)result });
            if (result != JoinLobbyResult.Success)
            {
                Log(session.Username + " can't join lobby " + lobby.Info.id + ": " + result);
                connection.Disconnect(result == JoinLobbyResult.LobbyFull ? "Lobby full" : result == JoinLobbyResult.Banned ? "Banned from the lobby" : "Lobby not found");
                return;
            }
            bool first = lobby.Players.Count == 0;
            var player = new Player
            {
                Connection = connection,
                Base = new PlayerBasePacket { Id = id, Steamid = session.SteamID, Username = session.Username, IsHost = first, CanActAsHost = first, Lobby = lobby.Info.id }
            };
            lobby.Players.Add(player);
            lobby.Info.PlayerCount = lobby.Players.Count;
            Log(session.Username + " joined lobby " + lobby.Info.id + (first ? " as its host" : ""));
            Send(connection, WorldState(lobby));
            Send(connection, new InitialStatePacket { LobbyId = lobby.Info.id });
            SendToLobby(lobby, new PlayerConnectedPacket { Player = player.Base }, player);
            ListChanged(lobby, null);
        }

        void Leave(Lobby lobby, NetConnection connection, string reason)
        {
            Player player = lobby.Players.Find(p => p.Connection == connection);
            if (player == null)
                return;
            lobby.Players.Remove(player);
            lobby.Info.PlayerCount = lobby.Players.Count;
            Log(player.Base.Username + " left lobby " + lobby.Info.id + " (" + reason + ")");
            SendToLobby(lobby, new PlayerDisconnectedPacket { Player = player.Base }, null);
            if (lobby.Players.Count == 0)
            {
                lobby.Closed = true;
                Log("lobby " + lobby.Info.id + " closed");
            }
            else if (player.Base.IsHost)
            {
                MakeHost(lobby, lobby.Players[0]);
            }
            ListChanged(lobby, null);
        }

        void MakeHost(Lobby lobby, Player host)
        {
            foreach (Player player in lobby.Players)
                player.Base.IsHost = player.Base.CanActAsHost = player == host;
            SendToLobby(lobby, new ChangeLobbyMasterPacket { Id = host.Base.Id }, null);
        }

        WorldStatePacket WorldState(Lobby lobby)
        {
            return new WorldStatePacket
            {
                Lobby = lobby.Info.id,
                HasLevel = lobby.Level != null,
                LevelUID = lobby.Level?.LevelUID,
                Lobbies = new List<ZeepkistLobby> { lobby.Info },
                PlayersInLobby = new List<int> { lobby.Players.Count },
                RemovedLobbies = new List<string>(),
                MasterIDs = new List<string>(),
                Players = lobby.Players.Select(player => player.Base).ToList(),
                HasLeaderboard = lobby.Leaderboard.Count > 0,
                Leaderboard = new LeaderboardPacket { LobbyId = lobby.Info.id, Results = lobby.Leaderboard }
            };
        }

        void Handle(Lobby lobby, Player player, object packet)
        {
            bool host = player.Base.IsHost;
            switch (packet)
            {
                case WorldStatePacket _:
                    Send(player.Connection, WorldState(lobby));
                    break;
                case TimeSyncPacket _:
                    Send(player.Connection, new TimeSyncPacket { now = clock.Elapsed.TotalMilliseconds });
                    break;
                case CanActAsHostIDs _:
                    Send(player.Connection, new CanActAsHostIDs { MasterIDs = lobby.Players.Where(p => p.Base.CanActAsHost).Select(p => p.Base.Steamid).ToList() });
                    break;
                // Sent with only the level's UID it asks for the level; the host's full one sets the lobby's level, for all (the
                // host too) to load.
                case LevelDataPacket p when p.LevelDataArray != null && p.LevelDataArray.LevelName == null:
                    if (lobby.Level != null && lobby.Level.LevelUID == p.LevelDataArray.LevelUID)
                        Send(player.Connection, new LevelDataPacket { LevelDataArray = lobby.Level });
                    break;
                case LevelDataPacket p when host && p.LevelDataArray != null:
                    lobby.Level = p.LevelDataArray;
                    lobby.Leaderboard.Clear();
                    SendToLobby(lobby, p, null);
                    break;
                case ChatMessagePacket p:
                    p.Id = player.Base.Id;
                    SendToLobby(lobby, p, null);
                    break;
                case PlayerZeepkistPositionPacket p:
                    p.Id = player.Base.Id;
                    SendToLobby(lobby, p, player);
                    break;
                case PlayerZeepkistStatePacket p:
                    p.Id = player.Base.Id;
                    SendToLobby(lobby, p, player);
                    break;
                case PlayerResetPacket p:
                    p.Id = player.Base.Id;
                    SendToLobby(lobby, p, player);
                    break;
                case PlayerCosmeticsPacket p:
                    p.Id = player.Base.Id;
                    player.Base.Cosmetics = p;
                    SendToLobby(lobby, p, player);
                    break;
                case PlayerUpdateResultPacket p when p.Result != null:
                    UpdateResult(lobby, player, p.Result);
                    break;
                case FavoritePlayerPacket p:
                    p.LocalID = player.Base.Id;
                    Send(player.Connection, p);
                    break;
                case LobbyMessagePacket p when host:
                    SendToLobby(lobby, p, null);
                    break;
                case KickPlayerPacket p when host:
                    Player kicked = lobby.Players.Find(other => other.Base.Id == p.Id);
                    if (kicked != null)
                        kicked.Connection.Disconnect("Kicked by the host");
                    break;
                case BanPlayerPacket p when host:
                    if (lobby.Banned.Remove(p.SteamID))
                        break;
                    lobby.Banned.Add(p.SteamID);
                    foreach (Player banned in lobby.Players.Where(other => other.Base.Steamid == p.SteamID).ToList())
                        banned.Connection.Disconnect("Banned by the host");
                    break;
                case ChangeLobbyMasterPacket p when host:
                    Player next = lobby.Players.Find(other => other.Base.Id == p.Id);
                    if (next != null)
                        MakeHost(lobby, next);
                    break;
                case ChangeLobbyNamePacket p when host && !string.IsNullOrWhiteSpace(p.Name):
                    lobby.Info.name = p.Name.Trim();
                    LobbyChanged(lobby, player, new ChangeLobbyNamePacket { Id = lobby.Info.id, Name = lobby.Info.name });
                    break;
                case ChangeLobbyVisibilityPacket p when host:
                    lobby.Info.IsPublic = p.IsPublic;
                    LobbyChanged(lobby, player, new ChangeLobbyVisibilityPacket { Id = lobby.Info.id, IsPublic = p.IsPublic });
                    break;
                case ChangeLobbyMaxPlayersPacket p when host && p.MaxPlayers >= 1:
                    lobby.Info.maxplayers = p.MaxPlayers;
                    LobbyChanged(lobby, player, new ChangeLobbyMaxPlayersPacket { Id = lobby.Info.id, MaxPlayers = p.MaxPlayers });
                    break;
                case ChangeLobbyGameStatePacket p when host:
                    lobby.Info.IsOnline = p.IsOnline;
                    LobbyChanged(lobby, player, new ChangeLobbyGameStatePacket { Id = lobby.Info.id, IsOnline = p.IsOnline });
                    break;
                case ChangeLobbyGamePropertiesPacket p when host:
                    lobby.Info.IsOnline = p.IsOnline;
                    lobby.Info.Backwards = p.Backwards;
                    LobbyChanged(lobby, player, new ChangeLobbyGamePropertiesPacket { Id = lobby.Info.id, IsOnline = p.IsOnline, Backwards = p.Backwards });
                    break;
                case ChangeLobbyPlaylistPacket _ when host:
                case ChangeLobbyPlaylistIndexPacket _ when host:
                case ChangeLobbyTimerPacket _ when host:
                case ChangeLobbyTimePacket _ when host:
                    SendToLobby(lobby, packet, player);
                    break;
                case ResetChampionshipPointsPacket _ when host:
                    foreach (Player other in lobby.Players)
                    {
                        other.Base.Champ = 0;
                        SendToLobby(lobby, new PlayerChampionshipPointsPacket { Id = other.Base.Id, Points = 0 }, null);
                    }
                    break;
            }
        }

        void LobbyChanged(Lobby lobby, Player host, object packet)
        {
            SendToLobby(lobby, packet, host);
            ListChanged(lobby, null);
        }

        // A player's result: kept per level, relayed, and its best time on the lobby's level on the leaderboard.
        void UpdateResult(Lobby lobby, Player player, PlayerBase.Result result)
        {
            int index = player.Results.FindIndex(r => r.LevelUID == result.LevelUID);
            if (index >= 0)
                player.Results[index] = result;
            else
                player.Results.Add(result);
            SendToLobby(lobby, new PlayerUpdateResultPacket { Player = player.Base, Result = result }, player);
            if (lobby.Level == null || lobby.Level.LevelUID != result.LevelUID)
                return;
            LeaderboardItem item = lobby.Leaderboard.Find(i => i.Id == player.Base.Id);
            if (item == null)
                lobby.Leaderboard.Add(item = new LeaderboardItem { Id = player.Base.Id, Username = player.Base.Username, Time = result.Time });
            item.Time = Math.Min(item.Time, result.Time);
            item.Points = player.Base.Champ;
            lobby.Leaderboard.Sort((a, b) => a.Time.CompareTo(b.Time));
            SendToLobby(lobby, new LeaderboardPacket { LobbyId = lobby.Info.id, Results = lobby.Leaderboard }, null);
        }
    }
}

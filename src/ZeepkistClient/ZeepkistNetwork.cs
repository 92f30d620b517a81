using Lidgren.Network;
using Newtonsoft.Json;
using Steamworks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZeepkistNetworking;

namespace ZeepkistClient
{
    public static partial class ZeepkistNetwork
    {
        public static NetworkClient NetworkClient { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static LobbyType LobbyType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static int OnlinePlayers { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static int ActiveLobbies { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static int PlayersInLobbies { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static List<ZeepkistNetworkPlayer> PlayerList { [MethodImpl(MethodImplOptions.NoInlining)] get => Players.Values.ToList(); }
        public static List<ZeepkistLobby> AllLobbies { [MethodImpl(MethodImplOptions.NoInlining)] get => Lobbies.Values.ToList(); }
        public static List<LeaderboardItem> Leaderboard { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static ServerGameSettings GameSettings { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static ZeepkistLobby CurrentLobby { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static bool IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get => LevelData.Valid && !string.IsNullOrWhiteSpace(LevelData.LevelDataArray.LevelUID); }
        public static bool IsConnectedToGame { [MethodImpl(MethodImplOptions.NoInlining)] get => NetworkClient.IsConnected && LevelData.Valid && Players.ContainsKey(NetworkClient.Uid); }
        public static bool IsMasterClient { [MethodImpl(MethodImplOptions.NoInlining)] get => IsConnected && ZeepkistNetwork.LocalPlayer.IsHost; }
        public static double Time { [MethodImpl(MethodImplOptions.NoInlining)] get => NetworkClient != null ? NetworkClient.Time : 0; }
        public static ZeepkistNetworkPlayer LocalPlayer;

        public static NetworkClient networkClient;
        public static LobbyType lobbyType;

        public static string Token;
        public static int timeOffset;
        public static int serverTime;
        public static int localTime;

        public static Action ConnectedToMasterServer;
        public static Action<string> DisconnectedFromMasterServer;
        public static Action LobbyListUpdated;
        public static Action<JoinLobbyResult> JoinLobbyFailed;
        
        public static Action ConnectedToGameServer;
        public static Action<string> DisconnectedFromGameServer;
        public static Action<ZeepkistChatMessage> ChatMessageReceived;
        public static Action<ZeepkistNetworkPlayer> PlayerConnected;
        public static Action<ZeepkistNetworkPlayer> PlayerDisconnected;
        public static Action<ZeepkistNetworkPlayer> MasterChanged;
        public static Action<ZeepkistNetworkPlayer> PlayerResultsChanged;
        public static Action LobbyGameStateChanged;
        public static Action LobbyNameChanged;
        public static Action LobbyVisibilityChanged;
        public static Action LobbyMaxPlayersChanged;
        public static Action LobbyPropertiesChanged;
        public static Action LeaderboardUpdated;
        public static Action LobbyPlaylistChanged;
        public static Action GameSettingsChanged;
        public static Action LevelDataFailed;

        public static Action<byte, Color, string> LobbyMessageReceived;
        public static Action<string, string[], string> LevelDataReceived;
        public static Action<ZeepkistNetworkPlayer, PlayerZeepkistPositionPacket> PlayerPositionUpdate;

        public static Dictionary<uint, ZeepkistNetworkPlayer> Players = new Dictionary<uint, ZeepkistNetworkPlayer>();
        public static Dictionary<string, ZeepkistLobby> Lobbies = new Dictionary<string, ZeepkistLobby>();
        public static List<LeaderboardItem> leaderboardItems = new List<LeaderboardItem>();
        public static List<ZeepkistChatMessage> ChatMessages = new List<ZeepkistChatMessage>();
        public static ServerGameSettings serverGameSettings = new ServerGameSettings();
        public static ZeepkistLobby joiningLobby = new ZeepkistLobby() { name = "Joining...", id = "1337" };

        public static List<ulong> canActAsHostIDs = new List<ulong>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConnectToMasterServer(int build, string masterIP, int masterPort, ulong steamid, string username, byte[] steamticket)
        {
            LobbyInfo.requestedLobby = false;
            Token = Guid.NewGuid().ToString("N");

            NetPeerConfiguration config = new NetPeerConfiguration("testguid");
            config.ReceiveBufferSize = ushort.MaxValue;
            config.SendBufferSize = ushort.MaxValue;
            config.UseMessageRecycling = true;
            config.AutoFlushSendQueue = false;
            config.ConnectionTimeout = 25.0f;
            config.MaximumTransmissionUnit = 1300;
#if DEBUG
            config.EnableMessageType(NetIncomingMessageType.VerboseDebugMessage);
#endif

            NetworkClient = new NetworkClient(config);
            NetworkClient.Connect(masterIP, masterPort, NetworkManager.CreateConnectionApproval(build, steamid, username, Token, steamticket));
            NetworkClient.RegisterReceivedCallback(velrelor.Zeepkist.Netcode.Client.Callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnLobbyListUpdated(LobbyListUpdatePacket packet)
        {
            NetworkClient.RegisterReceivedCallback(NetworkManager.OnLobbyListCallback);

            List<ZeepkistLobby> lobbies = packet.Lobbies;
            for (int i = 0; i < lobbies.Count; i++)
            {
                ZeepkistLobby zeepkistLobby = lobbies[i];
                Lobbies[zeepkistLobby.id] = zeepkistLobby;
            }

            List<string> removedLobbyIds = packet.RemovedLobbyIds;
            for (int i = 0; i < removedLobbyIds.Count; i++)
            {
                string key = removedLobbyIds[i];
                Lobbies.Remove(key);
            }
            
            LobbyListUpdated?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnLobbyList(LobbyListPacket packet)
        {
            NetworkClient.RegisterReceivedCallback(NetworkManager.OnLobbyListCallback);

            Lobbies.Clear();
            for (int i = 0; i < packet.Lobbies.Length; i++)
            {
                ZeepkistLobby zeepkistLobby = packet.Lobbies[i];
                Lobbies.Add(zeepkistLobby.id, zeepkistLobby);
            }

            LobbyListUpdated?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConnectToGameServer(string ip, int port)
        {
            ClearPlayers();
            LobbyInfo.leaderboard = new Leaderboard();
            Leaderboard = new List<LeaderboardItem>();
            UnityEngine.Time.timeScale = 1f;

            NetPeerConfiguration config = new NetPeerConfiguration("testguid");
            config.ReceiveBufferSize = ushort.MaxValue;
            config.SendBufferSize = ushort.MaxValue;
            config.UseMessageRecycling = true;
            config.AutoFlushSendQueue = false;
            config.ConnectionTimeout = 25.0f;
            config.MaximumTransmissionUnit = 1300;
#if DEBUG
            config.EnableMessageType(NetIncomingMessageType.VerboseDebugMessage);
#endif

            NetworkClient = new NetworkClient(config);
            NetworkClientSender.SendApprovalToServer(NetworkClient, new ConnectionApprovalPacket { Token = Token });
            NetworkClient.Connect(ip, port);
            NetworkClient.RegisterReceivedCallback(velrelor.Zeepkist.Netcode.Client.Callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnReceiveLobbyMessagePacket(LobbyMessagePacket packet)
        {
            if (LobbyMessageReceived != null)
            {
                LobbyMessageReceived(packet.Message.ColorCode, packet.Message.Color, packet.Message.Message);
                return;
            }

            Development.Log($"Received lobby message: {packet.Message.Message}");
            ChatManager.UpdateLobbyMessage(packet.Message.Message, packet.Message.Color);
            HUDManager.OnLobbyMessage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnGetCanActAsHostIDs(CanActAsHostIDs packet)
        {
            canActAsHostIDs = packet.MasterIDs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnWorldState(WorldStatePacket packet)
        {
            NetworkClient.RegisterReceivedCallback(NetworkManager.OnWorldStateCallback);

            if (packet.HasLevel) NetworkClientSender.UpdateLevelDataPacketReceived(NetworkClient, packet.LevelUID);

            LevelData.Valid = false;
            LevelData.ID = 0;
            OnlinePlayers = packet.Players.Count;

            for (int i = 0; i < packet.Lobbies.Count; i++)
            {
                ZeepkistLobby zeepkistLobby = packet.Lobbies[i];
                zeepkistLobby.PlayerCount = packet.PlayersInLobby[i];
                Lobbies[zeepkistLobby.id] = zeepkistLobby;
            }

            for (int i = 0; i < packet.RemovedLobbies.Count; i++)
            {
                string key = packet.RemovedLobbies[i];
                Lobbies.Remove(key);
            }

            for (int i = 0; i < packet.MasterIDs.Count; i++)
            {
                Lobbies[packet.MasterIDs[i]].IsOnline = false;
            }

            for (int i = 0; i < packet.Players.Count; i++)
            {
                PlayerBasePacket playerBasePacket = packet.Players[i];

                ZeepkistNetworkPlayer player = null;

                if (Players.ContainsKey(playerBasePacket.Id) == false)
                {
                    player = new ZeepkistNetworkPlayer
                    {
                        Id = playerBasePacket.Id,
                        Steamworks = playerBasePacket.Steamworks,
                        Steamid = playerBasePacket.Steamid,
                        DiscordID = playerBasePacket.DiscordID,
                        IsLocal = playerBasePacket.Id == NetworkClient.Uid,
                        Zeepkist = new NetworkedZeepkistGhost(playerBasePacket.Cosmetics)
                    };

                    if (player.Steamworks)
                    {
                        player.RequestUsername();
                    }
                    else
                    {
                        player.Username = playerBasePacket.Username;
                    }

                    AddPlayer(player);
                }

                if (player == null) player = Players[playerBasePacket.Id];

                player.SetHostValues(playerBasePacket.IsHost, playerBasePacket.CanActAsHost);
                player.HasChampionship = playerBasePacket.HasChampionship;
                player.Lobby = playerBasePacket.Lobby;
                player.Champ = playerBasePacket.Champ;

                MasterChanged?.Invoke(player);
            }

            if (packet.HasLeaderboard)
            {
                Leaderboard = packet.Leaderboard.Results;
                LobbyInfo.leaderboard.OnLeaderboardPacketReceived(new LeaderboardPacket { Results = packet.Leaderboard.Results, LobbyId = packet.Lobby });

                LeaderboardUpdated?.Invoke();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnInitialState(InitialStatePacket packet)
        {
            LocalPlayer = Players[NetworkClient.Uid];

            NetworkClient.RegisterReceivedCallback(Client_HandleMessage);

            CurrentLobby = Lobbies[packet.LobbyId];
            NetworkClientSender.UpdateTimePacketReceived(NetworkClient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnLevelData(LevelDataPacket packet)
        {
            LevelData.ID = packet.LevelDataArray.ID;
            LevelData.IsMod = packet.LevelDataArray.IsMod;
            ZeepkistClient.LevelData.LevelDataArray = packet.LevelDataArray;
            ZeepkistClient.LevelData.GameMode = packet.LevelDataArray.GameMode;

            SetupLevelFields();

            if (Levels.ContainsKey(packet.LevelDataArray.LevelUID))
            {
                Development.Log("LEVEL EXISTS LOCALLY");

                SystemGhosts.ModID = string.IsNullOrWhiteSpace(packet.LevelDataArray.ModID) == false ? packet.LevelDataArray.ModID : null;
                LoadingScreen.GetInstance().ClickToPlayScreenIsOn = false;

                var level = Levels[packet.LevelDataArray.LevelUID];
                PlayerManager.Client_UpdateGoals(level.gold, level.silver, level.bronze, level.author);
                ReflectionHelpers.SetPropertyValue(ZeepkistNetwork.NetworkClient, "CantSendOrReceiveMessages", false);
                LevelManagerSetUpPipeVolume.RpcCallHook();

                OtherLocalChecksums.CheckFile(LevelData.Path);
                LevelData.Valid = true;
                LevelDevFieldManager.Instance.RefreshInventoryTab();

                UI_MainMenu.IsPlaying = false;
                LevelDataReceived?.Invoke(packet.LevelDataArray.LevelName, File.ReadAllLines(LevelData.Path), null);
            }
            else
            {

                var downloader = new GameObject("Downloader").AddComponent<CoroutineDownloader>();
                var playlist = ZeepkistClient.LevelData.LevelDataArray;
                var authorname = packet.LevelDataArray.AuthorName;

                UI_MultiplayerSettingsTab_Zeepkist.StartedDownload(playlist, authorname);
                downloader.Download(playlist, authorname);

                void act(float completion)
                {
                    LobbyClientUI.DownloadingLevel(new LobbyClientUI.LobbyClientLevelProgressPacket()
                    {
                        Progress = completion,
                        Bundle = $"{playlist.WorkshopID}_{playlist.AuthorName}_{playlist.LevelUID}",
                        Gold = playlist.Gold,
                        Silver = playlist.Silver,
                        Bronze = playlist.Bronze,
                        AuthorMedal = playlist.Author
                    });
                }

                ChatManager.UpdateLobbyMessage("Downloading \"" + packet.LevelDataArray.LevelName + "\" by \"" + packet.LevelDataArray.AuthorName + "\" for lobby",
                    new Color(255f / 255, 255f / 255, 22f / 255));

                if (playlist.WorkshopID > 0)
                {
                    Debug.Log("Workshop file");
                    downloader.WorkshopDone += (f =>
                    {
                        act(1f);
                    });

                    downloader.WorkshopDownload += act;
                }
                else
                {
                    Debug.Log("Community file");
                    downloader.DownloadEnd += path =>
                    {
                        act(1f);
                        Levels[playlist.LevelUID] = new Medals_DataObject { isLegit = true, author = playlist.Author, gold = playlist.Gold, silver = playlist.Silver, bronze = playlist.Bronze };
                        OnLevelData(packet);
                    };

                    downloader.Downloading += x =>
                    {
                        act(x);
                    };
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerReset(PlayerResetPacket packet)
        {
            if (Players.ContainsKey(packet.Id) == false) return;

            Players[packet.Id].Zeepkist.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnTimeSync(TimeSyncPacket packet)
        {
            timeOffset = packet.offset;
            serverTime = (int)packet.now + timeOffset;
            localTime = (int)Time;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnGameSettings(GameSettingsPacket packet)
        {
            GameSettings = packet.settings;
            GameSettingsChanged?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnFavoritePlayer(FavoritePlayerPacket packet)
        {
            if (LocalPlayer.Id == packet.LocalID && Players.ContainsKey(packet.FavoriteID))
            {
                SteamFriends.SetPlayedWith(Players[packet.FavoriteID].Steamid);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyPlaylistIndex(ChangeLobbyPlaylistIndexPacket packet)
        {
            Development.Log($"Changing the lobby playlist index.");
            NetworkClientSender.UpdateGameStatePacketReceived(NetworkClient);
            LevelSelectHolder.Instance.LevelCurrent = packet.CurrentIndex;
            LevelSelectHolder.Instance.LevelNext = packet.NextIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnClientHostSelectNextLevel()
        {
            LoadingScreen.GetInstance().LoadClickTrigger.SetActive(true);
            LoadingScreen.GetInstance().Button_Ready.interactable = false;
            Development.Log($"Host has selected the next level, however clients are not syncing this anymore.");
            NetworkClientSender.UpdateGameStatePacketReceived(NetworkClient);
            LevelSelectHolder.Instance.ChallengeMode = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendLobbyPlaylistToServer(int currentIndex, int nextIndex)
        {
            if (NetworkClient != null)
            {
                NetworkClientSender.ChangeLobbyPlaylistIndex(NetworkClient, currentIndex, nextIndex);

                if (LobbyInfo.amongTheSystem)
                {
                    int num = -1;
                    for (int i = 0; i < LobbyInfo.amongTheStars.Count; i++)
                    {
                        if (LobbyInfo.amongTheStars[i])
                        {
                            num++;
                        }

                        if (num == LevelSelectHolder.Instance.LevelCurrent && LobbyInfo.amongTheStars[i])
                        {
                            LobbyInfo.randomizedIndex = i;
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<int> GetListOfUnplayedIndices()
        {
            var numberOfLevels = LevelSelectHolder.Instance.levels.Length;
            var unplayedLevels = new List<int>();
            for (var i = 0; i < numberOfLevels; i++)
            {
                if (!LevelSelectHolder.Instance.playedIndexes.Contains(i))
                {
                    unplayedLevels.Add(i);
                }
            }

            return unplayedLevels;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RebuildPlayedUnplayed()
        {
            LevelSelectHolder.Instance.playedIndexes = new List<int>(LevelSelectHolder.Instance.unplayed);
            LevelSelectHolder.Instance.unplayed = LevelSelectHolder.Instance.CreateUnplayedLevelsIndexArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyTimer(ChangeLobbyTimerPacket packet)
        {
            if (packet.Active)
            {
                LobbyInfo.LobbyCountdown = 16500f;
                LobbyInfo.SetLobbyTimerCount();
                LevelSelectHolder.Instance.ChangeLevels();

                Development.Log($"Client: {(packet.Extend ? "Extending" : "Starting")} - Timer: {(packet.Extend ? packet.TimerLeftToExtend : LobbyInfo.LobbyCountdown)} - Time: {(packet.Extend ? packet.TimeLeftToExtend : PlayerManager.Instance.currentMaster.TotalTime)}");

                if (packet.Extend)
                {
                    LobbyInfo.Extend(packet.TimerLeftToExtend, packet.TimeLeftToExtend);
                }
                else
                {
                    var levelInfo = Levels[LevelSelectHolder.Instance.levels[LevelSelectHolder.Instance.LevelCurrent].UID];

                    LobbyInfo.StartTimer(1, levelInfo.author);
                }
            }
            else
            {
                Development.Log($"Received command to stop the lobby timer.");
                LobbyInfo.StopTimer();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyTime(ChangeLobbyTimePacket packet)
        {
            LobbyInfo.lobbyMessage.text = LobbyInfo.CreateMessage(packet.Time);
            LobbyInfo.SetLobbyTimerCount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyPlaylist(ChangeLobbyPlaylistPacket packet)
        {
            UI_LobbyPlaylistTab_Zeepkist tab = UnityEngine.Object.FindObjectOfType<UI_LobbyPlaylistTab_Zeepkist>();
            tab.refreshPlaylist = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerChampionshipPoints(PlayerChampionshipPointsPacket packet)
        {
            if (Players.ContainsKey(packet.Id) == false) return;

            Players[packet.Id].Champ = packet.Points;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnLeaderboard(LeaderboardPacket packet)
        {
            if (packet.LobbyId == CurrentLobby.id)
            {
                Leaderboard = packet.Results;
                LeaderboardUpdated?.Invoke();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerCosmetics(PlayerCosmeticsPacket packet)
        {
            if (Players.ContainsKey(packet.Id) == false) return;

            if (packet.Id != LocalPlayer.Id)
                Players[packet.Id].SetCosmetics(packet.GhostColor, packet.FrontTire, packet.BackTire, packet.Antenna, packet.Decal, packet.Eyes, packet.Mouth, packet.Horns);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerZeepkistState(PlayerZeepkistStatePacket packet)
        {
            if (Players.ContainsKey(packet.Id) == false) return;

            if (packet.Id != LocalPlayer.Id)
                Players[packet.Id].Zeepkist.UpdateState((GhostController.GState)packet.State);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerZeepkistPosition(PlayerZeepkistPositionPacket packet)
        {
            if (Players.ContainsKey(packet.Id) == false) return;

            PlayerPositionUpdate?.Invoke(Players[packet.Id], packet);
            if (packet.Id != LocalPlayer.Id)
                Players[packet.Id].Zeepkist.UpdatePosition(packet.Position, packet.Rotation, packet.IsGrounded, packet.Time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChatMessage(ChatMessagePacket packet)
        {
            if (Players.ContainsKey(packet.Id))
            {
                var item = new HUDManager.ChatItem()
                {
                    time = NetworkClient.Time,
                    message = packet.Message,
                    name = Players[packet.Id].FixedUsername,
                    isLocalPlayer = Players[packet.Id].IsLocal
                };

                HUDManager.chatItems.Add(item);
                Development.Log($"Received chat message: {item.name}: {item.message}");
                ChatMessageReceived?.Invoke(new ZeepkistChatMessage { Player = Players[packet.Id], Message = packet.Message, Badges = new List<string>() });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerUpdateResults(PlayerUpdateResultPacket packet)
        {
	        if (Players.ContainsKey(packet.Player.Id) == false) return;

	        Players[packet.Player.Id].SetResult(packet.Result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyVisibility(ChangeLobbyVisibilityPacket packet)
        {
	        if (Lobbies.ContainsKey(packet.Id) == false) return;

            Lobbies[packet.Id].IsPublic = packet.IsPublic;
            LobbyVisibilityChanged?.Invoke();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyName(ChangeLobbyNamePacket packet)
        {
	        if (Lobbies.ContainsKey(packet.Id) == false) return;

            Lobbies[packet.Id].name = packet.Name;
            LobbyNameChanged?.Invoke();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyMaxPlayers(ChangeLobbyMaxPlayersPacket packet)
        {
	        if (Lobbies.ContainsKey(packet.Id) == false) return;
	        
            Lobbies[packet.Id].maxplayers = packet.MaxPlayers;
            LobbyMaxPlayersChanged?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyGameState(ChangeLobbyGameStatePacket packet)
        {
	        if (Lobbies.ContainsKey(packet.Id) == false) return;
	        
            Lobbies[packet.Id].IsOnline = packet.IsOnline;
            LobbyGameStateChanged?.Invoke();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyGameProperties(ChangeLobbyGamePropertiesPacket packet)
        {
	        if (Lobbies.ContainsKey(packet.Id) == false) return;

            Lobbies[packet.Id].IsOnline = packet.IsOnline;
            Lobbies[packet.Id].Backwards = packet.Backwards;
            LobbyPropertiesChanged?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnChangeLobbyMaster(ChangeLobbyMasterPacket packet)
        {
	        if (Players.ContainsKey(packet.Id) == false) return;
	        
            NetworkClientSender.GetCanActAsHostIDsPacketReceived(ZeepkistNetwork.NetworkClient);
            Players[packet.Id].IsHost = true;
            MasterChanged?.Invoke(Players[packet.Id]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerConnected(PlayerConnectedPacket packet)
        {
            ZeepkistNetworkPlayer player = new ZeepkistNetworkPlayer
            {
                Id = packet.Player.Id,
                Steamworks = packet.Player.Steamworks,
                Steamid = packet.Player.Steamid,
                DiscordID = packet.Player.DiscordID,
                Username = packet.Player.Username,
                Champ = packet.Player.Champ,
                Zeepkist = new NetworkedZeepkistGhost(packet.Player.Cosmetics),
                IsHost = packet.Player.IsHost
            };
            
            if (player.Steamworks)
            {
                player.RequestUsername();
            }

            AddPlayer(player);
            PlayerConnected?.Invoke(player);
            NetworkClientSender.GetCanActAsHostIDsPacketReceived(NetworkClient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnPlayerDisconnected(PlayerDisconnectedPacket packet)
        {
	        if (Players.ContainsKey(packet.Player.Id) == false) return;

	        ZeepkistNetworkPlayer player = Players[packet.Player.Id];
	        RemovePlayer(player);
            PlayerDisconnected?.Invoke(player);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnDisconnectedFromGameServer(NetIncomingMessage msg, string reason)
        {
            ZeepkistNetwork.Clear();
            DisconnectedFromGameServer?.Invoke(reason);

            ConnectToMasterServer(ZeepkistNetworking.NetworkManager.BuildNumber,
                msg.SenderConnection.RemoteEndPoint.Address.ToString(),
                ZeepkistNetworking.NetworkManager.Port,
                PlatformManager.MainPlatform.Id,
                PlatformManager.MainPlatform.Username,
                PlatformManager.MainPlatform.GetEncryptedAppTicket());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnConnectedToGameServer(NetIncomingMessage msg)
        {
            ConnectedToGameServer?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnDisconnectedFromMasterServer(NetIncomingMessage msg, string reason)
        {
            ZeepkistNetwork.Clear();
            DisconnectedFromMasterServer?.Invoke(reason);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnConnectedToMasterServer(NetIncomingMessage msg)
        {
            NetworkClientSender.RequestLobbyListPacketReceived(NetworkClient);

            ConnectedToMasterServer?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetChampionshipPoints()
        {
	        ChampionshipPointsManager.ResetPoints();
	        if (IsMasterClient) Development.LogWarning("Reset points with authority as host.");
	        NetworkClientSender.ResetChampionshipPointsPacketReceived(NetworkClient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateLobby(string name, int maxplayer, bool ispublic)
        {
            NetworkClientSender.SendCreateLobby(ZeepkistNetwork.NetworkClient, name, maxplayer, ispublic);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnCreateLobbyResponse(CreateLobbyResponsePacket packet)
        {
            if (packet.Success)
            {
                ChatManager.UpdateLobbyMessage("Successfully created lobby (" + packet.NewLobby.name + ")", new Color(20f / 255f, 236f / 255f, 236f / 255f));
                Lobbies[packet.NewLobby.id] = packet.NewLobby;
                JoinLobby(packet.NewLobby.id);
            }
            else
            {
                ChatManager.UpdateLobbyMessage("Failed creating lobby (" + packet.Error + ")", new Color(209f / 255f, 44f / 255f, 36f / 255f));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnJoinLobbyResponse(JoinLobbyResponsePacket packet)
        {
            if (packet.Success)
            {
				Development.Log($"Successfully joined a lobby.");
                UIManager.GetInstance().mainMenu.multiplayerLobbyMenu.hostOptionsTrigger.SetActive(false);
                
				Development.Log($"Deactivating host options trigger.");
                OnConnectedToGameServer(packet.Message);
            }
            else
            {
                Development.LogError($"Failed to join lobby.");
                if (JoinLobbyFailed != null) JoinLobbyFailed((JoinLobbyResult)packet.Result);
            }

            UIManager.GetInstance().mainMenu.multiplayerLobbyMenu.creatingLobby = false;
            Development.Log($"Done with lobby response.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnServerStatistics(ServerStatisticsPacket packet)
        {
            ZeepkistNetwork.OnlinePlayers = packet.OnlinePlayers;
            ZeepkistNetwork.ActiveLobbies = packet.ActiveLobbies;
            ZeepkistNetwork.PlayersInLobbies = packet.PlayersInLobbies;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Disconnect()
        {
            if (NetworkClient != null)
                NetworkClient.Disconnect("Disconnect from game");
            ZeepkistNetwork.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update()
        {
            if (NetworkClient != null && ZeepkistNetwork.IsConnectedToGame)
            {
                LobbyInfo.lobbyMessage.CheckStringInBounds();
                NetworkClient.ReadMessages();

                timeOffset = (int)((float)timeOffset * 0.9f);
                serverTime = (int)NetworkClient.Time + timeOffset;
                localTime = (int)Time;

                foreach (var p in Players.Values)
                {
                    p.Zeepkist.PingText.color = UI_Settings.pingTextColor;
                    p.Zeepkist.PingText.enabled = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void JoinLobby(string id)
        {
            ZeepkistNetwork.ConnectToGameServer(Lobbies[id].ip, Lobbies[id].port);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LocalPlayerHasHostPowers()
        {
            return LocalPlayer.IsHost;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void KickPlayer(ZeepkistNetworkPlayer player)
        {
            NetworkClientSender.KickPlayer(NetworkClient, player.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FavoritePlayer(ZeepkistNetworkPlayer player, bool shouldAllow)
        {
            NetworkClientSender.FavoritePlayer(NetworkClient, player.Id, shouldAllow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetMasterClient(ZeepkistNetworkPlayer player)
        {
            NetworkClientSender.SetMasterClient(NetworkClient, player.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Clear()
        {
            NetworkClient = null;
            Token = null;

            ClearPlayers();
            LocalPlayer = null;

            Leaderboard = null;
            GameSettings = null;

            CurrentLobby = null;
            LevelData.Valid = false;

            lobbyType = LobbyType.Multiplayer;
            // A level chosen in a level select has no connected flag; only the shared race level has one.
            if (PlayerManager.Instance != null && PlayerManager.Instance.currentlySelectedMap.connected != null) PlayerManager.Instance.currentlySelectedMap.connected.Value = false;
            timeOffset = 0;
            serverTime = 0;
            localTime = 0;

            UnityEngine.Time.timeScale = 1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearPlayers()
        {
            Players.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddPlayer(ZeepkistNetworkPlayer player)
        {
			Players[player.Id] = player;

	        if (Players.Count > 0) LevelSelectHolder.Instance.ChangeLevels();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemovePlayer(ZeepkistNetworkPlayer player)
        {
	        Players.Remove(player.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetPlayer(ulong steamid, out ZeepkistNetworkPlayer player)
        {
            for (int i = 0; i < Players.Count; i++)
            {
                if (Players.Values.ElementAt(i).Steamid == steamid)
                {
                    player = Players.Values.ElementAt(i);
                    return true;
                }
            }

            player = null;
            return false;
        }

        /// <summary>
        /// Medal times of the levels this machine has, by level UID.
        /// </summary>
        public static Dictionary<string, Medals_DataObject> Levels = new Dictionary<string, Medals_DataObject>();

        public static List<ulong> Friends = new List<ulong>();
        public static Action FriendsListUpdated;

        /// <summary>
        /// Players who finished the level tested offline; listed where no lobby is.
        /// </summary>
        public static List<ZeepkistNetworkPlayer> TestLevelFinishedPlayers = new List<ZeepkistNetworkPlayer>();

        public static LobbyGamestate LobbyGamestate = new LobbyGamestate();
        public static Action LobbyGamestateChanged;
        public static bool CameraDistanceUpdateOpt_Out;

        public static bool IsHost => IsMasterClient;
        public static VersionScriptableObject Version => PlayerManager.Instance.version;
        public static List<ZeepkistNetworkPlayer> AllPlayersWithoutSelf => Players.Values.Where(p => !p.IsLocal).ToList();

        /// <summary>
        /// The host makes its level the lobby's: the server hands it to every player, the host too, who get it from its file.
        /// </summary>
        public static void SendLevel(LevelScriptableObject level)
        {
            if (NetworkClient == null || LocalPlayer == null || !LocalPlayer.IsHost) return;
            NetworkClientSender.SendLevelData(NetworkClient, new LobbyLevel
            {
                LevelUID = level.UID,
                LevelName = level.Name,
                AuthorName = level.Author,
                WorkshopID = level.WorkshopID,
                DownloadUrl = new Uri(Path.Combine(LevelLoader.LevelsFolder, level.Name + ".zeeplevel")).AbsoluteUri,
                Gold = level.TimeGold,
                Silver = level.TimeSilver,
                Bronze = level.TimeBronze,
                Author = level.TimeAuthor
            });
        }

        /// <summary>
        /// The lobby level's local file: where it is downloaded to and checked.
        /// </summary>
        public static void SetupLevelFields()
        {
            LevelData.Valid = false;
            LevelData.Path = Path.Combine(Application.persistentDataPath, "Lobby Levels", LevelData.LevelDataArray.LevelUID + "." + SafeFileSaving.ZeepFileExtension.zeeplevel);
        }

        /// <summary>
        /// Callback once the client is in its lobby.
        /// </summary>
        public static void Client_HandleMessage(NetIncomingMessage msg)
        {
            NetworkManager.Receive(msg, false);
        }

        public static void RequestLobbyKickPlayer(ZeepkistNetworkPlayer player)
        {
            KickPlayer(player);
        }

        public static void RequestLobbyBanPlayer(ZeepkistNetworkPlayer player)
        {
            NetworkClientSender.BanPlayer(NetworkClient, player.Steamid);
        }

        public static void RemoveOrAddBan(ZeepkistNetworkPlayer player)
        {
            NetworkClientSender.BanPlayer(NetworkClient, player.Steamid);
        }

        public static void RequestLobbyMakeHostPlayer(ZeepkistNetworkPlayer player)
        {
            SetMasterClient(player);
        }

        public static bool IsFriend(ZeepkistNetworkPlayer player)
        {
            return Friends.Contains(player.Steamid);
        }

        public static void AddOrRemoveFriend(ZeepkistNetworkPlayer player)
        {
            bool add = !IsFriend(player);
            if (add)
                Friends.Add(player.Steamid);
            else
                Friends.Remove(player.Steamid);
            FavoritePlayer(player, add);
            FriendsListUpdated?.Invoke();
        }

        public static RemotePLayerOnlineTime GetRemotePLayerOnlineTime(uint playerUUID)
        {
            return new RemotePLayerOnlineTime { hundrets = (long)(UnityEngine.Time.realtimeSinceStartup - Players[playerUUID].JoinedAt) };
        }
    }
}

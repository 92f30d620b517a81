/*
 * Plays online scenes against a game server run inside the test. The game's static client is
 * driven by frames and console lines. The other player opens two NetworkClient connections: one to
 * the server's port for lobby packets, and one to a lobby's own port. Both keep every packet they
 * read. Until polls for each network step and steps frames only when the game has to act. Dispose
 * disconnects the static client and clears its level and lobby lists, so the next test does not
 * start with them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Lidgren.Network;
using Start;
using StandIn;
using UnityEngine;
using Xunit;
using ZeepkistClient;
using ZeepkistNetworking;

// The game server stand-in runs in the test on a free port of 127.0.0.1, and the game's settings point at it. The
// game's client (ZeepkistNetwork) is static, so the other player is a second client speaking the game's packets
// through its own NetworkClient.
public class OnlineTests : GameTest
{
    /// <summary>
    /// Port 0 is passed, and the port in use is read from Port after Start.
    /// </summary>
    readonly GameServer server = new GameServer("127.0.0.1", 0);

    public OnlineTests()
    {
        // The variable is set after Start, because only then is the port known.
        server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
    }

    public override void Dispose()
    {
        // The static client is disconnected and its lists are cleared before the server stops and
        // the base cleanup restarts the program.
        ZeepkistNetwork.Disconnect();
        ZeepkistNetwork.Levels.Clear();
        ZeepkistNetwork.Lobbies.Clear();
        server.Stop();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
        base.Dispose();
    }

    /// <summary>
    /// The other player is a separate client: packets are read only when Read is called, and the
    /// last one received of a type is the one Find returns.
    /// </summary>
    class OtherPlayer
    {
        /// <summary>
        /// This holds every data packet from both connections, in the order it was read.
        /// </summary>
        public readonly List<object> Received = new List<object>();
        public readonly NetworkClient Master;
        public NetworkClient Game;
        public string GameLeftBecause;
        /// <summary>
        /// The same token goes out on the server connection and on the lobby connection; it is the
        /// only value the two have in common here.
        /// </summary>
        readonly string token = Guid.NewGuid().ToString("N");

        public OtherPlayer(int port, ulong steamId, string name)
        {
            // The ticket is simply the bytes of the ID, and the lobby list is requested right
            // after connecting.
            Master = Connect(port, new ConnectionApprovalPacket { SteamID = steamId, Username = name, Token = token, Ticket = BitConverter.GetBytes(steamId) });
            Master.Send(new LobbyListPacket());
        }

        NetworkClient Connect(int port, ConnectionApprovalPacket approval)
        {
            var client = new NetworkClient(new NetPeerConfiguration("testguid"));
            client.RegisterReceivedCallback(message =>
            {
                // Data messages are decoded into packets. Any other message is read as a status
                // change, and a disconnect of the lobby connection keeps its reason string.
                if (message.MessageType == NetIncomingMessageType.Data)
                    Received.Add(NetworkManager.Read(message));
                else if ((NetConnectionStatus)message.ReadByte() == NetConnectionStatus.Disconnected && client == Game)
                    GameLeftBecause = message.ReadString();
            });
            client.Connect("127.0.0.1", port, approval);
            return client;
        }

        public void Join(ZeepkistLobby lobby) => Game = Connect(lobby.port, new ConnectionApprovalPacket { Token = token });

        public void Read()
        {
            // Callbacks run only inside ReadMessages, so nothing reaches Received until Read is
            // called.
            Master.ReadMessages();
            Game?.ReadMessages();
        }

        public T Find<T>(Func<T, bool> match = null) where T : class
        {
            Read();
            // The last match wins, so a newer packet of a type replaces older ones; with no match
            // function given, any packet of the type counts.
            return Received.OfType<T>().LastOrDefault(match ?? (packet => true));
        }
    }

    // Frames (and so the game's client) run while the network works, for at most ten seconds; without frames only
    // the other player reads.
    static bool Until(Func<bool> done, bool frames = true)
    {
        // The condition is checked before each step and once more after ten seconds, so a
        // condition met on the last step still passes. The 2 ms sleep spaces out the polls.
        var watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < 10000)
        {
            if (done()) return true;
            if (frames) Frames.Step();
            Thread.Sleep(2);
        }
        return done();
    }

    static LobbyManager GoOnline()
    {
        StartToMainMenu();
        return GoOnlineAgain();
    }

    /// <summary>
    /// One frame runs before Return. The lobby manager is sought again on every poll, because it
    /// exists only after Online is clicked.
    /// </summary>
    static LobbyManager GoOnlineAgain()
    {
        Frames.Step();
        Line("Return");
        Run(1.5f);
        Line("click Online");
        LobbyManager lobby = null;
        Assert.True(Until(() => (lobby = UnityEngine.Object.FindObjectOfType<LobbyManager>()) != null && lobby.menu_lobby.activeSelf));
        return lobby;
    }

    ZeepkistLobby HostedByTheOther(OtherPlayer other, string name, int maxPlayers)
    {
        // The other player asks for a public lobby, joins its port and waits for the initial
        // state. Frames are not stepped, because the game takes no part in this.
        other.Master.Send(new CreateLobbyPacket { Name = name, MaxPlayers = maxPlayers, IsPublic = true });
        CreateLobbyResponsePacket created = null;
        Assert.True(Until(() => (created = other.Find<CreateLobbyResponsePacket>()) != null, false));
        other.Join(created.NewLobby);
        Assert.True(Until(() => other.Find<InitialStatePacket>() != null, false));
        return created.NewLobby;
    }

    // Bob's lobby, to which he hands his freeplay level from a file of his own.
    ZeepkistLobby HostedWithItsLevel(OtherPlayer other)
    {
        ZeepkistLobby lobby = HostedByTheOther(other, "Bob's lobby", 4);
        // The level is written to a separate host folder and offered through a file URI, under a
        // UID and name of its own.
        string hostLevels = Path.Combine(dataPath, "host");
        WriteFreeplayLevel(hostLevels);
        other.Game.Send(new LevelDataPacket { LevelDataArray = new LobbyLevel { LevelUID = "BOB1", LevelName = "Bob's level", DownloadUrl = new Uri(Path.Combine(hostLevels, "Freeplay.zeeplevel")).AbsoluteUri } });
        return lobby;
    }

    /// <summary>
    /// Four children: the freeplay level's start, two checkpoints and finish.
    /// </summary>
    static bool Racing() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 4;

    [Fact]
    public void ALobbyCreatedFromTheMenuRacesTheHostsLevelWithTheOtherWhoGetsItsPositionsChatAndFinishAndIsKicked()
    {
        // The written lines are kept so they can be compared with the file the other player is
        // pointed to.
        string[] level = WriteFreeplayLevel(LevelLoader.LevelsFolder);
        GoOnline();
        var other = new OtherPlayer(server.Port, 76561190000000002UL, "Bob");
        Line("click Create");
        Line("type RoomName Race night");
        Line("type MaxPlayers 4");
        Line("click CreateRoom");
        Assert.True(Until(Racing));
        Assert.True(ZeepkistNetwork.LocalPlayer.IsHost);

        LobbyListUpdatePacket listed = null;
        // The update listing the new lobby is awaited, and its first lobby is taken as the one
        // just made, with one player of four.
        Assert.True(Until(() => (listed = other.Find<LobbyListUpdatePacket>(p => p.Lobbies.Exists(l => l.name == "Race night"))) != null));
        ZeepkistLobby lobby = listed.Lobbies[0];
        Assert.Equal(new[] { 1, 4 }, new[] { lobby.PlayerCount, lobby.maxplayers });
        other.Join(lobby);
        WorldStatePacket world = null;
        Assert.True(Until(() => (world = other.Find<WorldStatePacket>()) != null));
        Assert.Equal(new[] { "Player", "Bob" }, world.Players.Select(p => p.Username));
        Assert.True(world.HasLevel);
        // A request with only the UID comes back with the level's name and download URL, which
        // here is a local file URI.
        other.Game.Send(new LevelDataPacket { LevelDataArray = new LobbyLevel { LevelUID = world.LevelUID } });
        LevelDataPacket levelData = null;
        Assert.True(Until(() => (levelData = other.Find<LevelDataPacket>()) != null));
        Assert.Equal("Freeplay", levelData.LevelDataArray.LevelName);
        Assert.Equal(level, File.ReadAllLines(new Uri(levelData.LevelDataArray.DownloadUrl).LocalPath));

        // The other's soapbox is a ghost here that follows its positions; this soapbox's reach the other.
        NetworkedZeepkistGhost ghost = null;
        // A ghost named Bob appears once he has joined. His sent position must appear exactly, and
        // this car's moved position must reach him under this client's ID.
        Assert.True(Until(() => (ghost = UnityEngine.Object.FindObjectsOfType<NetworkedZeepkistGhost>().FirstOrDefault(g => g.player.Username == "Bob")) != null));
        other.Game.Send(new PlayerZeepkistPositionPacket { Position = new Vector3(1f, 2f, 3f), Rotation = Quaternion.identity });
        Assert.True(Until(() => ghost.transform.position == new Vector3(1f, 2f, 3f)));
        UnityEngine.Object.FindObjectOfType<New_ControlCar>().transform.position = new Vector3(5f, 0f, 7f);
        Assert.True(Until(() => other.Find<PlayerZeepkistPositionPacket>(p => p.Position == new Vector3(5f, 0f, 7f) && p.Id == ZeepkistNetwork.LocalPlayer.Id) != null));

        // T opens the chat; the text goes out under this client's ID, and Bob's reply shows with
        // his name in front.
        Line("T");
        Line("type ChatInput hello");
        Assert.True(Until(() => other.Find<ChatMessagePacket>(p => p.Message == "hello" && p.Id == ZeepkistNetwork.LocalPlayer.Id) != null));
        other.Game.Send(new ChatMessagePacket { Message = "hi" });
        Assert.True(Until(() => HostConsole.Screen().Contains("Text \"Bob: hi\"")));

        // A finish here and one of the other's reach both leaderboards, best time first.
        Assert.True(Until(() => GameMaster.instance.statesScript.state == GameMaster.State.Go));
        // Both checkpoints are touched (the second by index 2) and then the finish, and the time
        // recorded in the first result is sent to the server.
        Run(1f);
        Line("touch Checkpoint(Clone)");
        Line("touch Checkpoint(Clone) 2");
        Line("touch Finish(Clone)");
        float time = GameMaster.instance.results[0].time;
        Assert.True(Until(() => other.Find<LeaderboardPacket>(p => p.Results.Count == 1 && p.Results[0].Username == "Player" && p.Results[0].Time == time) != null));
        // Bob reports a time half a second better with two checkpoints, so he ranks first on both
        // leaderboards.
        other.Game.Send(new PlayerUpdateResultPacket { Result = new PlayerBase.Result { LevelUID = world.LevelUID, Time = time - 0.5f, CPs = 2 } });
        Assert.True(Until(() => other.Find<LeaderboardPacket>(p => p.Results.Count == 2) != null));
        Assert.Equal(new[] { "Bob", "Player" }, other.Find<LeaderboardPacket>().Results.Select(r => r.Username));
        // The screen checks Bob's row and this player's own-place row, using the game's race-time
        // format for both times.
        Assert.True(Until(() => HostConsole.Screen().Contains("Name \"Bob\"\n          Time \"" + Appeaser.ConvertToRaceTime(time - 0.5f) + "\"")));
        Assert.Contains("YourPlace\n          Position \"2\"\n          Name \"Player\"\n          Time \"" + Appeaser.ConvertToRaceTime(time) + "\"", HostConsole.Screen());

        // Back in the race, the host kicks the other from the pause menu's host controls.
        Line("click Continue");
        Run(1f);
        Line("Escape");
        Line("click HostControls");
        Line("click PlayerManager");
        Assert.Contains("Name \"Bob (0 %)\"", HostConsole.Screen());
        Line("click Kick2");
        // Bob must read his messages to see the disconnect, which carries the kick reason.
        Assert.True(Until(() =>
        {
            other.Read();
            return other.GameLeftBecause != null;
        }));
        Assert.Equal("Kicked by the host", other.GameLeftBecause);
        // In Unity, a destroyed object compares equal to null, so ghost == null holds once the
        // ghost is gone.
        Assert.True(Until(() => ZeepkistNetwork.PlayerList.Count == 1 && ghost == null && !HostConsole.Screen().Contains("Bob (0 %)")));
    }

    [Fact]
    public void TheHostsPlayerManagerPagesOnToThePlayersPastItsFirstPage()
    {
        WriteFreeplayLevel(LevelLoader.LevelsFolder);
        GoOnline();
        Line("click Create");
        Line("type RoomName Race night");
        Line("type MaxPlayers 8");
        Line("click CreateRoom");
        Assert.True(Until(Racing));
        // Each player waits until the game's list ends with their name before the next connects,
        // so the list keeps the order of names.
        string[] names = { "Bob", "Carol", "Dave", "Erin" };
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i];
            // Consecutive IDs give each connection a distinct player.
            var other = new OtherPlayer(server.Port, 76561190000000002UL + (ulong)i, name);
            LobbyListPacket listed = null;
            // Each new player waits for a lobby list holding exactly the one lobby.
            Assert.True(Until(() => (listed = other.Find<LobbyListPacket>(p => p.Lobbies.Length == 1)) != null));
            other.Join(listed.Lobbies[0]);
            Assert.True(Until(() => other.Find<WorldStatePacket>() != null && ZeepkistNetwork.PlayerList.Last().Username == name));
        }
        Assert.True(Until(() => GameMaster.instance.statesScript.state == GameMaster.State.Go));
        Line("Escape");
        Line("click HostControls");
        Line("click PlayerManager");
        // Erin, the last to join, is sought after the next page is opened.
        Line("click PlayersNext");
        Assert.Contains("Name \"Erin (0 %)\"", HostConsole.Screen());
    }

    [Fact]
    public void AJoinToAFullOrMissingLobbyFailsAsJoinLobbyFailedSaysAndLeadsBackToTheList()
    {
        var other = new OtherPlayer(server.Port, 76561190000000002UL, "Bob");
        // With room for one player and Bob already in it, the lobby is full.
        ZeepkistLobby lobby = HostedByTheOther(other, "Solo", 1);
        LobbyManager manager = GoOnline();
        Assert.True(Until(() => HostConsole.Screen().Contains("Name \"Solo\"")));
        Assert.Contains("Players \"1/1\"", HostConsole.Screen());

        Line("click JoinByID");
        Line("type RoomID " + lobby.id);
        Line("click JoinRoomID");
        // The failure is shown, then the lobby list comes back.
        Assert.True(Until(() => HostConsole.Screen().Contains("Couldn't join: the lobby is full")));
        Assert.True(Until(() => manager.menu_lobby.activeSelf));

        // The lobby closes with its last player while this client's list still holds it.
        Line("click JoinByID");
        Line("type RoomID " + lobby.id);
        other.Game.Disconnect("Left");
        Assert.True(Until(() => other.Find<LobbyListUpdatePacket>(p => p.RemovedLobbyIds.Contains(lobby.id)) != null, false));
        Line("click JoinRoomID");
        Assert.True(Until(() => HostConsole.Screen().Contains("Couldn't join: the lobby was not found")));
        // The stored result is the not-found value, and the refreshed list no longer shows the
        // lobby.
        Assert.Equal((int)JoinLobbyResult.LobbyNotFound, manager.connectionFailedResult);
        Assert.True(Until(() => manager.menu_lobby.activeSelf));
        Assert.DoesNotContain("Solo", HostConsole.Screen());

        // An ID that never matched a lobby gives the same message, checked without waiting.
        Line("click JoinByID");
        Line("type RoomID NOSUCH");
        Line("click JoinRoomID");
        Assert.Contains("Couldn't join: the lobby was not found", HostConsole.Screen());
    }

    [Fact]
    public void AJoinedPlayerRacesTheLobbysLevelIsToldOfAKickBackInTheMenuAndALostServerTakesItToTheMainMenu()
    {
        var other = new OtherPlayer(server.Port, 76561190000000002UL, "Bob");
        ZeepkistLobby lobby = HostedWithItsLevel(other);
        GoOnline();
        Assert.True(Until(() => HostConsole.Screen().Contains("Name \"Bob's lobby\"")));
        // JoinRoom0 is the first lobby row. Bob, the host, is told of the joining player, whose ID
        // is the game client's Uid.
        Line("click JoinRoom0");
        PlayerConnectedPacket joined = null;
        Assert.True(Until(() => (joined = other.Find<PlayerConnectedPacket>()) != null && Racing()));
        Assert.Equal(ZeepkistNetwork.NetworkClient.Uid, joined.Player.Id);
        Assert.False(ZeepkistNetwork.LocalPlayer.IsHost);
        Assert.Equal("Bob's level", LevelData.LevelDataArray.LevelName);

        // Bob sends the kick himself, as the lobby's host.
        other.Game.Send(new KickPlayerPacket { Id = joined.Player.Id });
        Assert.True(Until(() => HostConsole.Screen().Contains("Disconnected from the lobby: Kicked by the host")));
        Assert.Null(ZeepkistNetwork.CurrentLobby);
        Assert.True(Until(() => ActiveScene == "Main_Menu" && UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null));
        Assert.False(RaceScene.GlobalLevel.connected.Value);

        // Stopping the server while the lobby list is open takes the game back to the main menu
        // and clears its client.
        LobbyManager manager = GoOnlineAgain();
        Assert.Contains("Name \"Bob's lobby\"", HostConsole.Screen());
        server.Stop();
        Assert.True(Until(() => HostConsole.Screen().Contains("Disconnected from the server: Server shut down")));
        Assert.True(Until(() => ActiveScene == "Main_Menu" && UnityEngine.Object.FindObjectOfType<LobbyManager>() == null
            && UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null));
        Assert.Null(ZeepkistNetwork.NetworkClient);
    }

    [Fact]
    public void WhenAPlayersProgramEndsInALobbyTheOthersAreToldAndTheServerGoesOnServingThem()
    {
        var other = new OtherPlayer(server.Port, 76561190000000002UL, "Bob");
        ZeepkistLobby lobby = HostedWithItsLevel(other);
        GoOnline();
        Assert.True(Until(() => HostConsole.Screen().Contains("Name \"Bob's lobby\"")));
        Line("click JoinRoom0");
        Assert.True(Until(() => Racing() && ZeepkistNetwork.PlayerList.Count == 2));

        // Both of its connections close at once, as when its program ends.
        other.Game.Client.Shutdown("Quit");
        other.Master.Client.Shutdown("Quit");
        // The game, left alone, becomes host and can still chat.
        Assert.True(Until(() => ZeepkistNetwork.PlayerList.Count == 1 && ZeepkistNetwork.LocalPlayer.IsHost));
        Line("T");
        Line("type ChatInput still here");
        Assert.True(Until(() => HostConsole.Screen().Contains("Text \"Player: still here\"")));
        // A new player finds the lobby with one player and joins it; the world state lists the
        // remaining player first.
        var third = new OtherPlayer(server.Port, 76561190000000003UL, "Carol");
        Assert.True(Until(() => third.Find<LobbyListPacket>(p => p.Lobbies.Any(l => l.id == lobby.id && l.PlayerCount == 1)) != null));
        third.Join(lobby);
        WorldStatePacket world = null;
        Assert.True(Until(() => (world = third.Find<WorldStatePacket>()) != null));
        Assert.Equal(new[] { "Player", "Carol" }, world.Players.Select(p => p.Username));
    }

    [Fact]
    public void TheTabLeaderboardShowsItsTooltipInTheChosenLanguageAndAPlayersNameOpensThatPlayersProfileInTheOverlay()
    {
        // A one-row language file in the data folder maps the English tooltip to Dutch.
        Directory.CreateDirectory(Path.Combine(dataPath, "Languages"));
        File.WriteAllText(Path.Combine(dataPath, "Languages", "nl.csv"), "\"Space: times / points\",\"Spatie: tijden / punten\"\n");
        var other = new OtherPlayer(server.Port, 76561190000000002UL, "Bob");
        HostedWithItsLevel(other);
        StartToMainMenu();
        // Three screens left and Return open the screen with the language control. Language +
        // moves to the next language, and Escape plus three screens right come back for the Return
        // in GoOnlineAgain.
        for (int i = 0; i < 3; i++)
        {
            Line("LeftArrow");
            Run(1.5f);
        }
        Line("Return");
        Run(1.5f);
        Line("click Language +");
        Line("Escape");
        Run(1.5f);
        for (int i = 0; i < 3; i++)
        {
            Line("RightArrow");
            Run(1.5f);
        }
        GoOnlineAgain();
        Assert.True(Until(() => HostConsole.Screen().Contains("Name \"Bob's lobby\"")));
        Line("click JoinRoom0");
        Assert.True(Until(Racing));
        // Bob's result for his level's UID is the one row awaited in the game's leaderboard.
        other.Game.Send(new PlayerUpdateResultPacket { Result = new PlayerBase.Result { LevelUID = "BOB1", Time = 20f, CPs = 2 } });
        Assert.True(Until(() => ZeepkistNetwork.Leaderboard != null && ZeepkistNetwork.Leaderboard.Count == 1));

        Line("Tab");
        Assert.Contains("SwitchTooltip \"Spatie: tijden / punten\"", HostConsole.Screen());
        // The name is wrapped in a link holding Bob's ID, which the click below passes to the
        // overlay.
        Assert.Contains("Name \"<link=76561190000000002>Bob</link>\"", HostConsole.Screen());
        // The console is captured only around the click, where the overlay request is written.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Line("click Name");
        Console.SetOut(console);
        Assert.Contains("Steam overlay: steamid 76561190000000002", output.ToString());
        // The text of the link that opened the profile is underlined.
        Assert.Equal(TMPro.FontStyles.Underline, UnityEngine.Object.FindObjectsOfType<TMPOpenSteamProfile>().Single(link => link.TextMeshPro.text.Contains("Bob")).TextMeshPro.fontStyle);
    }
}

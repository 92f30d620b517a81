// The host's part for the online race in the race scene (GameScene): the loading screen and the dev field manager
// that the lobby's level data reaches, the online manager (the ghost spawner with its ghost prefab, and the lobby
// screen that keeps the connection of the lobby the race was joined from), the online overlay with its in-game and tab
// leaderboards and the chat, and the host controls that the pause menu opens.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Builds and wires the race scene's online objects through one Create call, given the canvas,
    /// game master, pause handler, player manager and the online overlay. Create attaches the
    /// loading screen, dev field manager and ghost spawner under the game master, and borrows the
    /// lobby screen from OnlineScreens.Create. It then fills the overlay's fields through the
    /// private helpers Row, Tab, Chat and Lines, builds the host controls and hooks them to the
    /// pause menu's button. The helpers only make child objects and assign fields; the behaviour
    /// lives in the components they attach, which read those fields once their objects are active.
    /// </summary>
    public static class OnlineRaceParts
    {
        // The online actions, read by the player like the menu's.
        static InputActionScriptableObject Online(string name, int id)
        {
            InputActionScriptableObject action = Assets.Action(name, id, RewiredConsts.Category.Online);
            // The Contains check keeps one entry per action object. The Leaderboard action is
            // asked for by both the in-game overlay and the tab leaderboard, so it is listed once
            // only if Assets.Action returns the same object for the same name and id.
            if (!Assets.Player.InputActions.Contains(action)) Assets.Player.InputActions.Add(action);
            return action;
        }

        /// <summary>
        /// Order matters here: the lobby screen is made before its refresh flag is cleared, every
        /// overlay field is assigned before the overlay is activated, and the host controls exist
        /// before the pause menu's listener captures them.
        /// </summary>
        public static void Create(Transform canvas, GameMaster gameMaster, PauseHandler pauseHandler, PlayerManager player, OnlineGameplayUI online)
        {
            var loading = Add<LoadingScreen>("LoadingScreen", canvas);
            // The click trigger panel starts hidden and holds the Ready button, so the button
            // shows only when that panel is shown.
            loading.LoadClickTrigger = Panel("LoadClickTrigger", loading.transform, false).gameObject;
            loading.Button_Ready = UI<Button>("Ready", loading.LoadClickTrigger.transform);
            // The dev field manager only needs to exist under the game master; nothing here keeps
            // a reference to it.
            Add<LevelDevFieldManager>("LevelDevFieldManager", gameMaster.transform);

            var spawner = Add<NetworkedGhostSpawner>("OnlineManager", gameMaster.transform);
            // The spawner becomes the game master's online manager before it gets its player
            // manager, ghost template and lobby screen.
            gameMaster.onlineManager = spawner;
            spawner.manager = player;
            spawner.zeepkistGhostPrefab = Ghost(spawner.transform);
            // OnlineScreens.Create builds the same lobby screen the main menu uses, hidden and
            // with firstloadAutomaticRefresh set to true. It is switched to false and activated
            // here, so it must run before those two lines.
            spawner.LobbyManager = OnlineScreens.Create(canvas);
            spawner.LobbyManager.firstloadAutomaticRefresh = false;
            // Unity runs Awake and OnEnable when an object is first activated, so activating last
            // lets the components see every field already filled.
            spawner.LobbyManager.gameObject.SetActive(true);

            // The overlay has two groups. Gameplay is visible during the race, and EndRound starts
            // hidden and carries the podium texts, loading bar and tab tooltip.
            online.Gameplay = Panel("Gameplay", online.transform).gameObject;
            Transform gameplay = online.Gameplay.transform;
            online.GameLevelText = Text("LevelName", gameplay);
            online.TimeLeftText = Text("TimeLeft", gameplay);
            online.serverMessageText = Text("ServerMessage", gameplay);
            online.voteskipText = Text("VoteskipMessage", gameplay);
            online.EndRoundBuffer = Panel("EndRound", online.transform, false).gameObject;
            online.RoundOverText = Text("RoundOver", online.EndRoundBuffer.transform);
            online.PodiumLevelText = Text("PodiumLevel", online.EndRoundBuffer.transform);
            online.PodiumLeaderboardText = Text("PodiumLeaderboard", online.EndRoundBuffer.transform);
            online.PodiumLoadingBar = UI<Image>("PodiumLoadingBar", online.EndRoundBuffer.transform);
            online.EndRoundTooltips = Panel("EndRoundTooltips", online.EndRoundBuffer.transform).gameObject;
            // The tooltip text starts as "Hold Tab: leaderboard", and the localization component
            // is given that same text object.
            online.EndRoundTooltips.AddComponent<Localization_PodiumTabToolTip>().tabToolTip = (TextMeshProUGUI)Text("TabToolTip", online.EndRoundTooltips.transform, "Hold Tab: leaderboard");
            // The server and voteskip messages exist in both groups under the same names, and the
            // EndRound pair is kept in the _alternate fields.
            online.serverMessageText_alternate = Text("ServerMessage", online.EndRoundBuffer.transform);
            online.voteskipText_alternate = Text("VoteskipMessage", online.EndRoundBuffer.transform);
            // The tooltips panel sits in the Gameplay group but starts hidden.
            online.tooltips = Panel("Tooltips", gameplay, false).gameObject;
            online.LeaderboardAction = Online("Leaderboard", RewiredConsts.Action.Online_Leaderboard);
            Transform board = Panel("Leaderboard", gameplay);
            online.leaderboard_ingame_positions = new List<GUI_OnlineLeaderboardPosition>();
            // The in-game board gets three place rows, Place1 to Place3, and a separate row below
            // them for the local player's own place.
            for (int i = 1; i <= 3; i++) online.leaderboard_ingame_positions.Add(Row("Place" + i, board));
            online.leaderboard_your_position = Row("YourPlace", board);
            // The tab board and the chat both get the pause handler, and both hang under the
            // Gameplay group.
            online.OnlineTabLeaderboard = Tab(gameplay, pauseHandler);
            online.ChatUI = Chat(gameplay, pauseHandler);
            online.gameObject.AddComponent<ReceiveServerMessages>();
            // The ReceiveServerMessages component is added before activation, so it starts with
            // the rest of the overlay.
            online.gameObject.SetActive(true);

            // The host controls go on the canvas rather than the overlay, so they don't depend on
            // the overlay being shown.
            var host = Host(canvas, pauseHandler, player);
            // The cast throws InvalidCastException if the pause handler's menu is not a
            // PauseMenuUI.
            var pauseMenu = (PauseMenuUI)pauseHandler.PauseMenuUI;
            pauseMenu.HostControlButton.onClick.AddListener(() => pauseHandler.ShowContent(host));
        }

        // The ghost that the spawner copies for each player: its ping line over it.
        static NetworkedZeepkistGhost Ghost(Transform parent)
        {
            var prefab = new GameObject("NetworkedZeepkistGhost");
            // The template is made inactive before its component is added, so the ghost's Awake
            // and OnEnable don't run on the copy held under the spawner.
            prefab.SetActive(false);
            prefab.transform.SetParent(parent, false);
            var ghost = prefab.AddComponent<NetworkedZeepkistGhost>();
            ghost.PingText = Add<TextMeshPro>("PingText", prefab.transform);
            // The ghost gets an update frequency of 20; its three thresholds use the class's own
            // defaults.
            ghost.UpdateFrequency = 20f;
            ghost.PositionThreshold = NetworkedZeepkistGhost.PositionThresholdDefault;
            ghost.VelocityThreshold = NetworkedZeepkistGhost.VelocityThresholdDefault;
            ghost.RotAngleThreshold = NetworkedZeepkistGhost.RotAngleThresholdDefault;
            return ghost;
        }

        /// <summary>
        /// Each leaderboard row has four children: position, name, time and a favourite image. The
        /// in-game board and the tab board both use this shape.
        /// </summary>
        static GUI_OnlineLeaderboardPosition Row(string name, Transform parent)
        {
            var row = UI<GUI_OnlineLeaderboardPosition>(name, parent);
            row.position = (TextMeshProUGUI)Text("Position", row.transform);
            row.player_name = (TextMeshProUGUI)Text("Name", row.transform);
            row.time = (TextMeshProUGUI)Text("Time", row.transform);
            row.favoriteImage = UI<Image>("Favorite", row.transform);
            return row;
        }

        // The tab leaderboard: every player of the lobby, a page at a time.
        static OnlineTabLeaderboardUI Tab(Transform parent, PauseHandler pauseHandler)
        {
            // The tab board's panel starts hidden under the Gameplay group.
            var tab = Panel("TabLeaderboard", parent, false).gameObject.AddComponent<OnlineTabLeaderboardUI>();
            tab.PauseHandler = pauseHandler;
            tab.leaderboardTitle = (TextMeshProUGUI)Text("Title", tab.transform);
            tab.playersLeaderboard = (TextMeshProUGUI)Text("Players", tab.transform);
            tab.timeLeftLeaderboard = (TextMeshProUGUI)Text("TimeLeft", tab.transform);
            tab.Page = (TextMeshProUGUI)Text("Page", tab.transform);
            // The switch tooltip starts as "Space: times / points", and the localization component
            // added next is given the same text.
            tab.SwitchTooltip = (TextMeshProUGUI)Text("SwitchTooltip", tab.transform, "Space: times / points");
            tab.gameObject.AddComponent<Localization_SpaceSwitchLeaderboard>().toolTip = tab.SwitchTooltip;
            tab.leaderboard_tab_positions = new List<GUI_OnlineLeaderboardPosition>();
            // Eight rows, Row1 to Row8, make one page of the tab board.
            for (int i = 1; i <= 8; i++) tab.leaderboard_tab_positions.Add(Row("Row" + i, tab.transform));
            // A player's name is a link to the player's profile.
            foreach (GUI_OnlineLeaderboardPosition row in tab.leaderboard_tab_positions) row.player_name.gameObject.AddComponent<TMPOpenSteamProfile>();
            // The tab board gets the same Leaderboard action as the overlay, plus its own
            // LeaderboardSwitch action and the shared Escape action.
            tab.LeaderboardAction = Online("Leaderboard", RewiredConsts.Action.Online_Leaderboard);
            tab.SwitchAction = Online("LeaderboardSwitch", RewiredConsts.Action.Online_LeaderboardSwitch);
            tab.EscapeAction = Assets.Escape;
            // Left and right both get the one horizontal menu action.
            tab.MenuLeftAction = Assets.MenuHorizontal;
            tab.MenuRightAction = Assets.MenuHorizontal;
            return tab;
        }

        // The chat: the newest lines small, and all of them with the input while typing; the input's end of edit
        // sends the line.
        static OnlineChatUI Chat(Transform parent, PauseHandler pauseHandler)
        {
            var chat = Panel("Chat", parent).gameObject.AddComponent<OnlineChatUI>();
            chat.PauseHandler = pauseHandler;
            chat.ChatAction = Online("Chat", RewiredConsts.Action.Online_Chat);
            chat.CancelAction = Assets.Escape;
            chat.GameSettings = Assets.GameSettings;
            // Chatting starts allowed.
            chat.allowedToChat = true;
            chat.bigChatsHolder = Panel("BigChat", chat.transform).gameObject;
            // The big view keeps eight lines and the small view four; Lines builds both sets.
            chat.bigChats = Lines(chat.bigChatsHolder.transform, 8);
            chat.bigChatInput = Panel("BigChatInput", chat.transform).gameObject;
            var input = UI<TMP_InputField>("ChatInput", chat.bigChatInput.transform);
            chat.bigChatBox = (TextMeshProUGUI)Text("Text", input.transform);
            // TMP_InputField raises onEndEdit with the field's text both on submit and when the
            // field loses focus, and that text goes straight to SendChatMessage.
            input.onEndEdit.AddListener(chat.SendChatMessage);
            chat.bigChatField = (TextMeshProUGUI)Text("Field", chat.bigChatInput.transform);
            chat.smallChatsHolder = Panel("SmallChat", chat.transform).gameObject;
            chat.smallChats = Lines(chat.smallChatsHolder.transform, 4);
            chat.smallChatInput = Panel("SmallChatInput", chat.transform).gameObject;
            chat.smallChatBox = (TextMeshProUGUI)Text("Text", chat.smallChatInput.transform);
            // Only the small field gets a starting hint, "T: chat".
            chat.smallChatField = (TextMeshProUGUI)Text("Field", chat.smallChatInput.transform, "T: chat");
            return chat;
        }

        /// <summary>
        /// Builds count rows named Line1 upward. Each row pairs a text with a Profile button bound
        /// to that row's own OpenSteamID, so each button acts on its own line.
        /// </summary>
        static List<ChatLineOfText> Lines(Transform holder, int count)
        {
            var lines = new List<ChatLineOfText>();
            for (int i = 1; i <= count; i++)
            {
                var line = UI<ChatLineOfText>("Line" + i, holder);
                line.chatline = (TextMeshProUGUI)Text("Text", line.transform);
                line.theButton = Button("Profile", line.transform, "Profile", line.OpenSteamID);
                lines.Add(line);
            }
            return lines;
        }

        // The host controls: home, the player manager's kick rows, the unban rows and the room settings.
        static HostControlsMenu Host(Transform canvas, PauseHandler pauseHandler, PlayerManager player)
        {
            // The host controls panel starts hidden; the pause menu's host control button shows it
            // through the pause handler.
            var host = Panel("HostControls", canvas, false).gameObject.AddComponent<HostControlsMenu>();
            host.manager = player;
            host.PauseHandler = pauseHandler;
            // The navigator object stays inactive. Its amountPerPage of 4 sets how many rows are
            // built below: both row loops run from 1 to it, giving Player1 to Player4 and Banned1
            // to Banned4. Changing it changes both row counts.
            var navigator = Add<GenericNavigator>("HostNavigator", host.transform);
            navigator.gameObject.SetActive(false);
            navigator.amountPerPage = 4;
            host.navigator = navigator;
            host.timeLeftText = (TextMeshProUGUI)Text("TimeLeft", host.transform);

            // Home is the only section made visible; the player, ban and room sections start
            // hidden.
            host.home_holder = Panel("Home", host.transform).gameObject;
            Transform home = host.home_holder.transform;
            host.home_backButton = Button("HomeBack", home, "Back", host.DoGoBackToPauseMenu);
            host.home_roomSettingsButton = Button("RoomSettings", home, "Room settings", host.GoFromHomeToRoomSettings);
            host.home_playerManagerButton = Button("PlayerManager", home, "Player manager", host.GoFromHomeToPlayerManager);
            host.home_playlistButton = Button("Playlist", home, "Playlist", null);
            host.home_playlistButton.gameObject.SetActive(false);

            host.playerManager_holder = Panel("Players", host.transform, false).gameObject;
            Transform players = host.playerManager_holder.transform;
            // Both page labels start at "1".
            host.playerManager_currentPageLabel = (TextMeshProUGUI)Text("Page", players, "1");
            // The playlist filter panel starts hidden, and the player manager's playerManagerMenu
            // points at it.
            var playlist = Panel("PlaylistFilter", players, false).gameObject.AddComponent<PlaylistMenu>();
            playlist.theUserPlaylist = playlist;
            player.playerManagerMenu = playlist;
            host.playerManager_kickList = new List<KickPlayerListItem>();
            for (int i = 1; i <= host.navigator.amountPerPage; i++)
            {
                // Each kick row holds the player manager and the host menu. Its four buttons are
                // bound to that row's own methods, and the index in their names keeps the names
                // distinct across rows.
                var row = UI<KickPlayerListItem>("Player" + i, players);
                row.manager = player;
                row.hostControlsMenu = host;
                row.playerName = (TextMeshProUGUI)Text("Name", row.transform);
                row.playerPoints = (TextMeshProUGUI)Text("Points", row.transform);
                row.background = row.gameObject.AddComponent<Image>();
                row.champoints_background = UI<Image>("PointsBackground", row.transform);
                row.favoriteImage = UI<Image>("FavoriteImage", row.transform);
                row.button_kick = Button("Kick" + i, row.transform, "Kick", row.KickPlayer);
                row.button_ban = Button("Ban" + i, row.transform, "Ban", row.BanPlayer);
                row.button_makeHost = Button("MakeHost" + i, row.transform, "Make host", row.MakeHostPlayer);
                row.button_favorite = Button("Favorite" + i, row.transform, "Favorite", row.FavoritePlayer);
                host.playerManager_kickList.Add(row);
            }
            // The page, bans and back buttons here are wired to the host menu's methods. Only the
            // back button is stored on it.
            Button("PlayersPrev", players, "<", host.PlayerManagerPreviousPage);
            Button("PlayersNext", players, ">", host.PlayerManagerNextPage);
            Button("Bans", players, "Bans", host.GoFromPlayerManagerToUnbanPage);
            host.playerManager_backButton = Button("PlayersBack", players, "Back", host.GoFromPlayerManagerToHome);

            host.unbanPlayer_holder = Panel("Bans", host.transform, false).gameObject;
            Transform bans = host.unbanPlayer_holder.transform;
            host.unbanPlayer_currentPageLabel = (TextMeshProUGUI)Text("Page", bans, "1");
            host.unbanPlayer_kickList = new List<UnbanPlayerListItem>();
            for (int i = 1; i <= host.navigator.amountPerPage; i++)
            {
                // Ban rows hold only the host menu; their unban and profile buttons call the row's
                // own methods.
                var row = UI<UnbanPlayerListItem>("Banned" + i, bans);
                row.hostControlsMenu = host;
                row.playerName = (TextMeshProUGUI)Text("Name", row.transform);
                row.background = row.gameObject.AddComponent<Image>();
                row.button_unban = Button("Unban" + i, row.transform, "Unban", row.UnBan);
                row.button_openSteam = Button("Profile" + i, row.transform, "Profile", row.OpenSteam);
                host.unbanPlayer_kickList.Add(row);
            }
            host.unbanPlayer_backButton = Button("BansBack", bans, "Back", host.GoFromUnbanPageToPlayerManager);

            host.roomSettings_holder = Panel("Room", host.transform, false).gameObject;
            Transform room = host.roomSettings_holder.transform;
            host.roomSettings_roomName = UI<TMP_InputField>("HostRoomName", room);
            // SanitizeRoomName takes no argument, so the lambda drops the edited text. The
            // max-players handler below takes the text directly.
            host.roomSettings_roomName.onEndEdit.AddListener(text => host.SanitizeRoomName());
            Button("HostMaxPlayersDecrease", room, "-", host.MaxPlayersDecrease);
            host.roomSettings_maxPlayerInput = UI<TMP_InputField>("HostMaxPlayers", room);
            host.roomSettings_maxPlayerInput.onEndEdit.AddListener(host.OnMaxPlayerInputChanged);
            Button("HostMaxPlayersIncrease", room, "+", host.MaxPlayersIncrease);
            // Only the button images of the private and room ID toggles are kept. The two sprite
            // pairs loaded next are also handed to the host menu.
            host.roomPrivateImage = Button("HostRoomPrivate", room, "Private", host.ToggleRoomPrivate).buttonImage;
            host.eyeImage = Button("ShowRoomID", room, "Room ID", host.ToggleShowRoomID).buttonImage;
            host.roomSettings_roomID = (TextMeshProUGUI)Text("RoomID", room);
            // Resources.Load returns null when no resource of that name and type exists.
            host.boolOn = Resources.Load<Sprite>("ToggleOn");
            host.boolOff = Resources.Load<Sprite>("ToggleOff");
            host.eyeOpen = Resources.Load<Sprite>("EyeOpen");
            host.eyeShut = Resources.Load<Sprite>("EyeShut");
            host.roomSettings_backButton = Button("RoomBack", room, "Back", host.GoFromRoomSettingToHome);
            return host;
        }
    }
}

// The host's part for the levels. In the loading scene: the LevelManager (with its folders and the adventure's level
// collection asset) and the Singleton that it reads, kept through the scenes, and the platform's SteamManager. In the
// main menu: the level select (GenericSelectLevelMenu with its list items and display) opened with the Play screen,
// and the playlist (PlaylistMenu with its rows, its own level select, the saved playlist loader and the menus that it
// closes) in the online lobby screen's host options.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Builds the persistent LevelManager at boot and the level select and playlist screens in the
    /// main menu, wiring each screen's widgets into its fields.
    /// </summary>
    public static class LevelScreens
    {
        // The adventure's collections of official levels; the project ships no level files.
        public static LevelCollectionScriptableObject AdventureLevels => Assets.Asset<LevelCollectionScriptableObject>("AllAdventureLevels",
            levels => levels.allLevels = new List<LevelCollectionScriptableObject>());

        /// <summary>
        /// SteamManager gets its own root object. The LevelManager holder is built inactive.
        /// </summary>
        public static void Boot()
        {
            var steam = new GameObject("SteamManager");
            steam.AddComponent<SteamManager>();

            var holder = new GameObject("LevelManager");
            holder.SetActive(false);
            holder.AddComponent<DontDestroyOnLoad>();
            holder.AddComponent<Singleton>();
            var levels = holder.AddComponent<LevelManager>();
            levels.AllAdventureLevels = AdventureLevels;
            levels.FallbackThumbnail = Resources.Load<Texture2D>("FallbackThumbnail");
            levels.AdventureDirectory = new DirectoryOrLevel { directoryName = "Adventure" };
            levels.LocalDirectory = new DirectoryOrLevel { directoryName = "Local" };
            levels.WorkshopDirectory = new DirectoryOrLevel { directoryName = "Workshop" };
            // Unlike the other three directories, the workshop author directory gets no
            // directoryName.
            levels.WorkshopAuthorDirectory = new DirectoryOrLevel();
            holder.SetActive(true);
        }

        /// <summary>
        /// PositionUIs[0] must be the Play screen: it is cast to StartGameUI below, and its ChildUI
        /// list is replaced by one holding only the new level select. menu.multiplayerLobbyMenu
        /// must already exist, because the playlist is parented under its hostOptionsTrigger.
        /// </summary>
        public static void Create(MainMenuUI menu, PlayerManager playerManager)
        {
            BaseUI play = menu.PositionUIs[0];
            play.ChildUI = new List<BaseUI> { LevelSelect("LevelSelect", play.transform, playerManager) };

            playerManager.playerManagerMenu = Playlist(menu.multiplayerLobbyMenu.hostOptionsTrigger.transform, playerManager, (StartGameUI)play);
        }

        /// <summary>
        /// Used twice: for the Play screen, and inside the playlist as "PlaylistLevelSelect". The
        /// name prefix keeps their item and page button names apart, such as "LevelSelectItem0" and
        /// "PlaylistLevelSelectItem0".
        /// </summary>
        public static GenericSelectLevelMenu LevelSelect(string name, Transform parent, PlayerManager playerManager)
        {
            var select = UI<GenericSelectLevelMenu>(name, parent);
            select.manager = playerManager;
            select.playerManager = playerManager;
            // The navigator starts disabled. Its amountPerPage also sets how many list items the
            // loop below builds, so the value 6 gives six items; changing one changes the other.
            select.navigator = select.gameObject.AddComponent<GenericNavigator>();
            select.navigator.enabled = false;
            select.navigator.amountPerPage = 6;
            select.selectZeepLevelEvent = new MyZeepLevelEvent();
            select.cancelSelectEvent = new UnityEngine.Events.UnityEvent();

            var display = Panel("Display", select.transform);
            select.display_thumbnail = UI<Image>("Thumbnail", display);
            select.display_texture = UI<RawImage>("Texture", display);
            select.display_levelName = (TextMeshProUGUI)Text("LevelName", display);
            select.display_levelAuthor = (TextMeshProUGUI)Text("LevelAuthor", display);
            select.display_WorkshopTooltip = (TextMeshProUGUI)Text("WorkshopTooltip", display, "Workshop level");

            var list = Panel("Levels", select.transform);
            select.listItems = new List<GenericLvlSelListItem>();
            // Runs amountPerPage times; the items take no click action, and invokeOnHover is
            // switched on for each.
            for (int i = 0; i < select.navigator.amountPerPage; i++)
            {
                GenericButton button = Button(name + "Item" + i, list, "", null);
                button.invokeOnHover = true;
                var item = button.gameObject.AddComponent<GenericLvlSelListItem>();
                item.manager = playerManager;
                item.GenericSelectLevelMenu = select;
                item.theButton = button;
                // Direct casts throw InvalidCastException if buttonText is some other TMP text
                // type.
                item.levelName = (TextMeshProUGUI)button.buttonText;
                item.levelIcon = button.buttonImage;
                // Every item loads the same six sprites by path; a missing path leaves that field
                // null.
                item.levelWithImage = Resources.Load<Sprite>("LevelWithImage");
                item.levelWithoutImage = Resources.Load<Sprite>("LevelWithoutImage");
                item.folder = Resources.Load<Sprite>("Folder");
                item.folderUp = Resources.Load<Sprite>("FolderUp");
                item.nothing = Resources.Load<Sprite>("Nothing");
                item.overview = Resources.Load<Sprite>("Overview");
                select.listItems.Add(item);
            }
            Button(name + "PreviousPage", select.transform, "<", select.PreviousPage);
            select.display_currentPage = (TextMeshProUGUI)Text("CurrentPage", select.transform);
            Button(name + "NextPage", select.transform, ">", select.NextPage);
            return select;
        }

        public static PlaylistMenu Playlist(Transform parent, PlayerManager playerManager, StartGameUI play)
        {
            var root = Panel("PlaylistMenu", parent);
            var playlist = root.gameObject.AddComponent<PlaylistMenu>();
            playlist.manager = playerManager;
            playlist.playerManager = playerManager;
            playlist.playerManagerLocal = playerManager;
            // The playlist and the options menu stack start empty.
            playlist.thePlaylist = new List<OnlineZeeplevel>();
            playlist.optionsMenuStack = new List<BaseUI>();
            playlist.acceptPlayListEvent = new UnityEngine.Events.UnityEvent();
            playlist.boolOff = Resources.Load<Sprite>("ToggleOff");
            playlist.boolOnn = Resources.Load<Sprite>("ToggleOn");

            var holder = Panel("PlaylistHolder", root);
            playlist.thePlaylist_holder = holder.gameObject;
            playlist.playlistNameInputfield = UI<TMP_InputField>("PlaylistName", holder);
            // The listener discards the entered string and calls the parameterless
            // SanitizePlaylistName.
            playlist.playlistNameInputfield.onEndEdit.AddListener(text => playlist.SanitizePlaylistName());
            playlist.theVisualRepresentationOfThePlaylist = new List<PlaylistListItem>();
            // Five rows are built, named PlaylistRow0 to PlaylistRow4.
            for (int i = 0; i < 5; i++)
            {
                playlist.theVisualRepresentationOfThePlaylist.Add(Row(i, holder, playlist, playerManager));
            }
            // The playlist navigator starts disabled. Its page buttons are set from the two
            // buttons made here; unlike the level select, no amountPerPage is set for it.
            playlist.playlistNavigator = holder.gameObject.AddComponent<GenericNavigator>();
            playlist.playlistNavigator.enabled = false;
            playlist.playlistNavigator.prevPageButton = Button("PlaylistPreviousPage", holder, "<", playlist.PreviousPlaylistPage);
            playlist.currentPageLabel = (TextMeshProUGUI)Text("PlaylistPage", holder, "1/1");
            playlist.playlistNavigator.nextPageButton = Button("PlaylistNextPage", holder, ">", playlist.NextPlaylistPage);
            playlist.addNewLevelButton = Button("AddLevel", holder, "Add level", playlist.GoFromHomeToAddLevelMenu);
            playlist.acceptCurrentPlaylist = Button("AcceptPlaylist", holder, "Accept", playlist.AcceptPlaylist);
            playlist.saveplaylistButton = Button("SavePlaylist", holder, "Save", playlist.SavePlaylist);
            playlist.loadplaylistButton = Button("LoadPlaylist", holder, "Load", playlist.GoFromHomeToLoadPlaylistMenu);
            playlist.resetShuffleButton = Button("ResetShuffle", holder, "Shuffle again", playlist.ResetShuffle);
            // Only the Random button's image is kept in randomImage.
            playlist.randomImage = Button("Random", holder, "Random", playlist.ToggleRandom).buttonImage;
            // The Playlist button is made with no action.
            playlist.playlistMenuButton2 = Button("PlaylistButton", holder, "Playlist", null);
            playlist.roundLengthIndicator = (TextMeshProUGUI)Text("RoundLength", holder);
            playlist.timeLeftText = (TextMeshProUGUI)Text("TimeLeft", holder);

            var loader = Panel("PlaylistLoader", root);
            playlist.thePlaylist_loader = loader.gameObject;
            playlist.loadPlaylistButtons = new List<LoadPlaylistItem>();
            // Five saved-playlist entries are built. Each entry owns a child Load button that
            // calls that entry's SelectThingOne.
            for (int i = 0; i < 5; i++)
            {
                var item = UI<LoadPlaylistItem>("SavedPlaylist" + i, loader);
                item.playlistMenuMenuScript = playlist;
                item.playlistName = (TextMeshProUGUI)Text("Name", item.transform);
                item.playlistLevelCount = (TextMeshProUGUI)Text("LevelCount", item.transform);
                item.theButton = Button("LoadSavedPlaylist" + i, item.transform, "Load", item.SelectThingOne);
                playlist.loadPlaylistButtons.Add(item);
            }
            playlist.loadPlaylistPageDown = Button("LoaderPreviousPage", loader, "<", playlist.PreviousLoaderPage);
            playlist.playlistLoaderPageLabel = (TextMeshProUGUI)Text("LoaderPage", loader);
            playlist.loadPlaylistPageUp = Button("LoaderNextPage", loader, ">", playlist.NextLoaderPage);
            playlist.playlistLoaderGOBACK = Button("LoaderBack", loader, "Back", playlist.CancelLoadingPlaylist);

            // The levels are added through the playlist's own level select.
            playlist.GenericSelectLevelUI = LevelSelect("PlaylistLevelSelect", root, playerManager);
            // A level chosen in the playlist's own select is passed to SelectedALevel.
            playlist.GenericSelectLevelUI.selectZeepLevelEvent.AddListener(playlist.SelectedALevel);

            // The menus that the playlist closes before its level select or loader shows: the loading screen (its
            // navigator), the lobby's host controls (their start menu the Play screen), which are the host settings and
            // the PlayerManager's host controls too, and the PlayerManager's pause menu.
            playlist.loadingUI = Panel("LevelLoading", root, false).gameObject.AddComponent<LevelLoadingUI>();
            // The loading screen's navigator sits on the loading screen's own object.
            playlist.loadingUI.navigationScript = playlist.loadingUI.gameObject.AddComponent<GenericNavigator>();
            playlist.lobbySettingsMenuScript = Panel("HostControls", root, false).gameObject.AddComponent<HostControlsMenu>();
            playlist.lobbySettingsMenuScript.startMenuScript = play;
            // One HostControlsMenu object fills three references: lobbySettingsMenuScript,
            // hostSettingsUserInterface and playerManager.hostControlsMenu.
            playlist.hostSettingsUserInterface = playlist.lobbySettingsMenuScript;
            playerManager.hostControlsMenu = playlist.lobbySettingsMenuScript;
            // The pause menu is a hidden panel under the playlist root, stored on the
            // PlayerManager rather than on the playlist.
            playerManager.escapeMenuScript = Panel("PauseMenu", root, false).gameObject.AddComponent<PauseMenuUI>();
            return playlist;
        }

        // A row of the playlist: its place and name, and the buttons that play, move and remove it.
        static PlaylistListItem Row(int i, Transform parent, PlaylistMenu playlist, PlayerManager playerManager)
        {
            // Builds one playlist row: an Image background, index and name texts, current and next
            // marker images, and five buttons.
            var row = UI<PlaylistListItem>("PlaylistRow" + i, parent);
            row.manager = playerManager;
            row.playlistMenu = playlist;
            row.background = row.gameObject.AddComponent<Image>();
            row.levelIndex = (TextMeshProUGUI)Text("Index", row.transform);
            row.levelName = (TextMeshProUGUI)Text("Name", row.transform);
            row.currentLevelImage = UI<Image>("Current", row.transform);
            row.nextLevelImage = UI<Image>("Next", row.transform);
            // All five row buttons are made without actions.
            row.button_play = Button("PlayRow" + i, row.transform, "Play", null);
            row.button_playnext = Button("PlayNextRow" + i, row.transform, "Play next", null);
            row.button_up = Button("UpRow" + i, row.transform, "Up", null);
            row.button_down = Button("DownRow" + i, row.transform, "Down", null);
            row.button_trash = Button("TrashRow" + i, row.transform, "Remove", null);
            // The two enabled background colours are light grey (0.9) and white. Rows not yet
            // played use black, and played rows use gray.
            row.backgroundEnabled0 = new Color(0.9f, 0.9f, 0.9f);
            row.backgroundEnabled1 = Color.white;
            row.notPlayedColor = new Color(0f, 0f, 0f);
            row.playedColor = Color.gray;
            return row;
        }
    }
}

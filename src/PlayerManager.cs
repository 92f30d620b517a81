using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

/// <summary>
/// Central manager that persists across scenes, holding players, cameras, adventure progress,
/// settings and errors.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Static reference kept alongside the Instance property; code may reach the manager through
    /// either.
    /// </summary>
    public static PlayerManager jp;

    public PlayerManager()
    {
    }

    public VersionScriptableObject version;
    public ServerSettingsScriptableObject serverSettingsReference;
    public GameObject DevelopmentBuildDisplay;
    public TMP_Text DevelopmentBuildText;

    [Header("Extended Tags")]
    public ExtendedTagsManager extendedTags;
    [Header("Zeepsystem Messager")]
    [SerializeField] public ZeepsystemMessenger messenger_big, messenger_small;

    [Header("Level Loader")] 
    public GeneralLevelLoader loader;
    public GameMaster currentMaster;

    public LevelCollectionScriptableObject allAdventureLevelsSO;
    public bool showEveryLevel;

    /// <summary>
    /// Default 50, the batch size used with everyLevelIterator when every adventure level is shown.
    /// </summary>
    public int everyLevelCount = 50;
    public int everyLevelIterator;

    [Header("Steam")] 
    public Steam_TheAchiever steamAchiever;
    public Steam_DoDLC steamDLC;
    public DateTime currentSteamTime;

    /// <summary>
    /// Steam IDs of players kept out of bans.
    /// </summary>
    public List<ulong> banExcludedPlayers = new List<ulong>();

    [Header("Audio")] 
    public FMOD_Manager fmod_manager;
    public FMOD_HornsIndex hornsIndex;

    [Header("Input")]
    public Color UnboundButtonColor;

    /// <summary>
    /// One camera and rigidbody per split-screen slot, players 1 to 4.
    /// </summary>
    [Header("Active Camera References")]
    public int previousP1Camera;
    public Camera cameraPlayer1;
    public Rigidbody cameraPlayer1_rb;
    public Camera cameraPlayer2;
    public Rigidbody cameraPlayer2_rb;
    public Camera cameraPlayer3;
    public Rigidbody cameraPlayer3_rb;
    public Camera cameraPlayer4;
    public Rigidbody cameraPlayer4_rb;
    public Canvas D3Canvas;

    [Header("Networking")]
    public PhotonZeepkist photoZeepkist;

    [Header("Physics Materials")] 
    public PhysicMaterial phsx_ice;
    public PhysicMaterial phsx_grass;
    public PhysicMaterial phsx_default;
    public LayerMask particlesCollideWith;

    [Header("Error Handling")] 
    public CheckForBepInEx modsChecker;
    /// <summary>
    /// Error message and path, shown through errorPanel and errorText.
    /// </summary>
    public string catchError;
    public string catchPath;
    public GameObject errorPanel;
    public GameObject errorPressButtonText;
    public TextMeshProUGUI errorText;

    [Header("Localization")]
    public LocalizeBindings localizeBindings;
    public I2.Loc.GlobalParameterManager parameters;

    [Header("Player Data")]
    public SafeFileSaving safeSaving;
    public Instellingen instellingen;
    public CursorManager cursorManager;
    public bool has_shown_news;
    public bool firstLoad;

    public float rememberSteeringLimit;

    /// <summary>
    /// One sprite per medal tier from author down to the consolation medal.
    /// </summary>
    [Header("Avontuur")]
    public Sprite authorMedal, goldMedal, silverMedal, bronzeMedal, youTriedMedal;
    /// <summary>
    /// Earning this medal tier is what opens further adventure levels.
    /// </summary>
    public LevelModeBase.MedalType medalThatUnlocksNewLevels;
    public Color goldColor, silverColor, bronzeColor;
    public CosmeticsV16 adventureCosmetics;
    public AdventureLevelScriptableObject adventureSelectedLevel;
    public AvonturenUnlockData avonturenUnlockDataPrefab;
    public Vector3 avonturenKaartPosition;
    public bool respawnAvonturenPoppetje;
    public RectTransform unlocksPanel;
    public List<AvonturenUnlockData> avonturenUnlocks;
    public AvonturenUnlockPrefab reusableAvonturenUnlocker;
    /// <summary>
    /// Set to defer a progression save until the next load instead of saving right away.
    /// </summary>
    public bool saveProgressionNextLoad;
    /// <summary>
    /// Cosmetics queued here are unlocked on the next load together with the deferred progression
    /// save.
    /// </summary>
    public List<CosmeticItemBase> unlockTheseNextLoad = new List<CosmeticItemBase>();
    public List<GiftConflictTester> temporarilyUnlockedGifts;

    /// <summary>
    /// Defaults to true, so split-screen play keeps running when the menu opens.
    /// </summary>
    [Header("Splitscreen")]
    public bool dontPauseSplitscreen = true;
    /// <summary>
    /// These parallel lists are indexed by player slot and must stay the same length and in the
    /// same order.
    /// </summary>
    public List<string> playersNames;
    public List<bool> playersActive;
    public List<CosmeticColor> playersColor;
    public List<HatValues> playersHat;
    public List<Object_Soapbox> playersSoapbox;
    public List<int> playersIndex;
    public List<int> playersChampionshipPoints;
    public List<int> playerChampionshipPosition;
    public int amountOfPlayers;
    public bool singlePlayer;

    /// <summary>
    /// Championship points given for finishing positions 1 to 4.
    /// </summary>
    public int points_Pos1, points_Pos2, points_Pos3, points_Pos4;

    [Header("Level Select")]
    public bool exitFromLevelEditor;
    public String mainMenuScene;
    public GenericSelectLevelMenu genericLevelSelect;
    public DirectoryOrLevel freeplay_directory;
    public int freeplay_currentpage;
    public int freeplay_currentcard;

    /// <summary>
    /// Viewport rects per player count; two players can use a horizontal or a vertical layout.
    /// </summary>
    [Header("Split Screen Rects")]
    public Rect rect1P;
    public List<Rect> rects2P;
    public List<Rect> rects2P_vertical;
    public List<Rect> rects3P;
    public List<Rect> rects4P;

    [Header("Object List")]
    public ObjectsList objectsList;
    public Canvas canvasPrefab;

    [Header("Debug?")]
    public TextMeshProUGUI debug;
    public float bestTime;

    public bool showCollisionValues;
    public CheckpointDebug checkpointDebugPrefab;

    /// <summary>
    /// Debug toggles that change gameplay and progression when set.
    /// </summary>
    [Header("Cheats")] 
    public bool cheat_invincible;
    public bool cheat_rocketArms;
    public bool unlock_everything;

    [Header("Progression")]
    public Material[] lock_Z;
    public int secretOverride;

    [Header("Test Mode Zeepkist")]
    public CosmeticsV16 testCosmetics;
    public Object_Soapbox test_soapbox;
    public HatValues test_hat;
    public bool validated;
    public bool unsavedContent;
    public float validationTime;
    public string testLevelName;
    public string overrideDir;

    [Header("Other")] 
    public HostControlsMenu hostControlsMenu;
    public PauseMenuUI escapeMenuScript;
    public GamepadButtons muteplayerscreen_gamepad_buttons;
    public GameObject currentOpenSettingsMenu;
    public bool weLoadedLevelEditorFromMainMenu;
    /// <summary>
    /// Undo history and cursor held here so they survive a scene change out of the level editor.
    /// </summary>
    public List<Change_Collection> tempUndoList;
    public int tempUndoPosition = 0;
    public bool levelEditorSavedAdvancedSettingsValue;

    public Color debugTestColor = new Color();
    public string tempPlayerTagPreviewForSettings;
    public Color tempPlayerNameColorForSettings;
    public bool tempPlayerNameUseSpace;
    public bool modPanelHasAlreadyBeenDisplayed;

    /// <summary>
    /// Where the game is: not in a race, racing alone, racing online or spectating.
    /// </summary>
    public enum GameState
    {
        NONE,
        OFFLINE,
        ONLINE,
        SPECTATING
    }

    /// <summary>
    /// A local player with its Rewired player and assigned controller (null when it has none).
    /// </summary>
    public class LocalPlayer
    {
        public Player Player;
        public Controller Controller;
    }

    /// <summary>
    /// Who this player is in the race results.
    /// </summary>
    [Serializable]
    public class PlayerID
    {
        public int playerNumber;
        public int placeInResults;
    }

    /// <summary>
    /// The players of the online game, and the names of those who finished the race.
    /// </summary>
    public class NetworkedPlayerList
    {
        public List<string> finishedPlayers = new List<string>();

        public List<ZeepkistClient.ZeepkistNetworkPlayer> GetPlayers()
        {
            return ZeepkistClient.ZeepkistNetwork.PlayerList;
        }

        public void FinishRaceEvent(string netName)
        {
            if (!finishedPlayers.Contains(netName))
            {
                finishedPlayers.Add(netName);
            }
        }
    }

    [Header("Game State")]
    public GameState CurrentGameState;
    public GameSettingsScriptableObject GameSettings;
    public bool BelongsToSteam;
    public string username;
    public bool isFreeplay;
    public bool isSplitscreen;
    public bool isAdventure;
    /// <summary>
    /// Set while a level from the editor is being tested.
    /// </summary>
    public static bool testMode;
    public bool useLoadedWardrobe;
    public bool fadingOutFromStart;
    /// <summary>
    /// The scene that races are played in; LoadSelectedLevel loads it.
    /// </summary>
    public string raceScene;
    /// <summary>
    /// The scene of the adventure map; LoadSelectedLevel loads it in the adventure until a level of
    /// the map is selected.
    /// </summary>
    public string adventureScene;

    [Header("Local Player")]
    public string PlayerUUID;
    /// <summary>
    /// Zero-based index of the local player.
    /// </summary>
    public int PlayerIndex;
    public int playerNumber;
    public PlayerID playerID = new PlayerID();
    public List<LocalPlayer> Players = new List<LocalPlayer>();
    public InputPlayerScriptableObject controlInput;
    public GameObject character;
    public New_ControlCar controlCar;
    public GameObject ownPlayableCar;
    public ReadyToReset reset;
    public PhotoModeHandler statesScript;
    public TimeTicker respawntimer;
    public Camera followCamera;
    public List<FlyingCameraScript> AllFlyingCameras = new List<FlyingCameraScript>();
    public List<PlayerScreenPointer> playerScreens;
    public bool cockpitMode;
    /// <summary>
    /// The camera state the player starts in; cockpit mode starts in state 1.
    /// </summary>
    public int state;
    public bool isGrounded;
    public bool terminalIntersection;
    public int liveLeaderBoardIndex;
    public DisplayResults resultsStruct;
    public MonoBehaviour buttonManager;
    public MonoBehaviour exitManager;

    [Header("Levels")]
    public LevelScriptableObject currentlySelectedMap;
    public List<LevelScriptableObject> allLevels = new List<LevelScriptableObject>();
    public DirectoryOrLevel allLevelsDirectoryNavigation;
    public DirectoryOrLevel rookieDirectoryNavigation;
    public LEV_LevelEditorCentral gameMasterEditor;

    [Header("Online")]
    public NetworkedPlayerList NetworkedPlayers = new NetworkedPlayerList();
    public List<OnlineZeeplevel> playList = new List<OnlineZeeplevel>();
    public int playlistClearCounter;
    public PlaylistMenu playerManagerMenu;
    public GUI_ChatGUI chat;
    public CosmeticWardrobe avatars;
    /// <summary>
    /// Banned players the host may let back in, and the ids to ban once the ban list is next sent.
    /// </summary>
    public List<PlayerBanned> UnbanThesePlayers = new List<PlayerBanned>();
    public List<ulong> banThesePlayerIdsOtherwise = new List<ulong>();
    /// <summary>
    /// Seconds left before the online level ends.
    /// </summary>
    public float timeLeftInLevel;

    /// <summary>
    /// The same manager as Instance.
    /// </summary>
    public static PlayerManager instance
    {
        get { return Instance; }
    }

    /// <summary>
    /// The players list and the networked players are one list.
    /// </summary>
    public NetworkedPlayerList players
    {
        get { return NetworkedPlayers; }
    }

    public int PlayerCount
    {
        get { return amountOfPlayers; }
    }

    public static PlayerManager Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return jp; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { jp = value; }
    }

    public ZeepsystemMessenger messenger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return null; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticsV16 CreateCosmeticsFromSplitscreenPlayers(int playerIndex)
    {
        // Every local player wears the cosmetics saved in the progression.
        adventureCosmetics.IDsToCosmetics(ProgressionManager.Instance.GetAdventureCosmetics());
        return adventureCosmetics;
    }

    /// <summary>
    /// Takes a zero-based player number, so player one is index 0 and player four is index 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetActiveCameraReference(int playerNumZeroIndexed, Camera newActiveCamera,
        Rigidbody optionalRigidbody = null)
    {
        switch (playerNumZeroIndexed)
        {
            case 0:
                cameraPlayer1 = newActiveCamera;
                cameraPlayer1_rb = optionalRigidbody;
                break;
            case 1:
                cameraPlayer2 = newActiveCamera;
                cameraPlayer2_rb = optionalRigidbody;
                break;
            case 2:
                cameraPlayer3 = newActiveCamera;
                cameraPlayer3_rb = optionalRigidbody;
                break;
            case 3:
                cameraPlayer4 = newActiveCamera;
                cameraPlayer4_rb = optionalRigidbody;
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetNameTag(bool isForPreview = false)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsSteamIDFriend(ulong steamID)
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSteamIDFriend(ulong steamID, bool setState)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public String GenerateRandomNumber(int length)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public String GenerateUniqueIDforBlocks(String appendInfo)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetTargetFolder()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ulong> GetExcludedBans()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Color GetChatColor()
    {
        return new Color();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // The first manager, the one that lives through every scene, stays the instance; a race
        // player's own manager does not take its place.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        if (Instance == this)
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
            // The local player, with its Rewired player and the keyboard, is the one player of a single-player game.
            Players.Add(new LocalPlayer { Player = ReInput.players.GetPlayer(controlInput.ID), Controller = ReInput.controllers.GetController(ControllerType.Keyboard, 0) });
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// Unlocks the cosmetics queued for the next load and saves the progression, when a save waits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveProgressionIfTheresAnyWaiting()
    {
        if (!saveProgressionNextLoad)
        {
            return;
        }
        foreach (CosmeticItemBase item in unlockTheseNextLoad)
        {
            ProgressionManager.Instance.UnlockCosmetics(item.FamilyType, new List<int> { item.Id }, false);
        }
        unlockTheseNextLoad.Clear();
        ProgressionManager.Instance.SaveProgression();
        saveProgressionNextLoad = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        SaveProgressionIfTheresAnyWaiting();
    }

    /// <summary>
    /// Runs one second after it starts, so it happens after the first scene frames instead of
    /// during Awake or Start.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator StartDelayed()
    {
        yield return new WaitForSeconds(1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnControllerDisconnected(ControllerStatusChangedEventArgs args)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnControllerConnected(ControllerStatusChangedEventArgs args)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Color GetColorFromPosition(int position)
    {
        return new Color();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetForAdventure()
    {
        // Back from an adventure level to the map: no level is selected, the race's level no longer
        // holds the adventure level's lines, and the figure comes back where it left the map.
        adventureSelectedLevel = null;
        currentlySelectedMap.UseAvonturenLevel = false;
        respawnAvonturenPoppetje = true;
        LoadSelectedLevel();
    }

    /// <summary>
    /// The selected adventure level was finished: its time and splits are kept; the medal of the
    /// time unlocks the cosmetics of the level's lists up to that medal (queued for the next load),
    /// and the medal that unlocks new levels completes the level and unlocks the levels after it.
    /// Each new unlock is kept as unlock data for the map to show.
    /// </summary>
    public void FinishAdventureLevel(float time, List<WinCompare.SplitTime> splits)
    {
        AdventureLevelScriptableObject level = adventureSelectedLevel;
        ProgressionManager progression = ProgressionManager.Instance;
        progression.SetAdventureTime(level.UID, time, splits);
        LevelModeBase.MedalType medal = ProgressionManager.GetMedal(level, time);
        List<CosmeticItemBase>[] unlockLists = { level.UnlockListFinished, level.UnlockListBronze, level.UnlockListSilver, level.UnlockListGold, level.UnlockListAuthor };
        for (int i = 0; i < unlockLists.Length && LevelModeBase.MedalType.Finished + i <= medal; i++)
        {
            foreach (CosmeticItemBase item in unlockLists[i])
            {
                if (!item.GetUnlock() && !unlockTheseNextLoad.Contains(item))
                {
                    unlockTheseNextLoad.Add(item);
                    AddAvonturenUnlock(item.itemName, LevelUnlockAttributes.LevelUnlockTypeEnum.CosmeticHeader).unlockItem = item;
                }
            }
        }
        if (medal >= medalThatUnlocksNewLevels)
        {
            progression.SetLevelCompleted(level.UID);
            foreach (AdventureLevelScriptableObject next in level.UnlockLevels)
            {
                if (!progression.HasLevelUnlocked(next.UID))
                {
                    progression.SetLevelUnlocked(next.UID);
                    AddAvonturenUnlock(next.Name, LevelUnlockAttributes.LevelUnlockTypeEnum.Level).unlockLevel = next.UID;
                }
            }
        }
        saveProgressionNextLoad = true;
    }

    /// <summary>
    /// Keeps a new unlock of the run as unlock data made from the prefab, for the map to show.
    /// </summary>
    public AvonturenUnlockData AddAvonturenUnlock(string unlockName, LevelUnlockAttributes.LevelUnlockTypeEnum type)
    {
        AvonturenUnlockData data = Instantiate(avonturenUnlockDataPrefab, transform);
        data.UnlockName = unlockName;
        data.type = type;
        avonturenUnlocks.Add(data);
        return data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyPlayerUI()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyPlayerScreens()
    {
    }

    /// <summary>
    /// Puts the player's soapbox back on the level's start, still and facing ahead, with its clock
    /// stopped at zero, and starts the level's countdown again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAll()
    {
        reset.GiveMaster(currentMaster, PlayerIndex);
        respawntimer.what_tick = false;
        respawntimer.what_ticker = 0f;
        currentMaster.Restart();
        foreach (TrafficLightCountdown countdown in currentMaster.levelScriptableObject.GetComponentsInChildren<TrafficLightCountdown>())
        {
            ownPlayableCar.transform.SetPositionAndRotation(countdown.transform.position, countdown.transform.rotation);
            countdown.RestartStartCountdown();
        }
        controlCar.rb.velocity = Vector3.zero;
        controlCar.rb.angularVelocity = Vector3.zero;
        controlCar.ResetZeepkistState();
        foreach (New_SteeringModule steeringModule in controlCar.steeringModules)
        {
            steeringModule.SetUpFace();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePlayerNames()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SortPlayers()
    {
    }

    /// <summary>
    /// The race time on the player's screen follows the player's clock.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (respawntimer && playerScreens != null && PlayerIndex < playerScreens.Count)
        {
            playerScreens[PlayerIndex].elapsedTime.text = Appeaser.ConvertToRaceTime(respawntimer.GetTicker());
        }
    }

    /// <summary>
    /// Returns the position of the player camera nearest to the given point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 GetClosestPlayerCameraPosition(Vector3 position)
    {
        return Vector3.zero;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckForMedalsAndGiftsAchievement()
    {
    }

    /// <summary>
    /// The manager of the player with this id.
    /// </summary>
    public static PlayerManager Get(string playerUUID)
    {
        foreach (PlayerManager playerManager in Object.FindObjectsOfType<PlayerManager>())
        {
            if (playerManager.PlayerUUID == playerUUID)
            {
                return playerManager;
            }
        }
        return null;
    }

    /// <summary>
    /// Takes the medal times that the online host sent for the current level.
    /// </summary>
    public static void Client_UpdateGoals(float gold, float silver, float bronze, float author)
    {
        LevelScriptableObject level = Instance.currentlySelectedMap;
        level.TimeGold = gold;
        level.TimeSilver = silver;
        level.TimeBronze = bronze;
        level.TimeAuthor = author;
    }

    /// <summary>
    /// Starts the race: online when this client is in an online game, else offline.
    /// </summary>
    public void DoStart()
    {
        CurrentGameState = ZeepkistClient.ZeepkistNetwork.NetworkClient != null && ZeepkistClient.ZeepkistNetwork.IsConnectedToGame ? GameState.ONLINE : GameState.OFFLINE;
        respawntimer.start();
    }

    /// <summary>
    /// The level that a race goes by (its name and author in the header, its best time and its
    /// ghost): the shared race level when it is under test or came from an online lobby, else the
    /// adventure's selected level or the selected map (the shared level itself in freeplay).
    /// </summary>
    public LevelScriptableObject GetRacedLevel(LevelScriptableObject globalLevel)
    {
        if (globalLevel.IsTestLevel || globalLevel.connected.Value)
        {
            return globalLevel;
        }
        return isAdventure ? adventureSelectedLevel : currentlySelectedMap;
    }

    public void LoadSelectedLevel()
    {
        SceneManager.LoadScene(isAdventure && adventureSelectedLevel == null ? adventureScene : raceScene);
    }

    /// <summary>
    /// Selects the level and tells the other players to switch to it.
    /// </summary>
    public void SetLevelAndSendItToEveryone(LevelScriptableObject level)
    {
        currentlySelectedMap = level;
        NetworkingManager.RaiseEvent((byte)NetworkEvent.SwitchMap, level.UID, true);
        ZeepkistClient.ZeepkistNetwork.SendLevel(level);
    }

    /// <summary>
    /// Brings the local player back after dying or finishing, ready to race again.
    /// </summary>
    public void Relive()
    {
        controlCar.dead = false;
        controlCar.damageDuge.isdead = false;
        reset.ready = false;
        reset.killedByKillBlock = false;
        reset.finished = false;
        reset.actuallyFinished = false;
        ResetAll();
    }

    public DisplayResults GetResultsStruct()
    {
        return resultsStruct;
    }

    public bool Is3D()
    {
        return D3Canvas.gameObject.activeInHierarchy;
    }

    public bool IsFlyingCameraActive()
    {
        return AllFlyingCameras.Exists(flyingCamera => flyingCamera.gameObject.activeInHierarchy);
    }

    public void ToggleFlyingCamera(bool isOn)
    {
        foreach (FlyingCameraScript flyingCamera in AllFlyingCameras)
        {
            flyingCamera.gameObject.SetActive(isOn);
        }
    }

    public bool GetIsFadingOutFromStart()
    {
        return fadingOutFromStart;
    }

    public void ToggleStartFadeOut(bool isOn)
    {
        fadingOutFromStart = isOn;
    }

    public void OnLog(string message)
    {
        Debug.Log(message);
    }
}

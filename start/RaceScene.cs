// The host's part for the race scene (GameScene): the GameMaster with the level root, the level loader and its block
// list (the start with its traffic light, checkpoint, finish and kill blocks as the prefab objects that the loader
// instantiates), SetupGame, the game modes, the player's soapbox with its own PlayerManager and parts, and the
// interface: the player's screen, the HUD, the pause handler and menu and the results. The shared level asset
// (GlobalLevel) is what the race reads; at boot it is the PlayerManager's selected map.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Builds the race scene's object graph in code. Boot points the PlayerManager at this scene
    /// and the shared level. Create then builds the GameMaster tree, the block prefabs, the
    /// soapbox, the interface and the later parts, while their roots stay switched off. It switches
    /// the roots on only at the end, so every component already holds its references when Unity
    /// wakes it.
    /// </summary>
    public static class RaceScene
    {
        /// <summary>
        /// Boot stores this value in playerManager.raceScene, so it must match the scene's real
        /// name.
        /// </summary>
        public const string Name = "GameScene";

        // The block ids of the level lines' eighth field.
        public const int StartBlock = 1, CheckpointBlock = 2, FinishBlock = 3, KillBlock = 4, RoadBlock = 5, CubeBlock = 6, LogicGateBlock = 9;

        // The level asset that the race scenes, the editor's test and the PlayerManager share; freeplay races the
        // level file of its name in the Levels folder.
        public static LevelScriptableObject GlobalLevel => Assets.Asset<LevelScriptableObject>("GlobalLevel", level =>
        {
            // The initializer gives the shared asset its freeplay name, a fixed UID, a fresh
            // connected flag and a player count of one.
            level.Name = "Freeplay";
            level.UID = "GLOBAL1";
            level.connected = new BoolReference();
            level.playerCount = new FloatReference { ConstantValue = 1f };
        });

        // The boot scene's part: the PlayerManager knows the race scene and the selected map.
        public static void Boot(PlayerManager playerManager)
        {
            // Both fields come from this class, so the selected map is the same GlobalLevel object
            // that Create later hands to the loader, the reset, the menus and SetupGame.
            playerManager.raceScene = Name;
            playerManager.currentlySelectedMap = GlobalLevel;
        }

        public static void Create()
        {
            LevelScriptableObject level = GlobalLevel;
            // The discard evaluates GarageParts.Wardrobe's getter here, before anything else is
            // built; the returned value is not kept.
            _ = GarageParts.Wardrobe;

            var master = new GameObject("GameMaster");
            // The master goes inactive before any component is added, so the GameMaster and every
            // child under it stay asleep until the last line of Create.
            master.SetActive(false);
            var gameMaster = master.AddComponent<GameMaster>();
            master.AddComponent<SpectatorNetworkIdentity>();
            // The level root is stored in the field named levelScriptableObject, and the next line
            // copies the shared level's UID ("GLOBAL1" for freeplay) onto it.
            gameMaster.levelScriptableObject = Add<LEV_LevelRoot>("Level", master.transform);
            gameMaster.levelScriptableObject.UID = level.UID;
            gameMaster.lodManager = Add<LODManager>("LODManager", master.transform);
            gameMaster.fadeOut = new GameObject("FadeOut");
            gameMaster.fadeOut.transform.SetParent(master.transform, false);
            // This uses the same name, id and category as the soapbox's ResetAction in Soapbox.
            gameMaster.keybinder.resetAction = Assets.Action("Reset", RewiredConsts.Action.Gameplay_Reset, RewiredConsts.Category.Gameplay);
            var raceMode = Add<GameMode_DefaultRace>("RaceMode", master.transform);
            raceMode.currentWinComparer = GameModeBase.WinComparerEnum.DefaultRace;
            gameMaster.raceMode = raceMode;
            gameMaster.testMode = Add<GameMode_TestMode>("TestMode", master.transform);
            gameMaster.adventureMode = Add<GameMode_Solo_Avontuur_Regular>("AdventureMode", master.transform);
            // SetupGame keeps this reference too, through setup.skybox further down.
            var skybox = Add<SkyboxManager>("Skybox", master.transform);
            SkyboxParts.Manager(skybox);
            // The photo mode handler also becomes the soapbox manager's statesScript inside
            // Soapbox.
            var photoMode = Add<PhotoModeHandler>("PhotoMode", master.transform);
            Add<CamStates>("CamStates", master.transform);
            Add<BlockReferenceManager>("BlockReferenceManager", master.transform);

            var loader = Add<GeneralLevelLoader>("LevelLoader", master.transform);
            loader.GlobalLevel = level;
            // The block list is built under the master, so its prefab objects share the master's
            // inactive state until the end of Create.
            loader.globalBlockList = Blocks(master.transform);

            var ui = new GameObject("[---INTERFACE---]");
            ui.SetActive(false);
            var canvas = Add<Canvas>("Canvas", ui.transform).transform;
            Add<LoadingScreenPanel>("LoadingScreenPanel", canvas);
            // PreRaceScreen creates the header texts and hands the same objects to GLOBAL's level,
            // author and game mode fields.
            PreRaceScreen(canvas, Add<GLOBAL>("GLOBAL", ui.transform));

            PlayerManager player = Soapbox(level, gameMaster, loader, photoMode);
            PlayerScreenPointer screen = Screen(canvas);
            // The player holds exactly one screen, and the same object is handed to the HUD and to
            // PlayerScreensUI below.
            player.playerScreens = new List<PlayerScreenPointer> { screen };
            // Hud receives the screen so that its Sterling component can point at the screen's
            // object.
            Hud(canvas, screen);

            var pauseHandler = Add<PauseHandler>("PauseHandler", ui.transform);
            pauseHandler.PlayerManager = player;
            pauseHandler.PlayerUUID = player.PlayerUUID;
            pauseHandler.PlayerInputs = new List<InputPlayerScriptableObject> { Assets.Player };
            // The pause group is built from the Escape action, and Escape is also kept on its own
            // as EscapeAction.
            pauseHandler.PauseAction = Assets.Group("Pause", Assets.Escape);
            pauseHandler.EscapeAction = Assets.Escape;

            var screens = Panel("PlayerScreens", canvas).gameObject.AddComponent<PlayerScreensUI>();
            // The screen was first built directly under the canvas; here it moves under the
            // PlayerScreens panel, keeping its local layout because of false.
            screen.transform.SetParent(screens.transform, false);
            screens.PlayerScreens = new List<PlayerScreenPointer> { screen };
            screens.PlayerManager = player;
            screens.PauseHandler = pauseHandler;
            // This closes a two-way link: the screens UI knows the pause handler, and the pause
            // handler knows the screens UI.
            pauseHandler.IngameUI = screens;

            var loading = Panel("LevelLoading", canvas, false).gameObject.AddComponent<LevelLoadingUI>();
            loading.LoadingMessage = Text("LoadingMessage", loading.transform, "Loading");
            loading.LoadingPercent = Text("LoadingPercent", loading.transform);
            loading.PlayerManager = player;
            // The cursor manager lives on the interface root, not under a panel, and is shared
            // through the loading UI.
            loading.CursorManager = Add<CursorManager>("CursorManager", ui.transform);
            loading.CursorManager.PlayerManager = player;
            var online = Panel("OnlineGameplay", canvas, false).gameObject.AddComponent<OnlineGameplayUI>();
            online.GlobalLevel = level;
            online.PlayerScreensUI = screens;

            pauseHandler.PauseMenuUI = PauseMenu(canvas, gameMaster, pauseHandler, player, level);
            gameMaster.resultsUI = Results(canvas, gameMaster, pauseHandler);
            // NextLevelParts parents its objects under the results panel, so it must follow the
            // line that creates resultsUI.
            NextLevelParts.Create(gameMaster.resultsUI.transform);
            OnlineRaceParts.Create(canvas, gameMaster, pauseHandler, player, online);
            // ReplayParts moves the pause menu's SpectatorCamera into the photo mode screen,
            // switches it on and registers it as the pause handler's PhotoModeCamera.
            ReplayParts.Create(gameMaster, player, pauseHandler, (PauseMenuUI)pauseHandler.PauseMenuUI, canvas, level, online.ChatUI);
            RaceBlocks.Create(loader.globalBlockList, player, (PauseMenuUI)pauseHandler.PauseMenuUI);

            // SetupGame is added last under the master, after every object it references already
            // exists.
            var setup = Add<SetupGame>("SetupGame", master.transform);
            setup.skybox = skybox;
            setup.GlobalLevel = level;
            setup.LevelLoadingUI = loading;
            setup.PlayerScreensUI = screens;
            setup.OnlineGameplayUI = online;
            setup.PlayerInputs = new[] { Assets.Player };
            setup.manager = player;
            setup.gameMaster = gameMaster;

            // The order of activation is interface, then soapbox, then master. The GameMaster
            // tree, with SetupGame, wakes last, after the UI and the player have woken.
            ui.SetActive(true);
            player.gameObject.SetActive(true);
            master.SetActive(true);
        }

        // The pre-race screen: the course name and creator (GLOBAL's result header) between its top and bottom bands, with
        // the foreground camera that shows them.
        static void PreRaceScreen(Transform canvas, GLOBAL global)
        {
            // Top, Center and Bottom are panels under the header; the texts go into Center and
            // Bottom.
            var screen = Panel("Header", canvas).gameObject.AddComponent<AnimatePreRaceScreen>();
            screen.top = Panel("Top", screen.transform);
            screen.center = Panel("Center", screen.transform);
            screen.bottom = Panel("Bottom", screen.transform);
            // Each chained assignment gives one TextMeshProUGUI to both the animator and GLOBAL,
            // so text that GLOBAL writes appears in the animated header.
            screen.courseName = global.theLevelNameText = (TextMeshProUGUI)Text("LevelName", screen.center);
            screen.creator = global.theAuthorNameText = (TextMeshProUGUI)Text("Author", screen.center);
            screen.bottomBanner = global.theGameModeText = (TextMeshProUGUI)Text("GameMode", screen.bottom);
            screen.localizer_by = "by";
            screen.foregroundCamera = Add<Camera>("ForegroundCamera", screen.transform);
            // The keys have zero tangents, so the curve eases from 1 at time 0 to 0 at time 0.5.
            // Halfway through, at 0.25, it reads 0.5, and its end matches animateTime below.
            screen.curve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f));
            screen.animateTime = 0.5f;
        }

        // The block list and its blocks: switched-off prefab objects that the loader clones into the level.
        static BlockList Blocks(Transform parent)
        {
            // The inactive container keeps the prefab blocks asleep and out of the running level;
            // only clones made from them are used.
            var prefabs = new GameObject("BlockPrefabs");
            prefabs.SetActive(false);
            prefabs.transform.SetParent(parent, false);
            var list = Add<BlockList>("BlockList", parent);
            list.isBeta = list.gameObject;
            // A block's list index matches its sortOrder. It also matches its id for indices 0 to
            // 6, but the logic gate is at index 7 with id 9. The indexing below (blocks[1] to
            // blocks[4]) relies on this order.
            list.blocks = new List<BlockProperties>
            {
                Block("Error", 0, prefabs.transform, 0),
                Block("Start", StartBlock, prefabs.transform, 1),
                Block("Checkpoint", CheckpointBlock, prefabs.transform, 2),
                Block("Finish", FinishBlock, prefabs.transform, 3),
                Block("Kill", KillBlock, prefabs.transform, 4),
                Block("Road", RoadBlock, prefabs.transform, 5),
                Block("Cube", CubeBlock, prefabs.transform, 6),
                BlockEditParts.RaceLogicGate(prefabs.transform, LogicGateBlock, 7),
            };
            // The block at index 0, with id 0, serves as the list's error block.
            list.errorBlock = list.blocks[0];

            BlockProperties start = list.blocks[1];
            start.isStart = true;
            // The start block gets a delay of 1 and a duration of 3 for its light-blue phase.
            start.liteBlueDelay = 1f;
            start.liteBlueDuration = 3f;
            var lights = start.gameObject.AddComponent<TrafficLightCountdown>();
            lights.Properties = start;
            // The three lights are panels under the start block, and the countdown component holds
            // them together with the start's properties.
            lights.RedLight = Panel("RedLight", start.transform, false).gameObject;
            lights.OrangeLight = Panel("OrangeLight", start.transform, false).gameObject;
            lights.GreenLight = Panel("GreenLight", start.transform, false).gameObject;
            // Only checkpoint, finish and kill get a trigger collider. Start, road, cube and the
            // logic gate get none here.
            Trigger<BlockTriggerFinishOrCheckpoint>(list.blocks[2]).properties = list.blocks[2];
            list.blocks[2].isCheckpoint = true;
            var finish = Trigger<BlockTriggerFinishOrCheckpoint>(list.blocks[3]);
            finish.properties = list.blocks[3];
            // The finish is marked on both the trigger component and its BlockProperties, while
            // the checkpoint is marked only on its properties.
            finish.isFinish = true;
            list.blocks[3].isFinish = true;
            Trigger<BlockTriggerKillZeepkist>(list.blocks[4]).properties = list.blocks[4];
            return list;
        }

        /// <summary>
        /// Each block object carries three components: BlockProperties with the id, Block with the
        /// sort order, and LevelBlock with an empty IntroStart child transform.
        /// </summary>
        static BlockProperties Block(string name, int id, Transform parent, int sortOrder)
        {
            var block = Add<BlockProperties>(name, parent);
            block.blockID = id;
            block.gameObject.AddComponent<Block>().sortOrder = sortOrder;
            var levelBlock = block.gameObject.AddComponent<LevelBlock>();
            // The child is created at the scene root and then parented with false, so its local
            // position stays at the origin of the block.
            levelBlock.introStart = new GameObject("IntroStart").transform;
            levelBlock.introStart.SetParent(block.transform, false);
            return block;
        }

        /// <summary>
        /// The collider is added before T and is switched to a trigger. The caller gets the new T
        /// back to fill in its fields.
        /// </summary>
        static T Trigger<T>(BlockProperties block) where T : MonoBehaviour
        {
            block.gameObject.AddComponent<MeshCollider>().isTrigger = true;
            return block.gameObject.AddComponent<T>();
        }

        // The player's soapbox: its own PlayerManager with the player's clock and reset, the car's controller with
        // its body, character and wheels.
        static PlayerManager Soapbox(LevelScriptableObject level, GameMaster gameMaster, GeneralLevelLoader loader, PhotoModeHandler photoMode)
        {
            var car = new GameObject("Soapbox");
            car.SetActive(false);
            var manager = car.AddComponent<PlayerManager>();
            manager.GameSettings = Assets.GameSettings;
            manager.controlInput = Assets.Player;
            // This stores the enum member's name as the main menu scene string.
            manager.mainMenuScene = Loader.Scene.Main_Menu.ToString();
            manager.PlayerUUID = "Player1";
            manager.loader = loader;
            manager.currentMaster = gameMaster;
            manager.ownPlayableCar = car;
            manager.statesScript = photoMode;
            manager.character = Add<DamageCharacterScript>("Character", car.transform).gameObject;

            var cc = car.AddComponent<New_ControlCar>();
            manager.controlCar = cc;
            cc.playerNum = 1;
            cc.rb = car.AddComponent<Rigidbody>();
            cc.coll1 = car.AddComponent<CapsuleCollider>();
            cc.damageDuge = manager.character.GetComponent<DamageCharacterScript>();
            cc.SteerAction2 = Assets.Action("Steer", RewiredConsts.Action.Gameplay_Horizontal, RewiredConsts.Category.Gameplay, true);
            cc.BrakeAction2 = Assets.Action("Brake", RewiredConsts.Action.Gameplay_Break, RewiredConsts.Category.Gameplay);
            cc.ArmsUpAction2 = Assets.Action("ArmsUp", RewiredConsts.Action.Gameplay_ArmsUp, RewiredConsts.Category.Gameplay);
            cc.ResetAction = Assets.Action("Reset", RewiredConsts.Action.Gameplay_Reset, RewiredConsts.Category.Gameplay);
            cc.Horn = Assets.Horn;
            cc.steeringMax = 30f;
            cc.brakingTorque = 2f;
            cc.specialUpForce = 20f;

            var damage = car.AddComponent<DamageCarScript>();
            cc.damageCarScript = damage;
            damage.carController = cc;
            damage.characterScript = cc.damageDuge;
            damage.rb = cc.rb;
            // The name order LF, RF, LR, RR decides the roles below. Indices 0 and 1 are front
            // wheels with steering, and the damage script maps indices 0 to 3 to LF, RF, LR and
            // RR.
            string[] wheelNames = { "WheelLF", "WheelRF", "WheelLR", "WheelRR" };
            var wheels = new DamageWheel[4];
            for (int i = 0; i < 4; i++)
            {
                var wheel = Add<New_CustomWheel>(wheelNames[i], car.transform);
                wheel.cc = cc;
                wheel.manager = manager;
                // Front wheels are i 0 and 1, which is the same test that the steering block uses.
                wheel.isFrontWheel = i < 2;
                wheel.wheelRadius = 0.25f;
                cc.wheels.Add(wheel);
                cc.customWheels = cc.wheels;
                wheels[i] = wheel.gameObject.AddComponent<DamageWheel>();
                wheels[i].manager = manager;
                if (i < 2)
                {
                    var steering = wheel.gameObject.AddComponent<New_SteeringModule>();
                    steering.cc = cc;
                    steering.wheel = wheel;
                    // Wheel 0 (LF) gets Left and wheel 1 (RF) gets Right, so there are exactly two
                    // steering modules.
                    steering.spectrum = i == 0 ? New_SteeringModule.PoliticalSpectrum.Left : New_SteeringModule.PoliticalSpectrum.Right;
                    cc.steeringModules.Add(steering);
                }
            }
            damage.LF = wheels[0];
            damage.RF = wheels[1];
            damage.LR = wheels[2];
            damage.RR = wheels[3];

            // One TimeTicker is both the manager's respawn timer and the ReadyToReset's ticker.
            var ticker = car.AddComponent<TimeTicker>();
            manager.respawntimer = ticker;
            var reset = car.AddComponent<ReadyToReset>();
            reset.GlobalLevel = level;
            reset.master = gameMaster;
            reset.ticker = ticker;
            reset.damage = damage;
            manager.reset = reset;
            // The quick reset handler reaches the reset through its ready field, and the manager
            // through its manager field.
            var quickReset = car.AddComponent<QuickResetHandler>();
            quickReset.manager = manager;
            quickReset.ready = reset;
            // The drag rotator works on the same Rigidbody as the controller and the damage
            // script.
            car.AddComponent<RotateDragOnBrake>().rb = cc.rb;
            GarageParts.SoapboxModel("Model", car.transform, manager);
            return manager;
        }

        // The player's screen: the race time, the checkpoints and the result lines.
        static PlayerScreenPointer Screen(Transform canvas)
        {
            // The screen's Image becomes its ScreenPointer, and all seven texts are children of
            // the screen.
            var screen = UI<PlayerScreenPointer>("PlayerScreen", canvas);
            screen.ScreenPointer = screen.gameObject.AddComponent<Image>();
            // The time text starts out showing 0:00.000 before the race writes to it.
            screen.elapsedTime = (TextMeshProUGUI)Text("Time", screen.transform, "0:00.000");
            screen.checkpoints = (TextMeshProUGUI)Text("Checkpoints", screen.transform);
            screen.timeoutText = (TextMeshProUGUI)Text("Timeout", screen.transform);
            screen.timeoutTimer = (TextMeshProUGUI)Text("TimeoutTimer", screen.transform);
            screen.resultTime = (TextMeshProUGUI)Text("ResultTime", screen.transform);
            screen.resultCheckpoints = (TextMeshProUGUI)Text("ResultCheckpoints", screen.transform);
            screen.resultPosition = (TextMeshProUGUI)Text("ResultPosition", screen.transform);
            return screen;
        }

        // The HUD: the countdown display, the race messages and the kill, timeout and race-time lines.
        static void Hud(Transform canvas, PlayerScreenPointer screen)
        {
            // The countdown animator sits on its own child, while AnimatedCountdown, Sterling,
            // DebugTextManager and the kill indicator share the HUD object.
            var hud = UI<HUD>("HUD", canvas);
            hud.countdownFinish.animator = UI<Animator>("Countdown", hud.transform);
            hud.gameObject.AddComponent<AnimatedCountdown>();
            var sterling = hud.gameObject.AddComponent<Sterling>();
            sterling.raceUI = hud.gameObject;
            // Sterling gets both the HUD object and the player screen's object, which is why
            // Create passes the screen in.
            sterling.screenPointerObject = screen.gameObject;
            sterling.lightbar = Panel("Lightbar", hud.transform, false).gameObject;
            sterling.messageText = Text("Message", hud.transform);
            sterling.messageBackground = UI<Image>("MessageBackground", hud.transform);
            sterling.secondLineText = Text("SecondLine", hud.transform);
            sterling.positionText = Text("Position", hud.transform);
            hud.gameObject.AddComponent<DebugTextManager>();
            var kill = hud.gameObject.AddComponent<ActivateKillIndicator>();
            kill.messageText = Text("KillMessage", hud.transform);
            kill.pressToKillText = Text("PressToKill", hud.transform);
            kill.timeOutText = Text("TimeOut", hud.transform);
            kill.otherTimeOutText = Text("OtherTimeOut", hud.transform);
            kill.raceTimeText = Text("RaceTime", hud.transform);
        }

        /// <summary>
        /// The pause menu is built as a panel under the canvas, with each button wrapped in its own
        /// holder panel.
        /// </summary>
        static PauseMenuUI PauseMenu(Transform canvas, GameMaster gameMaster, PauseHandler pauseHandler, PlayerManager player, LevelScriptableObject level)
        {
            var menu = Panel("PauseMenu", canvas, false).gameObject.AddComponent<PauseMenuUI>();
            menu.GameMaster = gameMaster;
            // The spectator camera is created inactive under the GameMaster. ReplayParts later
            // moves it into the photo mode screen and switches it on.
            var spectator = new GameObject("SpectatorCamera");
            spectator.SetActive(false);
            spectator.transform.SetParent(gameMaster.transform, false);
            menu.SpectatorCamera = spectator.AddComponent<EnableFlyingCamera2>();
            menu.GlobalLevel = level;
            menu.PauseHandler = pauseHandler;
            menu.PlayerManager = player;
            // The menu clicks its Continue button's own event when it opens; the pointer's click continues.
            menu.ContinueButton = Holder("Continue", menu.transform, "CONTINUE", null, out menu.ContinueHolder);
            // The Continue button is given a null action, so OnContinue is attached here as its
            // only click listener.
            menu.ContinueButton.GetComponent<Button>().onClick.AddListener(menu.OnContinue);
            menu.ContinueText = menu.ContinueButton.buttonText;
            menu.ResetButton = Holder("Reset", menu.transform, "RESET", menu.OnReset, out menu.ResetHolder);
            menu.PhotoModeButton = Holder("PhotoMode", menu.transform, "PHOTO MODE", menu.OnPhotoMode, out menu.PhotoModeHolder);
            menu.PhotomodeText = menu.PhotoModeButton.buttonText;
            // Host Controls and Mute get no listener from this method.
            menu.HostControlButton = Holder("HostControls", menu.transform, "HOST CONTROLS", null, out menu.HostControlHolder);
            menu.MuteButton = Holder("Mute", menu.transform, "MUTE", null, out menu.MuteHolder);
            menu.QuitButton = Holder("Quit", menu.transform, "MAIN MENU", menu.OnQuit, out menu.QuitHolder);
            // Unpause is added after OnQuit, so a click on Main Menu runs OnQuit first and then
            // Unpause.
            menu.QuitButton.onClick.AddListener(pauseHandler.Unpause);
            menu.QuitText = menu.QuitButton.buttonText;
            return menu;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the text is not a TextMeshProUGUI. Every caller
        /// passes a button's text or the results' continue text.
        /// </summary>
        static BlinkTextVertex Blinker(TMP_Text text)
        {
            var blinker = text.gameObject.AddComponent<BlinkTextVertex>();
            blinker.text = (TextMeshProUGUI)text;
            return blinker;
        }

        /// <summary>
        /// For example, the name "Reset" yields a "ResetHolder" panel containing a "Reset" button
        /// labelled RESET. The button is returned, and the holder comes back through out.
        /// </summary>
        static GenericButton Holder(string name, Transform parent, string label, UnityEngine.Events.UnityAction action, out GameObject holder)
        {
            holder = Panel(name + "Holder", parent).gameObject;
            return Button(name, holder.transform, label, action);
        }

        // The results screen with its leaderboard; opening it fills the leaderboard and the split times and shows
        // the press-to-continue line.
        static RaceResultsUI Results(Transform canvas, GameMaster gameMaster, PauseHandler pauseHandler)
        {
            // The menu input is created for the results object itself and drives the Retry,
            // Continue, Yes and No buttons set up below.
            var results = Panel("Results", canvas, false).gameObject.AddComponent<RaceResultsUI>();
            results.Input = Assets.MenuInput(results.gameObject);
            results.GameMaster = gameMaster;
            results.PauseHandler = pauseHandler;
            results.resultContentRect = Panel("Content", results.transform);
            results.RetryButton = Button("Retry", results.transform, "RETRY", results.OnRetry);
            results.ContinueButton = Button("Continue", results.transform, "CONTINUE", results.OnContinue);
            // Yes and No sit together in their own panel, and each of the four buttons' texts gets
            // a blinker.
            results.YesNoPanel = Panel("YesNo", results.transform).gameObject;
            results.YesButton = Button("Yes", results.YesNoPanel.transform, "YES", results.OnYes);
            results.NoButton = Button("No", results.YesNoPanel.transform, "NO", results.OnNo);
            results.ContinueText = results.ContinueButton.buttonText;
            results.YesBlinker = Blinker(results.YesButton.buttonText);
            results.NoBlinker = Blinker(results.NoButton.buttonText);
            results.ContinueBlinker = Blinker(results.ContinueButton.buttonText);
            results.RetryBlinker = Blinker(results.RetryButton.buttonText);

            // The leaderboard animator lives on the Content panel, with top, center and bottom
            // panels holding the winner, the four name and time rows, and the footer.
            var board = results.resultContentRect.gameObject.AddComponent<AnimateRaceResultsScreen>();
            board.top = Panel("Top", board.transform);
            board.center = Panel("Center", board.transform);
            board.bottom = Panel("Bottom", board.transform);
            board.winnerText = (TextMeshProUGUI)Text("WinnerTime", board.top);
            board.winnerName = (TextMeshProUGUI)Text("Winner", board.top);
            board.leaderBoardTitle = (TextMeshProUGUI)Text("Title", board.center);
            board.leaderBoard1 = (TextMeshProUGUI)Text("Name1", board.center);
            board.leaderBoardPoints1 = (TextMeshProUGUI)Text("Time1", board.center);
            board.leaderBoard2 = (TextMeshProUGUI)Text("Name2", board.center);
            board.leaderBoardPoints2 = (TextMeshProUGUI)Text("Time2", board.center);
            board.leaderBoard3 = (TextMeshProUGUI)Text("Name3", board.center);
            board.leaderBoardPoints3 = (TextMeshProUGUI)Text("Time3", board.center);
            board.leaderBoard4 = (TextMeshProUGUI)Text("Name4", board.center);
            board.leaderBoardPoints4 = (TextMeshProUGUI)Text("Time4", board.center);
            board.debugGUI = (TextMeshProUGUI)Text("Debug", board.bottom);
            // The debug text is created switched off.
            board.debugGUI.gameObject.SetActive(false);
            board.bottomBanner = (TextMeshProUGUI)Text("Best", board.bottom);
            board.continueTimer = (TextMeshProUGUI)Text("PressToContinue", board.bottom, "Press continue");
            board.blinker = Blinker(board.continueTimer);
            // This curve runs from 1 at time 0 to 0 at time 1, while animateTime is 0.5. The
            // pre-race screen's curve instead ends at 0.5.
            board.curve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0f));
            board.animateTime = 0.5f;
            // A fresh event replaces any existing one. Its three listeners run in the order they
            // were added: the two leaderboard animations, then the continue timer.
            results.OnOpened = new UnityEngine.Events.UnityEvent();
            results.OnOpened.AddListener(board.AnimateLeaderboard);
            results.OnOpened.AddListener(board.AnimateLeaderboard2);
            results.OnOpened.AddListener(board.ActivateContinueTimer);
            // Closing the results only stops the continue timer that opening started.
            results.OnClosed = new UnityEngine.Events.UnityEvent();
            results.OnClosed.AddListener(board.KillContinueTimer);
            return results;
        }
    }
}

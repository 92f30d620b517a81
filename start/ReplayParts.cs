// The race scene's replay and camera parts: the soapbox's race camera, the ReplayManager, the GhostInMachineManager with the ghost soapbox that it
// instantiates (its model, fader and wheels), the photo mode key, and the photo mode's flying camera: the spectator
// camera screen that holds the flying camera rig (its camera and photo camera, the spectate actions) and the
// photo mode toggle, with the objects that the camera reads (the menu's text entries, the name filter, the chat) and
// the screenshot maker that leaving photo mode saves a picture with (<data>/Screenshots).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class ReplayParts
    {
        public static void Create(GameMaster gameMaster, PlayerManager player, PauseHandler pauseHandler, PauseMenuUI pauseMenu, Transform canvas, LevelScriptableObject level, OnlineChatUI chat)
        {
            Transform master = gameMaster.transform;
            Add<ReplayManager>("ReplayManager", master);
            var ghosts = Add<GhostInMachineManager>("GhostInMachine", master);
            ghosts.manager = player;
            ghosts.GlobalLevel = level;
            ghosts.ghostPrefab = Ghost(master, player);
            gameMaster.keybinder.getPhotoMode = "O";

            // The soapbox's race camera, behind and above it, looking at it.
            var camera = Add<Camera>("RaceCamera", player.transform);
            camera.transform.localPosition = new Vector3(0f, 2f, -5f);
            var look = camera.gameObject.AddComponent<Lookat>();
            look.target = player.transform;
            look.theCamera = camera;
            look.cc = player.controlCar;
            look.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(30f, 1f));
            look.minFOV = 70f;
            look.maxFOV = 100f;

            Add<MenuManager>("MenuManager", master);
            var filter = Add<Steam_TheAchiever>("Steam_TheAchiever", master);
            filter.manager = player;
            gameMaster.TwitterBird = Add<LEV_ScreenshotMaker>("TwitterBird", master);
            gameMaster.TwitterBird.path = Application.persistentDataPath + "/Screenshots";

            // The spectator camera screen: opening it is entering photo mode; the flying camera and the toggle live in it.
            var screen = Panel("PhotoModeUI", canvas, false).gameObject.AddComponent<SpectatorCameraUI>();
            screen.GlobalLevel = level;
            screen.OnlineChatUI = chat;
            screen.PlayerManager = player;
            screen.Mode = (TextMeshProUGUI)Text("Mode", screen.transform);
            screen.Target = (TextMeshProUGUI)Text("Target", screen.transform);
            screen.FOV = (TextMeshProUGUI)Text("FOV", screen.transform);
            screen.ghost = UI<Image>("GhostIcon", screen.transform);
            screen.CameraUI = Panel("CameraUI", screen.transform).gameObject;
            screen.LeaderboardObject = Panel("Leaderboard", screen.transform).gameObject;
            screen.ToggleLeaderboardAction = Assets.Action("Leaderboard", RewiredConsts.Action.Online_Leaderboard, RewiredConsts.Category.Online);
            screen.Tooltips = Panel("Tooltips", screen.transform).gameObject;
            var tooltips = screen.Tooltips.AddComponent<LOC_SetCameraToolTips>();
            tooltips.tooltips = (TextMeshProUGUI)Text("Keyboard", screen.Tooltips.transform);
            tooltips.tooltipsController = (TextMeshProUGUI)Text("Controller", screen.Tooltips.transform);
            // The small tooltips' key names: no action of this version binds them, so they have no key.
            screen.SmallTooltips = (TextMeshProUGUI)Text("SmallTooltips", screen.Tooltips.transform);
            foreach (string name in new[] { "CameraRight", "CameraLeft", "CycleSenses", "FOVUp", "FOVDown", "SlowDown", "SlowDownSwapped" })
                screen.filterManager.myMap[name] = (int)KeyCode.None;

            FlyingCameraScript flying = FlyingCamera(screen.transform, gameMaster, player, pauseHandler, chat, filter);
            screen.FlyingCamera = flying;
            player.AllFlyingCameras.Add(flying);
            tooltips.UpDownAction = flying.MoveUpDownAction;
            tooltips.LeftRightAction = flying.MoveHorizontalAction;
            tooltips.ForwardBackwardsAction = flying.MoveVerticalAction;
            tooltips.RollAction = flying.MoveRollAction;
            tooltips.ResetRollAction = flying.ResetRollAction;
            tooltips.TooltipAction = flying.ChangeCameraAction;
            tooltips.ZoomAction = flying.ZoomAction;
            tooltips.FasterAction = flying.FastMovementAction;
            tooltips.SlowerAction = flying.SlowMovementAction;
            tooltips.Time1Action = flying.Time1Action;
            tooltips.TimeSlowAction = flying.Time2Action;
            tooltips.Time0Action = flying.Time3Action;

            // The pause menu's photo mode button toggles photo mode through the spectator camera, which takes the
            // picture when the player leaves it (its mouse click).
            EnableFlyingCamera2 toggle = pauseMenu.SpectatorCamera;
            toggle.transform.SetParent(screen.transform, false);
            toggle.gameObject.SetActive(true);
            toggle.master = gameMaster;
            toggle.SpectatorCameraUI = screen;
            toggle.FlyingCamera = flying;
            pauseHandler.PhotoModeCamera = toggle;
            // Without a ghost the flying camera's target is the soapbox itself, which measures its speed as a ghost's
            // camera mount does.
            player.gameObject.AddComponent<DebugForGhost>();
        }

        // The flying camera: its own camera and the photo (nikon) camera under it, the helper that follows the
        // ghost, and the spectate actions it moves with.
        static FlyingCameraScript FlyingCamera(Transform parent, GameMaster gameMaster, PlayerManager player, PauseHandler pauseHandler, OnlineChatUI chat, Steam_TheAchiever filter)
        {
            var flying = new GameObject("FlyingCamera").AddComponent<FlyingCameraScript>();
            flying.transform.SetParent(parent, false);
            flying.theCamera = Add<Camera>("Camera", flying.transform);
            flying.theCamera.gameObject.AddComponent<CameraCullSphere>().theCamera = flying.theCamera;
            flying.nikon = Add<Camera>("Nikon", flying.transform);
            // The photo camera is off: nothing records with it here (leaving photo mode turns it off), so the flying
            // camera's own camera is the view that moves and whose FOV the overlay shows.
            flying.nikon.enabled = false;
            flying.nikon.gameObject.AddComponent<CopyRect>().otherCamera = flying.theCamera;
            var copy = flying.gameObject.AddComponent<CopyFlyingCameraOnSecondDisplay>();
            copy.mainCameraGame = flying.theCamera;
            copy.allowCreatingCamera = true;
            flying.helper = new GameObject("FlyingCameraHelper");
            flying.helper.transform.SetParent(gameMaster.transform, false);
            flying.GameMaster = gameMaster;
            flying.PlayerManager = player;
            flying.PauseHandler = pauseHandler;
            flying.OnlineChatUI = chat;
            flying.filter = filter;
            flying.focusGroup = Assets.Group("PhotoModeFocus");
            flying.moveSpeed = 20f;
            flying.minFOV = 20f;
            flying.maxFOV = 120f;
            flying.theCamera.fieldOfView = 70f;
            flying.MoveVerticalAction = Spectate("FlyVertical", RewiredConsts.Action.Spectate_FlyVertical, true);
            flying.MoveHorizontalAction = Spectate("FlyHorizontal", RewiredConsts.Action.Spectate_FlyHorizontal, true);
            flying.MoveUpDownAction = Spectate("FlyUpDown", RewiredConsts.Action.Spectate_FlyUpDown, true);
            flying.MoveRollAction = Spectate("Roll", RewiredConsts.Action.Spectate_Roll, true);
            flying.LookVerticalAction = Spectate("LookVertical", RewiredConsts.Action.Spectate_LookVertical, true);
            flying.LookHorizontalAction = Spectate("LookHorizontal", RewiredConsts.Action.Spectate_LookHorizontal, true);
            flying.FastMovementAction = Spectate("FlyFast", RewiredConsts.Action.Spectate_FlyFast);
            flying.SlowMovementAction = Spectate("FlySlow", RewiredConsts.Action.Spectate_FlySlow);
            flying.ZoomAction = Spectate("Zoom", RewiredConsts.Action.Spectate_Zoom);
            flying.ResetRollAction = Spectate("ResetRoll", RewiredConsts.Action.Spectate_ResetRoll);
            flying.ChangeCameraAction = Spectate("ChangeCamera", RewiredConsts.Action.Spectate_ChangeCamera);
            flying.Time1Action = Spectate("Time1", RewiredConsts.Action.Spectate_Time1);
            flying.Time2Action = Spectate("Time2", RewiredConsts.Action.Spectate_Time2);
            flying.Time3Action = Spectate("Time3", RewiredConsts.Action.Spectate_Time3);
            return flying;
        }

        // A spectate action of the local player's list (the list its input events reach), with its display bindings
        // list (empty, as the asset serializes it).
        static InputActionScriptableObject Spectate(string name, int id, bool negative = false)
        {
            InputActionScriptableObject action = Assets.Action(name, id, RewiredConsts.Category.Spectate, negative);
            action.elementMaps ??= new List<Rewired.ActionElementMap>();
            if (!Assets.Player.InputActions.Contains(action)) Assets.Player.InputActions.Add(action);
            return action;
        }

        // The ghost soapbox that the level's best run is shown with: a switched-off prefab object with its model (a
        // blank torso placeholder), its camera mount, the fader that fades it near the player and four wheels turned by
        // its speed.
        static NetworkedZeepkistGhost Ghost(Transform parent, PlayerManager player)
        {
            var prefab = new GameObject("GhostPrefab");
            prefab.SetActive(false);
            prefab.transform.SetParent(parent, false);
            var ghost = prefab.AddComponent<NetworkedZeepkistGhost>();
            ghost.ghostModel = Add<SetupModelCar>("Model", prefab.transform);
            ghost.ghostModel.manager = player;
            Add<MeshRenderer>("torso", ghost.ghostModel.transform).sharedMaterial = Resources.Load<Material>("Ghost");
            // The swaybar camera mount that the flying camera's target and chase modes look from, measuring its speed.
            ghost.swaybarCameraPosition = Add<DebugForGhost>("SwaybarCamera", prefab.transform).transform;
            var fader = prefab.AddComponent<FadeGhostModel>();
            fader.manager = player;
            fader.ghost = ghost;
            fader.fadeThisMaterial = Resources.Load<Material>("GhostFade");
            ghost.ghostFader = fader;
            string[] wheelNames = { "WheelLF", "WheelRF", "WheelLR", "WheelRR" };
            var wheels = new List<Transform>();
            for (int i = 0; i < 4; i++)
            {
                var wheel = Add<Ghost_AnimateWheel>(wheelNames[i], ghost.ghostModel.transform);
                wheel.daGhost = ghost;
                wheel.wheelAxis = wheel.transform;
                wheel.wheel = new GameObject("Wheel").transform;
                wheel.wheel.SetParent(wheel.transform, false);
                wheel.wheelRadius = 0.25f;
                wheel.raycastLength = 0.5f;
                wheel.isBrakeWheel = i >= 2;
                wheels.Add(wheel.wheel);
            }
            ghost.frontLeftWheelModel = wheels[0];
            ghost.frontRightWheelModel = wheels[1];
            ghost.rearLeftWheelModel = wheels[2];
            ghost.rearRightWheelModel = wheels[3];
            return ghost;
        }
    }
}

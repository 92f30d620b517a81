// The host's part for the main menu scene (Main_Menu): MainMenuUI on the menu's camera rig with its six positions
// (their camera curves, names and screens), the labels of the positions, the screens with their buttons, and the
// scene's EventSystem, UIManager and OpenUIOnStart. The PlayerManager comes from the boot scene and lives on.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Builds the Main_Menu scene hierarchy while it is inactive, then activates it once every
    /// reference is filled.
    /// </summary>
    public static class MainMenuScene
    {
        /// <summary>
        /// The count of names sets both the number of camera curves and their spacing; six names
        /// put them 60 degrees apart.
        /// </summary>
        public static readonly string[] PositionNames = { "Play", "Level Editor", "News", "Settings", "Extras", "Quit" };

        public static void Create()
        {
            // PlayerManager.Instance must already exist when Create runs.
            PlayerManager playerManager = PlayerManager.Instance;
            var root = new GameObject("Main_Menu");
            root.SetActive(false);
            Add<EventSystem>("EventSystem", root.transform);

            var rig = new GameObject("MainMenu");
            rig.transform.SetParent(root.transform, false);
            var menu = rig.AddComponent<MainMenuUI>();
            menu.GetInput = Assets.MenuInput(rig);
            menu.GameSettings = Assets.GameSettings;
            menu.MenuCamera = Add<Camera>("MenuCamera", rig.transform);
            // The "MainCamera" tag makes this camera the one returned by Camera.main.
            menu.MenuCamera.tag = "MainCamera";
            // Left and down take the horizontal and vertical input assets, while right and up take
            // their own; Escape and Pause share one asset.
            menu.MenuLeft = Assets.MenuHorizontal;
            menu.MenuRight = Assets.MenuRight;
            menu.MenuDown = Assets.MenuVertical;
            menu.MenuUp = Assets.MenuUp;
            menu.MenuAccept = Assets.MenuAccept;
            menu.MenuCancel = Assets.MenuCancel;
            menu.Escape = Assets.Escape;
            menu.Pause = Assets.Escape;
            menu.TransitionTime = 1f;
            // The transition is linear: a curve from (0,0) to (1,1) over a TransitionTime of 1.
            menu.PositionAnimationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            // Index 1 matches "Level Editor" in PositionNames and the LevelEditor screen, second
            // in PositionUIs.
            menu.LevelEditorPosition = 1;
            menu.PositionNames = new List<string>(PositionNames);
            menu.playerManager = playerManager;

            var canvas = Add<Canvas>("Canvas", root.transform).transform;
            var labels = Panel("Positions", canvas);
            menu.NextButtonText = Text("Next", labels);
            menu.CurrentButtonText = Text("Current", labels);
            menu.PreviousButtonText = Text("Previous", labels);
            menu.MenuObject = Panel("Menu", canvas).gameObject;
            menu.ControlsInvertedWarningText = Text("ControlsInvertedWarning", menu.MenuObject.transform, "Controls inverted");

            var positions = new GameObject("Positions").transform;
            positions.SetParent(root.transform, false);
            for (int i = 0; i < PositionNames.Length; i++)
            {
                // With six names, the angles are 0, 60, 120, 180, 240 and 300. PositionCameras is
                // added to and not created here.
                menu.PositionCameras.Add(CameraCurve(positions, i * 360f / PositionNames.Length));
            }
            // The order matches PositionNames. LevelScreens.Create treats entry 0 as the Play
            // screen, so it must stay first.
            menu.PositionUIs = new List<BaseUI>
            {
                Play(canvas, playerManager),
                Screen<LevelEditorUI>("LevelEditor", canvas, playerManager, ui => new[]
                {
                    Button("StartLevelEditor", ui.transform, "Level Editor", ui.StartLevelEditor),
                    Button("StartWorkshopEditor", ui.transform, "Workshop Editor", ui.StartWorkshopEditor),
                }),
                News(canvas, playerManager),
                Screen<SettingsUI>("Settings", canvas, playerManager, SettingsScreens.Settings),
                Screen<ExtrasUI>("Extras", canvas, playerManager, ui => new[] { Button("FAQ", ui.transform, "FAQ", ui.OpenFAQ) }),
                Screen<QuitGameUI>("QuitGame", canvas, playerManager, ui => new[] { Button("Quit", ui.transform, "Quit", ui.QuitGame) }),
            };

            // This must run before LevelScreens.Create, which parents the playlist under
            // multiplayerLobbyMenu.hostOptionsTrigger.
            menu.multiplayerLobbyMenu = OnlineScreens.Create(canvas);
            LevelScreens.Create(menu, playerManager);
            var manager = Add<UIManager>("UIManager", root.transform);
            manager.mainMenu = menu;
            var start = Add<OpenUIOnStart>("OpenUIOnStart", root.transform);
            start.UI = menu;
            start.modPanel = Panel("ModPanel", canvas, false).gameObject;
            start.modText = (TMPro.TextMeshProUGUI)Text("ModText", start.modPanel.transform);

            root.SetActive(true);
        }

        // A position's camera curve: points[0] is the view of the position, points[1] the view from further out.
        static BezierCurve3 CameraCurve(Transform parent, float angle)
        {
            // Worked example for angle 60: point 0 is (0,2,6) rotated 60 degrees about Y, and
            // point 1 is (0,2,12) rotated the same way. Both face 240 degrees, that is back toward
            // the Y axis; the curve is named "Position60".
            var curve = Add<BezierCurve3>("Position" + angle, parent);
            Quaternion facing = Quaternion.Euler(0f, angle + 180f, 0f);
            curve.points = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                curve.points[i] = new GameObject("Point" + i).transform;
                curve.points[i].SetParent(curve.transform, false);
                curve.points[i].SetPositionAndRotation(Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, 2f, i == 0 ? 6f : 12f), facing);
            }
            return curve;
        }

        /// <summary>
        /// Builds a hidden panel, adds T, gives it the PlayerManager and runs the buttons callback
        /// on it. The array that callback returns is not used here.
        /// </summary>
        static T Screen<T>(string name, Transform canvas, PlayerManager playerManager, System.Func<T, GenericButton[]> buttons) where T : BaseUI
        {
            var screen = Panel(name, canvas, false).gameObject.AddComponent<T>();
            screen.playerManager = playerManager;
            buttons(screen);
            return screen;
        }

        static StartGameUI Play(Transform canvas, PlayerManager playerManager)
        {
            return Screen<StartGameUI>("StartGame", canvas, playerManager, ui =>
            {
                ui.PlayerManager = playerManager;
                var background = Panel("Background", ui.transform);
                // Only these four buttons go into buttonsToDisableWhenGoingIntoAthing; the Garage
                // button is made separately under Background.
                ui.buttonsToDisableWhenGoingIntoAthing = new List<GenericButton>
                {
                    Button("Freeplay", ui.transform, "Freeplay", ui.StartFreeplay),
                    Button("Splitscreen", ui.transform, "Splitscreen", ui.StartSplitscreen),
                    Button("Adventure", ui.transform, "Adventure", ui.StartAdventure),
                    Button("Online", ui.transform, "Online", ui.StartOnline),
                };
                Button("Garage", background, "Garage", ui.OpenGarage);
                // The garage parts are built on the canvas as part of building the Play screen.
                GarageParts.Create(ui, canvas, playerManager);
                return ui.buttonsToDisableWhenGoingIntoAthing.ToArray();
            });
        }

        static NewsUI News(Transform canvas, PlayerManager playerManager)
        {
            return Screen<NewsUI>("News", canvas, playerManager, ui =>
            {
                // News also sets its own PlayerManager field, besides the playerManager that
                // Screen assigns.
                ui.PlayerManager = playerManager;
                ui.News = Text("NewsText", ui.transform);
                ui.ToggleImage = UI<Image>("ToggleImage", ui.transform);
                return new[] { Button("ToggleNews", ui.transform, "News", ui.ToggleShow) };
            });
        }
    }
}

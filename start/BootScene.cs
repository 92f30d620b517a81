// The host's part for the first scene ("Loading"): GameLoader's loading screen with the objects that its fields
// reference, and the managers that live through every scene: the input (the Rewired Input Manager's user data store
// and the InputRegister with the local player) and the PlayerManager.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class BootScene
    {
        public const string Name = "Loading";

        public static GameLoader Create()
        {
            // The value is dropped; the read is there only for what the Assets.DevConstants getter
            // does, and it runs before anything else here is built.
            _ = Assets.DevConstants;

            var input = new GameObject("Rewired Input Manager");
            // The object stays inactive until near the end of Create. Its components don't run
            // Awake or OnEnable until then, so saveFolder and Inputs below are set before they
            // wake.
            input.SetActive(false);
            input.AddComponent<DontDestroyOnLoad>();
            // The save folder is the persistent data path with a slash added at its end.
            input.AddComponent<UserDataStore_Zeepkist>().saveFolder = Application.persistentDataPath + "/";
            input.AddComponent<InputRegister>().Inputs = new List<InputPlayerScriptableObject> { Assets.Player };

            var managers = new GameObject("PlayerManager");
            managers.SetActive(false);
            managers.AddComponent<DontDestroyOnLoad>();
            var playerManager = managers.AddComponent<PlayerManager>();
            playerManager.GameSettings = Assets.GameSettings;
            playerManager.controlInput = Assets.Player;
            // An enum's ToString gives the member's name, so Main_Menu yields the string
            // "Main_Menu".
            playerManager.mainMenuScene = Loader.Scene.Main_Menu.ToString();
            // These calls run while the PlayerManager object is still inactive, so whatever they
            // set on it is in place before its Awake. LevelScreens.Boot is the only one that gets
            // no manager.
            SettingsScreens.Boot(playerManager);
            OnlineScreens.Boot(playerManager);
            RaceScene.Boot(playerManager);
            LevelScreens.Boot();
            AdventureScene.Boot(playerManager);

            var root = new GameObject("Boot");
            root.SetActive(false);
            // A linear curve from (0, 0) to (1, 1), shared by the title and the loader: at t = 0.5
            // it gives 0.5.
            var curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

            var mainCamera = Add<Camera>("Main Camera", root.transform).gameObject;
            // The MainCamera tag makes Camera.main find this camera.
            mainCamera.tag = "MainCamera";
            var canvas = Add<Canvas>("Canvas", root.transform).transform;

            // The loading screen's title panel waits, switched off, until the load is done.
            var title = new GameObject("Title");
            title.transform.SetParent(root.transform, false);
            title.SetActive(false);
            // The object that PressAnyKey returns is handed to the loader as StartGame below.
            var startGame = TitleScene.PressAnyKey(title.transform, title.transform, mainCamera, curve);

            Add<SplashScreenManager>("SplashScreenManager", root.transform);

            var loader = Add<GameLoader>("GameLoader", root.transform);
            loader.Status = Add<TextMeshProUGUI>("Status", canvas);
            loader.ProgressSlider = Add<Slider>("ProgressSlider", canvas);
            loader.FakeDelay = 500;
            loader.StartGame = startGame;
            loader.LoadingPanel = Add<Image>("LoadingPanel", canvas).gameObject;
            loader.whitePanelAfterLoad = Add<Image>("WhitePanelAfterLoad", canvas);
            loader.curve = curve;
            loader.nothingCamera = Add<Camera>("NothingCamera", root.transform).gameObject;
            loader.launcherCars = new List<SetupModelCar>();
            loader.launcherCharacters = new List<SetupModelCharacterv16>();

            // Activation order is Awake order. The input object wakes first, then the
            // PlayerManager, then the Boot tree with the GameLoader. Title stays off, because it
            // was switched off on its own.
            input.SetActive(true);
            managers.SetActive(true);
            root.SetActive(true);
            return loader;
        }
    }
}

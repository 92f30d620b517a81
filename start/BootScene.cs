// The host's part for the first scene: creates GameLoader's loading screen and the objects that its fields and its
// PressAnyKeyToStartGame reference, sets their fields as the scene file would, then activates them.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Start
{
    public static class BootScene
    {
        public static GameLoader Create()
        {
            var root = new GameObject("Boot");
            root.SetActive(false);
            var curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

            var mainCamera = Add<Camera>("Main Camera", root.transform).gameObject;
            mainCamera.tag = "MainCamera";
            var videoCamera = Add<Camera>("VideoCamera", root.transform).gameObject;
            videoCamera.AddComponent<PlayVideo>().video = videoCamera.AddComponent<VideoPlayer>();
            var canvas = Add<Canvas>("Canvas", root.transform).transform;

            var startGame = Add<PressAnyKeyToStartGame>("PressAnyKeyToStartGame", root.transform);
            startGame.whitePanel = Add<Image>("WhitePanel", canvas);
            startGame.curve = curve;
            startGame.InputPlayer = ScriptableObject.CreateInstance<InputPlayerScriptableObject>();
            startGame.disableThisIntroPanel = Add<RectTransform>("IntroPanel", canvas).gameObject;
            startGame.videoCamera = videoCamera;
            startGame.mainCamera = mainCamera;
            startGame.steelpanCamera = Add<Camera>("SteelpanCamera", root.transform).gameObject;
            startGame.steelpanScene = new GameObject("SteelpanScene");
            startGame.steelpanScene.transform.SetParent(root.transform);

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

            root.SetActive(true);
            return loader;
        }

        static T Add<T>(string name, Transform parent) where T : Component
        {
            var gameObject = new GameObject(name);
            gameObject.transform.SetParent(parent, false);
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }
    }
}

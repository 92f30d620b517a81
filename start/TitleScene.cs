// The host's part for the title scene (TitleScreenStart2): the press-any-key screen with its white fade panel, the
// intro video's camera and the closing steelpan scene.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Start.SceneParts;

namespace Start
{
    public static class TitleScene
    {
        /// <summary>
        /// The root stays inactive while the parts are made under it, so their components don't
        /// wake or enable before PressAnyKey has set their fields; activating it last starts them
        /// with the wiring done.
        /// </summary>
        public static void Create()
        {
            var root = new GameObject("Title");
            root.SetActive(false);
            var mainCamera = Add<Camera>("Main Camera", root.transform).gameObject;
            // The MainCamera tag is what Unity's Camera.main looks up.
            mainCamera.tag = "MainCamera";
            var canvas = Add<Canvas>("Canvas", root.transform).transform;
            // A straight ramp from 0 at time 0 to 1 at time 1, so time 0.5 gives 0.5.
            PressAnyKey(root.transform, canvas, mainCamera, new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)));
            root.SetActive(true);
        }

        public static PressAnyKeyToStartGame PressAnyKey(Transform root, Transform canvas, GameObject mainCamera, AnimationCurve curve)
        {
            var videoCamera = Add<Camera>("VideoCamera", root).gameObject;
            videoCamera.AddComponent<PlayVideo>().video = videoCamera.AddComponent<VideoPlayer>();

            var startGame = Add<PressAnyKeyToStartGame>("PressAnyKeyToStartGame", root);
            startGame.whitePanel = UI<Image>("WhitePanel", canvas);
            startGame.curve = curve;
            startGame.InputPlayer = Assets.Player;
            startGame.disableThisIntroPanel = Panel("IntroPanel", canvas).gameObject;
            // The prompt is a child of the intro panel, so disabling that panel hides it too.
            Text("PressAnyKey", startGame.disableThisIntroPanel.transform, "Press any key");
            startGame.videoCamera = videoCamera;
            startGame.mainCamera = mainCamera;
            startGame.steelpanCamera = Add<Camera>("SteelpanCamera", root).gameObject;
            startGame.steelpanScene = new GameObject("SteelpanScene");
            // False keeps the scene's local transform, placing it relative to root instead of
            // holding its world position.
            startGame.steelpanScene.transform.SetParent(root, false);
            return startGame;
        }
    }
}

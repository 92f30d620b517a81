// The host's scene files by name: when the game's code loads a scene, the file of that name creates the scene's
// objects before the load is announced, as Unity builds a scene from its scene file.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Start
{
    public static class Scenes
    {
        static readonly Dictionary<string, Action> files = new Dictionary<string, Action>
        {
            [Loader.Scene.TitleScreenStart2.ToString()] = TitleScene.Create,
            [Loader.Scene.Main_Menu.ToString()] = MainMenuScene.Create,
            [RaceScene.Name] = RaceScene.Create,
            [EditorScene.Name] = EditorScene.Create,
            [AdventureScene.Name] = AdventureScene.Create,
        };

        // The scenes in the build, in build order; the first is the one the program starts in.
        static readonly string[] build = { BootScene.Name, Loader.Scene.TitleScreenStart2.ToString(), Loader.Scene.Main_Menu.ToString(), RaceScene.Name, EditorScene.Name, AdventureScene.Name };

        // Installs the scene files and builds the first scene, as the program's start does.
        public static GameLoader Start()
        {
            SceneManager.BuildScenes.Clear();
            SceneManager.BuildScenes.AddRange(build);
            SceneManager.sceneBuilder = scene =>
            {
                if (files.TryGetValue(scene.name, out Action create)) create();
                else Debug.LogError("Scene '" + scene.name + "' couldn't be loaded because it has not been added to the build settings.");
            };
            return BootScene.Create();
        }
    }
}

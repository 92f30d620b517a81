// The program's start: does the host's part for the first scene (what its scene file would create and set), then runs
// the engine stand-in's frames until Application.Quit is called or standard input closes. Each line read from standard
// input names keys (UnityEngine.KeyCode names, space-separated) that are held down for one frame.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Start
{
    public static class Program
    {
        public static void Main()
        {
            bool quit = false;
            Application.quitting += () => quit = true;
            bool titleLoaded = false;
            SceneManager.sceneLoaded += (scene, mode) => titleLoaded |= scene.name == Loader.Scene.TitleScreenStart2.ToString();

            BootScene.Create();
            Frames.RunUntil(() => titleLoaded || quit, 60000);

            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            while (!quit && !lines.IsCompleted)
            {
                if (lines.TryTake(out string line, 1000 / 60)) HoldKeysForOneFrame(line);
                else Frames.Step();
            }
        }

        static void HoldKeysForOneFrame(string line)
        {
            var keys = new System.Collections.Generic.List<KeyCode>();
            foreach (string name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (Enum.TryParse(name, true, out KeyCode key)) keys.Add(key);
                else Console.Error.WriteLine("No such key: " + name);
            }
            foreach (KeyCode key in keys) Input.SetKey(key, true);
            Frames.Step();
            foreach (KeyCode key in keys) Input.SetKey(key, false);
            Frames.Step();
        }
    }
}

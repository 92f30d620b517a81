// The program's start: builds the first scene as the host does (Scenes), then runs the engine stand-in's frames until
// Application.Quit is called or standard input closes. Each line of standard input is a console line (HostConsole).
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

            Scenes.Start();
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
                if (lines.TryTake(out string line, 20)) HostConsole.Run(line);
                else Frames.Step();
            }
        }
    }
}

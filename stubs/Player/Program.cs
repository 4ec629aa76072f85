// Stand-in for the Unity player's executable: starts the game's first scene, runs the frame loop
// at 30 frames a second, and reads the Player commands from standard input or --script FILE.
// Usage: Player [--resources DIR] [--data DIR] [--streaming DIR] [--logon HOST:PORT]
//               [--update URL] [--script FILE]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string repo = FindRepo();
            var settings = new PlayerSettings
            {
                Resources = Path.Combine(repo, "src", "Resources"),
                PersistentData = Path.Combine(repo, "PlayerData", "persistent"),
                StreamingAssets = Path.Combine(repo, "PlayerData", "streaming"),
            };
            string script = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--resources": settings.Resources = value; break;
                    case "--data": settings.PersistentData = value; break;
                    case "--streaming": settings.StreamingAssets = value; break;
                    case "--logon": settings.LogonServer = value; break;
                    case "--update": settings.UpdateServer = value; break;
                    case "--script": script = value; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }

            var player = new UnityPlayer(settings);
            var commands = new BlockingCollection<string>();
            new Thread(() =>
            {
                TextReader input = script != null ? new StreamReader(script) : Console.In;
                string line;
                while ((line = input.ReadLine()) != null) commands.Add(line);
                commands.Add("quit");
            }) { IsBackground = true }.Start();

            player.StartScene();
            while (!Application.quitRequested)
            {
                // Queued commands run back to back with no frame between them, and frames advance
                // only when the queue is empty or a command runs frames itself (key, wait);
                // Unity's player, by contrast, steps frames continuously.
                if (commands.TryTake(out string command))
                {
                    string output = player.Execute(command);
                    if (output.Length > 0) Console.Out.Write(output.EndsWith("\n") ? output : output + "\n");
                    Console.Out.Flush();
                }
                else player.Wait(UnityPlayer.FrameTime);
            }
            PlayerLoop.Quit();
            return 0;
        }

        static string FindRepo()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir);
            return dir ?? Directory.GetCurrentDirectory();
        }
    }
}

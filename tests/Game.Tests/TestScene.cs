using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Each test starts from an empty scene, with Resources at src/Resources.
    public abstract class TestScene : IDisposable
    {
        protected TestScene()
        {
            PlayerLoop.Reset();
            Resources.rootPath = Path.Combine(RepoRoot, "src", "Resources");
            Application.persistentDataPath = Directory.CreateTempSubdirectory("game-tests").FullName;
            PlayerPrefs.Reload();
        }

        public virtual void Dispose() { PlayerLoop.Reset(); }

        protected static string RepoRoot
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        protected static void Run(float seconds)
        {
            for (float t = 0f; t < seconds; t += 1f / 30f) PlayerLoop.Step(1f / 30f);
        }

        // Runs frames until the condition holds, giving the network threads time between them.
        protected static void RunUntil(Func<bool> condition, float seconds = 5f)
        {
            for (float t = 0f; t < seconds && !condition(); t += 1f / 30f)
            {
                PlayerLoop.Step(1f / 30f);
                System.Threading.Thread.Sleep(2);
            }
            Assert.True(condition(), "timed out");
        }

        // A child object under parent, as a prefab's tree would have it.
        protected static GameObject Child(GameObject parent, string path)
        {
            GameObject go = parent;
            foreach (string name in path.Split('/'))
            {
                Transform t = go.transform.Find(name);
                if (t == null)
                {
                    t = new GameObject(name).transform;
                    t.SetParent(go.transform, false);
                }
                go = t.gameObject;
            }
            return go;
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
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
            ResetGameStatics();
            Resources.rootPath = Path.Combine(RepoRoot, "src", "Resources");
            Application.persistentDataPath = Directory.CreateTempSubdirectory("game-tests").FullName;
            PlayerPrefs.Reload();
        }

        public virtual void Dispose() { PlayerLoop.Reset(); }

        // Ends the running game as quitting does, keeping what it wrote (persistentDataPath) and
        // the servers: the next start is the player's next session.
        protected static void PlayerReset()
        {
            PlayerLoop.Reset();
            ResetGameStatics();
            PlayerPrefs.Reload();
        }

        // The game keeps its managers in statics (Globals.Instance, MainCtroller._instance, the
        // Singleton<T> instances, GameSetting.Data, ...): each test starts them anew, as a new run
        // of the game does.
        static void ResetGameStatics()
        {
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type type in typeof(Globals).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters) continue;
                foreach (FieldInfo field in type.GetFields(statics))
                    if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
                if (type.TypeInitializer != null) RunTypeInitializer(type);
                for (Type b = type.BaseType; b != null; b = b.BaseType)
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>))
                        foreach (FieldInfo field in b.GetFields(statics)) field.SetValue(null, null);
            }
        }

        // Reflection's Invoke of a type initializer does nothing once it has run; a call from IL
        // runs it again.
        static void RunTypeInitializer(Type type)
        {
            var method = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            ((Action)method.CreateDelegate(typeof(Action)))();
        }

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

// Stand-in for the Unity player: it builds the game's start scene, runs the frame loop, and
// carries out the Player commands (show, click, type, key, wait, quit) on the UI tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

namespace Player
{
    public class PlayerSettings
    {
        public string Resources;
        public string PersistentData;
        public string StreamingAssets;
        public string LogonServer = "127.0.0.1:8600";
        public string UpdateServer = "http://127.0.0.1:8700/ClientUpdate";
    }

    public class UnityPlayer
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>True when wait runs frames as fast as they go (the tests); false paces them in real time.</summary>
        public bool Fast;

        public UnityPlayer(PlayerSettings settings)
        {
            UnityEngine.Resources.rootPath = settings.Resources;
            Application.persistentDataPath = settings.PersistentData;
            Application.streamingAssetsPath = settings.StreamingAssets;
            Directory.CreateDirectory(settings.StreamingAssets);
            PlayerPrefs.Reload();
            PlayerPrefs.SetString("LogonServer", settings.LogonServer);
            PlayerPrefs.SetString("UpdateServer", settings.UpdateServer);
        }

        /// <summary>The game's first scene: UI Root with its Camera, HUDCamera, Globals and the LoadingCtro object.</summary>
        public void StartScene()
        {
            var root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            var camera = new GameObject("Camera");
            camera.transform.SetParent(root.transform, false);
            camera.AddComponent<Camera>();
            new GameObject("HUDCamera").AddComponent<Camera>();
            new GameObject("Globals");
            new GameObject("LoadingCtro").AddComponent<LoadingCtro>();
        }

        public void Frame()
        {
            // Each frame advances game time by exactly 1/30 s, however long it really took; Unity
            // measures deltaTime between frames.
            PlayerLoop.Step(FrameTime);
            if (Fast) Thread.Sleep(1);
        }

        public void Wait(float seconds)
        {
            for (float t = 0f; t < seconds && !Application.quitRequested; t += FrameTime)
            {
                DateTime start = DateTime.UtcNow;
                Frame();
                if (!Fast)
                {
                    TimeSpan left = TimeSpan.FromSeconds(FrameTime) - (DateTime.UtcNow - start);
                    if (left > TimeSpan.Zero) Thread.Sleep(left);
                }
            }
        }

        /// <summary>Carries out one command line; returns what it prints.</summary>
        public string Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            string verb = line.Split(' ')[0];
            string rest = line.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "show":
                    return Show();
                case "click":
                {
                    GameObject go = Find(rest, out string error);
                    if (go == null) return error;
                    // The click goes straight to the object found by path, even if another widget
                    // covers it, unlike NGUI, which clicks what its raycast hits.
                    UICamera.Click(go);
                    return "";
                }
                case "type":
                {
                    int space = rest.IndexOf(' ');
                    string path = space < 0 ? rest : rest.Substring(0, space);
                    string text = space < 0 ? "" : rest.Substring(space + 1);
                    GameObject go = Find(path, out string error);
                    if (go == null) return error;
                    UIInput input = go.GetComponent<UIInput>();
                    if (input == null) return "no UIInput on " + path;
                    input.value = text;
                    // The whole text lands at once and is submitted, without the per-character
                    // input Unity would deliver.
                    input.Submit();
                    return "";
                }
                case "key":
                    if (!Enum.TryParse(rest, true, out KeyCode key)) return "unknown key " + rest;
                    Input.PressKey(key);
                    Frame();
                    return "";
                case "wait":
                    Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    return "";
                case "quit":
                    Application.Quit();
                    return "";
                default:
                    return "unknown command " + verb;
            }
        }

        /// <summary>The active objects under UI Root with their paths; an object whose name repeats among its
        /// active siblings carries its place among them, Name#N (from 1).</summary>
        static IEnumerable<(GameObject go, string path)> ActiveUI()
        {
            GameObject root = GameObject.Find("UI Root");
            return root == null ? Enumerable.Empty<(GameObject, string)>() : Under(root.transform, null);
        }

        static IEnumerable<(GameObject go, string path)> Under(Transform parent, string at)
        {
            var active = parent.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).ToList();
            foreach (Transform child in active)
            {
                var same = active.Where(t => t.name == child.name).ToList();
                string step = same.Count > 1 ? child.name + "#" + (same.IndexOf(child) + 1) : child.name;
                string path = at == null ? step : at + "/" + step;
                yield return (child.gameObject, path);
                foreach (var under in Under(child, path)) yield return under;
            }
        }

        // The shown path ends with the given one, step by step; a step given without #N takes any place.
        static bool EndsWith(string shown, string path)
        {
            string[] have = shown.Split('/'), want = path.Split('/');
            if (want.Length > have.Length) return false;
            for (int i = 1; i <= want.Length; i++)
            {
                string step = have[have.Length - i], wanted = want[want.Length - i];
                if (wanted != step && wanted != Regex.Replace(step, "#[0-9]+$", "")) return false;
            }
            return true;
        }

        /// <summary>An active object under UI Root by its path, or by a unique end of its path.</summary>
        public static GameObject Find(string path, out string error)
        {
            error = null;
            var matches = ActiveUI().Where(m => EndsWith(m.path, path)).ToList();
            var exact = matches.FirstOrDefault(m => m.path == path);
            if (exact.go != null) return exact.go;
            if (matches.Count == 1) return matches[0].go;
            error = matches.Count == 0 ? "no active object " + path : "more than one object ends with " + path + ": " + string.Join(", ", matches.Select(m => m.path));
            return null;
        }

        /// <summary>The active UI tree: each object's path and its widgets' state.</summary>
        public static string Show()
        {
            var text = new StringBuilder();
            foreach (var (go, path) in ActiveUI())
            {
                var state = new List<string>();
                foreach (Component c in go.GetComponents<Component>())
                {
                    switch (c)
                    {
                        case UILabel label: state.Add("label \"" + label.text + "\""); break;
                        case UIInput input: state.Add("input \"" + input.value + "\""); break;
                        case UISprite sprite: if (!string.IsNullOrEmpty(sprite.spriteName)) state.Add("sprite " + sprite.spriteName); break;
                        case UIToggle toggle: state.Add("toggle " + (toggle.value ? "on" : "off")); break;
                        case UIProgressBar bar: state.Add((c is UISlider ? "slider " : "progress ") + bar.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)); break;
                        case UIButton button: state.Add(button.isEnabled ? "button" : "button disabled"); break;
                    }
                }
                text.Append(path);
                if (state.Count > 0) text.Append("  [").Append(string.Join(", ", state)).Append(']');
                text.AppendLine();
            }
            return text.ToString();
        }
    }
}

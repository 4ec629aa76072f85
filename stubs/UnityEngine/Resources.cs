// Stand-in for the Unity engine's Resources folder and asset types. Prefabs are text files
// (<path>.prefab: one line per GameObject, two spaces of indent per depth, the name, then after a
// colon the class names of its components; a name starting with '!' is an inactive object, a
// class name starting with '!' a disabled component, a class name followed by (field=value,...)
// a component with those serialized field values).
// Text assets are any other file of that path. Art (textures, sprites, sounds, animations,
// shaders, materials) has no files: each such path gives a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
    }
    public class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        /// <summary>
        /// Any name gives a new Shader of that name in this stub, unlike Unity, which returns null
        /// when no shader has that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name)
        {
            lock (s_Ids) { if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1; return id; }
        }
    }
    public class ShaderVariantCollection : Object
    {
        public bool isWarmedUp { get; private set; }
        /// <summary>
        /// Only the flag is set here; no shader variants are compiled as in Unity.
        /// </summary>
        public void WarmUp() { isWarmedUp = true; }
    }
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
    public class Font : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        /// <summary>The folder that stands for the Resources folder (set by the Player and the tests).</summary>
        public static string rootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(key, out Object cached) && cached) return cached;
                Object asset = LoadFrom(rootPath, path, type);
                s_Cache[key] = asset;
                return asset;
            }
        }

        /// <summary>
        /// This stub always returns an empty array and reads no files, unlike Unity, which loads
        /// every asset of the asked type in that Resources folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        /// <summary>
        /// Nothing is unloaded here: the returned operation only stands for the call, unlike Unity,
        /// which frees assets no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        /// <summary>
        /// This stub ignores the asset and frees nothing, unlike Unity, which unloads it from
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }

        internal static Object LoadFrom(string root, string path, Type type)
        {
            string file = FindFile(root, path);
            bool wantsObject = type == typeof(Object);
            if (file != null && file.EndsWith(".prefab") && (wantsObject || type == typeof(GameObject)))
                return ParsePrefab(File.ReadAllLines(file), Path.GetFileNameWithoutExtension(file));
            if (file != null && !file.EndsWith(".prefab") && (wantsObject || type == typeof(TextAsset)))
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            if (type == typeof(TextAsset)) return null;
            // A path with no matching file still gives a blank placeholder of the asked type (a
            // GameObject when Object is asked) in this stub, unlike Unity, which returns null for
            // a missing resource.
            return Placeholder(wantsObject ? typeof(GameObject) : type, path);
        }

        static Object Placeholder(Type type, string path)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(GameObject)) return new GameObject(name, false);
            if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null || typeof(Component).IsAssignableFrom(type)) return null;
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        static string FindFile(string root, string path)
        {
            if (root == null) return null;
            string full = Path.Combine(root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string baseName = Path.GetFileName(full);
            if (File.Exists(full) && Path.HasExtension(baseName)) return full;
            return Directory.GetFiles(dir, baseName + ".*").OrderBy(f => f.EndsWith(".prefab") ? 0 : 1).FirstOrDefault();
        }

        internal static Type ComponentType(string name)
        {
            lock (s_Types)
            {
                if (s_Types.TryGetValue(name, out Type found)) return found;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    found = types.FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
                    if (found != null) break;
                }
                if (found == null) throw new InvalidDataException("Prefab names an unknown component: " + name);
                s_Types[name] = found;
                return found;
            }
        }

        static void SetField(Component component, string name, string value)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            System.Reflection.FieldInfo field = null;
            for (Type t = component.GetType(); t != null && field == null; t = t.BaseType) field = t.GetField(name, flags);
            if (field == null) throw new InvalidDataException("Prefab sets an unknown field: " + component.GetType().Name + "." + name);
            object converted = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value)
                : Convert.ChangeType(value, field.FieldType, System.Globalization.CultureInfo.InvariantCulture);
            field.SetValue(component, converted);
        }

        // Builds the prefab's tree as an asset: it is not in the scene until it is instantiated.
        internal static GameObject ParsePrefab(string[] lines, string fallbackName)
        {
            GameObject top = null;
            var stack = new List<GameObject>();
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                string line = raw.Trim();
                string name = line, comps = "";
                int colon = line.IndexOf(':');
                if (colon >= 0) { name = line.Substring(0, colon).Trim(); comps = line.Substring(colon + 1); }
                bool active = !name.StartsWith("!");
                if (!active) name = name.Substring(1);
                var go = new GameObject(name, false);
                go.m_ActiveSelf = active;
                foreach (string token in comps.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // A component may carry serialized field values: UIToggle(group=1,startsActive=true).
                    int open = token.IndexOf('(');
                    string c = open < 0 ? token : token.Substring(0, open);
                    Type t = ComponentType(c.TrimStart('!'));
                    if (t == typeof(Transform)) continue;
                    Component added = go.AddComponent(t);
                    if (c.StartsWith("!") && added is Behaviour b) b.m_Enabled = false;
                    if (open >= 0)
                        foreach (string pair in token.Substring(open + 1).TrimEnd(')').Split(',', StringSplitOptions.RemoveEmptyEntries))
                            SetField(added, pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1));
                }
                if (top == null) { top = go; stack.Add(go); continue; }
                if (depth < 1 || depth > stack.Count) throw new InvalidDataException("Bad indent in prefab " + fallbackName + ": " + raw);
                stack.RemoveRange(depth, stack.Count - depth);
                go.transform.m_Parent = stack[depth - 1].transform;
                stack[depth - 1].transform.m_Children.Add(go.transform);
                stack.Add(go);
            }
            return top ?? new GameObject(fallbackName, false);
        }
    }

    public class AssetBundle : Object
    {
        string m_Folder;

        // A bundle is a folder of the same plain assets as Resources; a missing one gives null.
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path)) return null;
            return new AssetBundle { m_Folder = path, name = Path.GetFileName(path) };
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) }; }
        /// <summary>
        /// The bytes are ignored and null is always returned, unlike Unity, which builds a bundle
        /// from them.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) { return null; }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type) { return Resources.LoadFrom(m_Folder, name, type); }
        public Object[] LoadAllAssets()
        {
            return Directory.GetFiles(m_Folder).Select(f => LoadAsset(Path.GetFileNameWithoutExtension(f))).ToArray();
        }
        public T[] LoadAllAssets<T>() where T : Object { return LoadAllAssets().OfType<T>().ToArray(); }
        public string[] GetAllAssetNames() { return Directory.GetFiles(m_Folder).Select(Path.GetFileName).ToArray(); }
        /// <summary>
        /// Nothing is unloaded here, whatever the argument, unlike Unity, which frees the bundle
        /// and, when asked, its loaded objects.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleManifest : Object
    {
        /// <summary>
        /// This stub's manifest always lists no bundles and no dependencies, unlike Unity, which
        /// reads them from the built manifest.
        /// </summary>
        public string[] GetAllAssetBundles() { return new string[0]; }
        public string[] GetDirectDependencies(string assetBundleName) { return new string[0]; }
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }
}

// Stand-in for the Unity engine's GameObject: the object tree of the scene, its components and
// their lifecycle (Awake in AddComponent, OnEnable/OnDisable with the active state, OnDestroy).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        internal bool m_DontDestroy;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // Prefab assets that Resources loads are not in the scene: no lifecycle runs on them.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_InScene = inScene;
            if (inScene) s_Roots.Add(this);
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();

        internal static IEnumerable<GameObject> AllInScene()
        {
            foreach (GameObject root in s_Roots.ToArray())
                foreach (GameObject go in root.SelfAndDescendants())
                    yield return go;
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in m_Transform.m_Children.ToArray())
                foreach (GameObject go in child.gameObject.SelfAndDescendants())
                    yield return go;
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any number is kept here, unlike Unity, which allows only layers 0 to 31 and logs an
        /// error for any other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is taken as a tag here, and CompareTag and the tag searches below only
        /// compare strings; Unity throws when a tag is set or searched for that is not defined in
        /// its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.parent == null ? !m_Destroyed : m_Transform.parent.gameObject.activeInHierarchy); }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (m_InScene && was != activeInHierarchy) ActiveChanged(!was);
        }

        // Called on each object of the subtree whose activeInHierarchy changed.
        internal void ActiveChanged(bool nowActive)
        {
            if (!m_InScene) return;
            foreach (GameObject go in SelfAndDescendants().ToArray())
            {
                if (go != this && !go.m_ActiveSelf) continue;
                if (go != this && !go.IsActiveBelow(this)) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (nowActive) mb.BecameActive();
                    else mb.BecameInactive();
                }
            }
        }

        bool IsActiveBelow(GameObject top)
        {
            for (Transform t = m_Transform; t != null && t.gameObject != top; t = t.parent)
                if (!t.gameObject.m_ActiveSelf) return false;
            return true;
        }

        // Puts an instantiated or newly parented tree into the scene and starts its lifecycle.
        internal void AttachToScene()
        {
            foreach (GameObject go in SelfAndDescendants().ToArray())
            {
                if (go.m_InScene) continue;
                go.m_InScene = true;
            }
            if (m_Transform.parent == null && !s_Roots.Contains(this)) s_Roots.Add(this);
            foreach (GameObject go in SelfAndDescendants().ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components.ToArray())
                        if (c is MonoBehaviour mb) mb.BecameActive();
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false);
            copy.m_ActiveSelf = m_ActiveSelf;
            copy.layer = layer;
            copy.tag = tag;
            map[this] = copy;
            map[m_Transform] = copy.m_Transform;
            copy.m_Transform.CopyLocal(m_Transform);
            foreach (Component c in m_Components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = copy;
                if (c is Behaviour b) ((Behaviour)cc).m_Enabled = b.m_Enabled;
                copy.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                GameObject cg = child.gameObject.CloneTree(map);
                cg.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return copy;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            // RequireComponent and DisallowMultipleComponent are not looked at, so only this one
            // component is added. Unity also adds the components a type requires and refuses a
            // second component of a disallowed type.
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (m_InScene && activeInHierarchy && c is MonoBehaviour mb) mb.BecameActive();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return m_Components.Where(type.IsInstanceOfType).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in SelfAndDescendants())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject go in SelfAndDescendants())
                if (includeInactive || go.activeInHierarchy) list.AddRange(go.m_Components.OfType<T>());
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            // Parents that are not active are searched as well, unlike Unity's
            // GetComponentInParent, which skips inactive objects.
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            // includeInactive is not read, so components on inactive parents are always included,
            // unlike Unity, which leaves them out when it is false.
            for (Transform t = m_Transform; t != null; t = t.parent) list.AddRange(t.gameObject.m_Components.OfType<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb) received |= mb.CallMessage(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // options is not read and no error is logged when no object receives the message,
            // unlike Unity, which logs one under RequireReceiver.
            foreach (GameObject go in SelfAndDescendants().ToArray())
                if (go.activeInHierarchy) go.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // options is not read here either, so a message that no object on the path receives
            // gives no error.
            for (Transform t = m_Transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        // Find by name, or by path ("A/B"), among the active objects of the scene.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string[] parts = path.Split('/');
            foreach (GameObject go in AllInScene())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.m_Transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != parts[i]) { match = false; break; }
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return AllInScene().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return AllInScene().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool wasActive = m_InScene && activeInHierarchy;
            foreach (GameObject go in SelfAndDescendants().Reverse().ToArray())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb) mb.Destroyed(wasActive && go.activeInHierarchy);
                    c.m_Destroyed = true;
                }
            }
            foreach (GameObject go in SelfAndDescendants().ToArray()) go.m_Destroyed = true;
            if (m_Transform.m_Parent != null) m_Transform.m_Parent.m_Children.Remove(m_Transform);
            m_Transform.m_Parent = null;
            s_Roots.Remove(this);
        }
    }
}

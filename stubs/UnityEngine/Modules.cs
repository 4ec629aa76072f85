// Stand-in for the Unity engine's attributes and its physics, rendering, animation and sound
// types: they keep the values they are given and do nothing else, but for the Animator's plainest
// states and its clips' events. Also the small UnityEngine.UI, .Events, .SceneManagement and
// .Rendering parts that the game names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This stub returns whichever Camera FindObjectOfType finds first, ignoring tags. Unity's
        /// main is the first enabled camera tagged MainCamera, or null.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public float orthographicSize { get; set; } = 1f;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        /// <summary>
        /// Each of these four conversions returns the point unchanged, where Unity projects it
        /// through the camera's position, rotation and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Only the shader and color are copied here, where Unity's copy constructor copies all of
        /// the source material's properties.
        /// </summary>
        public Material(Material source) { shader = source.shader; color = source.color; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; }
        /// <summary>
        /// In this stub HasProperty is true only for names set before through a string-keyed
        /// setter, not for the shader's own properties as in Unity. The int-keyed setters store the
        /// id as text, so a name lookup never finds those values.
        /// </summary>
        public bool HasProperty(string name) { return m_Values.ContainsKey(name); }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public void SetColor(int id, Color value) { m_Values[id.ToString()] = value; }
        public Color GetColor(string name) { return m_Values.TryGetValue(name, out object v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public void SetFloat(int id, float value) { m_Values[id.ToString()] = value; }
        public float GetFloat(string name) { return m_Values.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
        public void SetVector(int id, Vector4 value) { m_Values[id.ToString()] = value; }
        public void SetTexture(string name, Texture value) { m_Values[name] = value; }
        public void SetInt(string name, int value) { m_Values[name] = value; }
    }

    public sealed class MaterialPropertyBlock
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        public void SetColor(string name, Color value) { m_Values[Shader.PropertyToID(name)] = value; }
        public void SetColor(int id, Color value) { m_Values[id] = value; }
        public void SetFloat(string name, float value) { m_Values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int id, float value) { m_Values[id] = value; }
        public void Clear() { m_Values.Clear(); }
    }

    public class Renderer : Component
    {
        MaterialPropertyBlock m_Block;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material { get; set; } = new Material((Shader)null);
        /// <summary>
        /// material and sharedMaterial are one object in this stub, where Unity's material getter
        /// makes a per-renderer copy that leaves the shared material untouched.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get; set; } = new Material[0];
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public void SetPropertyBlock(MaterialPropertyBlock block) { m_Block = block; }
        /// <summary>
        /// This stub leaves the block as it is, where Unity fills it with the renderer's current
        /// overrides; the block given to SetPropertyBlock is never read back.
        /// </summary>
        public void GetPropertyBlock(MaterialPropertyBlock block) { }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    [Flags] public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }
    public enum JointLimitState2D { Inactive, LowerLimit, UpperLimit, EqualLimits }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        /// <summary>
        /// AddForce and AddRelativeTorque do nothing here, so velocity and angularVelocity change
        /// only when set directly, unlike in Unity.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
    }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyConstraints2D constraints { get; set; }
        public void AddForce(Vector2 force) { }
        public void AddTorque(float torque) { }
    }
    public class Collider : Component { public bool enabled { get; set; } = true; public bool isTrigger { get; set; } }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; }
        public Vector3 center { get; set; }
        public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }
    public class Collider2D : Behaviour { public bool isTrigger { get; set; } }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } }
    public class PolygonCollider2D : Collider2D { }
    public struct JointAngleLimits2D { public float min { get; set; } public float max { get; set; } }
    public struct JointTranslationLimits2D { public float min { get; set; } public float max { get; set; } }
    public struct JointMotor2D { public float motorSpeed { get; set; } public float maxMotorTorque { get; set; } }
    public class Joint2D : Behaviour { public Rigidbody2D connectedBody { get; set; } }
    public class HingeJoint2D : Joint2D
    {
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public JointMotor2D motor { get; set; }
        public JointAngleLimits2D limits { get; set; }
        public JointLimitState2D limitState { get; set; }
        public float jointAngle { get; set; }
    }
    public class SliderJoint2D : Joint2D
    {
        public bool useMotor { get; set; }
        public bool useLimits { get; set; }
        public JointMotor2D motor { get; set; }
        public JointTranslationLimits2D limits { get; set; }
        public JointLimitState2D limitState { get; set; }
        public float jointTranslation { get; set; }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public string stringParameter { get; set; }
    }
    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        public float length { get; set; }
        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); } }
        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }
    // A blank controller holds one empty clip, as a blank animation would.
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = { new AnimationClip() };
    }
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public float normalizedTime { get; set; }
        public float length { get; set; }
        public int shortNameHash { get; set; }
        public bool IsName(string name) { return name == m_Name; }
    }
    // Nothing is animated; the events of the controller's clips are sent to the object once each,
    // their time after the animator first saw them, as a clip played from then would send them.
    // The controller (blank until one is set) has the plainest states, given on the prefab's
    // Animator line: the one it starts in (state) and the one it goes to once the bool onBool is
    // set (toState), whose clip sends endEvent at its end. Each state's clip is blank and
    // StateLength seconds long. Enabling the animator starts it again in its first state, its
    // parameters unset.
    public class Animator : MonoBehaviour
    {
        public const float StateLength = 1f;
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        readonly Dictionary<AnimationEvent, float> m_Seen = new Dictionary<AnimationEvent, float>();
        [SerializeField] string state, onBool, toState, endEvent;
        string m_State;
        float m_Entered;
        bool m_EventSent;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();
        public float speed { get; set; } = 1f;
        /// <summary>
        /// All three Play overloads do nothing here, unlike Unity, which switches the animator to
        /// the named state.
        /// </summary>
        public void Play(string stateName) { }
        public void Play(string stateName, int layer) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
        public void SetTrigger(string name) { m_Params[name] = true; }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { return m_Params.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) { return m_Params.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public float GetFloat(string name) { return m_Params.TryGetValue(name, out object v) ? (float)v : 0f; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Name = m_State, length = StateLength, normalizedTime = (Time.time - m_Entered) / StateLength };
        }

        void OnEnable()
        {
            m_Params.Clear();
            Enter(state);
        }

        void Enter(string name)
        {
            m_State = name;
            m_Entered = Time.time;
            m_EventSent = false;
        }

        void Update()
        {
            if (onBool != null && m_State != toState && GetBool(onBool)) Enter(toState);
            if (endEvent != null && m_State == toState && !m_EventSent && Time.time - m_Entered >= StateLength)
            {
                m_EventSent = true;
                gameObject.SendMessage(endEvent, SendMessageOptions.DontRequireReceiver);
            }
            if (runtimeAnimatorController == null) return;
            foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
                foreach (AnimationEvent e in clip.events)
                {
                    if (!m_Seen.TryGetValue(e, out float seen)) m_Seen[e] = seen = Time.time;
                    if (seen >= 0f && Time.time - seen >= e.time)
                    {
                        m_Seen[e] = -1f;
                        gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
                    }
                }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true in this stub until Stop, where Unity clears it once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction m_Calls;
        public void AddListener(UnityAction call) { m_Calls += call; }
        public void RemoveListener(UnityAction call) { m_Calls -= call; }
        public void RemoveAllListeners() { m_Calls = null; }
        public void Invoke() { m_Calls?.Invoke(); }
    }
    public class UnityEvent<T0>
    {
        UnityAction<T0> m_Calls;
        public void AddListener(UnityAction<T0> call) { m_Calls += call; }
        public void RemoveListener(UnityAction<T0> call) { m_Calls -= call; }
        public void RemoveAllListeners() { m_Calls = null; }
        public void Invoke(T0 arg0) { m_Calls?.Invoke(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color { get; set; } = Color.white; }
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }
    public class Text : Graphic { public string text { get; set; } = ""; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene s_Active = new Scene { name = "Start" };
        public static Scene GetActiveScene() { return s_Active; }

        // Loading a scene destroys the objects of the current one but those kept by DontDestroyOnLoad.
        public static void LoadScene(string sceneName)
        {
            // Roots are destroyed at once in this call, where Unity loads the scene and destroys
            // the old objects in the next frame.
            foreach (GameObject root in GameObject.s_Roots.ToArray())
                if (!root.m_DontDestroy) Object.DestroyImmediate(root);
            s_Active = new Scene { name = sceneName };
        }
        /// <summary>
        /// The index is turned into the scene's name here, and buildIndex stays 0, where Unity
        /// loads the scene at that build index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex.ToString()); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
}

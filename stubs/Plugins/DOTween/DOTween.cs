// Stand-in for DOTween's static entry (DG.Tweening.DOTween) and the getter and setter delegates of
// DG.Tweening.Core. The first tween made creates a hidden "[DOTween]" GameObject (kept across
// scene loads) whose Update advances every live tween by Time.deltaTime, in the order they were
// made; a tween made during a frame's update starts on the next frame. A tween that reaches its
// end fires onComplete and, unless SetAutoKill(false), is dropped. A tween whose target object
// was destroyed is dropped without callbacks.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static DOTweenRunner s_Runner;

        internal static T Add<T>(T t) where T : Tween
        {
            if (s_Runner == null)
            {
                var go = new GameObject("[DOTween]");
                s_Runner = go.AddComponent<DOTweenRunner>();
                Object.DontDestroyOnLoad(go);
            }
            s_Tweens.Add(t);
            return t;
        }

        // A tween put into a sequence is played by the sequence, not on its own.
        internal static void Adopt(Tween t) { s_Tweens.Remove(t); }

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return Add(new Tweener(null, duration, () => start = getter(), t => setter(Mathf.LerpUnclamped(start, endValue, t))));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Add(new Tweener(null, duration, () => start = getter(), t => setter(Vector3.LerpUnclamped(start, endValue, t))));
        }

        // A tween of a value that lives nowhere but in the setter's calls.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new Tweener(null, duration, null, t => setter(Mathf.LerpUnclamped(startValue, endValue, t))));
        }

        // Sends every live tween to its end, firing the callbacks on the way, in order.
        public static void CompleteAll()
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                t.Complete();
                if (t.m_Complete && t.m_AutoKill) Kill(t);
            }
        }

        public static void KillAll()
        {
            foreach (Tween t in s_Tweens) t.m_Killed = true;
            s_Tweens.Clear();
        }

        static void Kill(Tween t)
        {
            t.m_Killed = true;
            s_Tweens.Remove(t);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Killed) continue;
                if (t.TargetGone) { Kill(t); continue; }
                t.Advance(deltaTime);
                if (t.m_Complete && t.m_AutoKill) Kill(t);
            }
        }

        internal static void RunnerDestroyed(DOTweenRunner runner)
        {
            if (runner != (object)s_Runner) return;
            s_Runner = null;
            KillAll();
        }
    }

    sealed class DOTweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
        void OnDestroy() { DOTween.RunnerDestroyed(this); }
    }
}

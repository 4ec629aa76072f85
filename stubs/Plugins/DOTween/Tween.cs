// Stand-in for DOTween's tweens (DG.Tweening): Tween, Tweener (one value from its start to its
// end) and Sequence (tweens, intervals and callbacks one after another), the Ease curves the game
// names, and the settings it chains on a tween (SetEase, SetAutoKill, OnComplete). A tween moves
// only when DOTween's runner advances it, once a frame; its ease is OutQuad unless SetEase names
// another, and a tween reads its start value when it first runs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal Ease m_Ease = Ease.OutQuad;
        internal bool m_AutoKill = true;
        internal bool m_Killed;
        internal bool m_Complete;
        internal float m_Position;

        internal abstract float Duration { get; }

        // True once the object the tween changes has been destroyed.
        internal virtual bool TargetGone { get { return false; } }

        // Shows the tween at that time since its start (0 to Duration).
        protected abstract void Render(float position);

        // Moves to position, then fires onComplete when the end is reached.
        internal void Goto(float position)
        {
            if (m_Killed) return;
            m_Position = position;
            Render(position);
            if (position >= Duration && !m_Complete && !m_Killed)
            {
                m_Complete = true;
                Fire(onComplete);
            }
        }

        internal void Advance(float deltaTime)
        {
            if (m_Killed || m_Complete) return;
            Goto(Math.Min(m_Position + deltaTime, Duration));
        }

        internal void Complete()
        {
            if (!m_Killed && !m_Complete) Goto(Duration);
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return t * (2f - t);
                default: return t;
            }
        }
    }

    public sealed class Tweener : Tween
    {
        readonly UnityEngine.Object m_Target;
        readonly float m_Duration;
        readonly Action m_Capture;
        readonly Action<float> m_Apply;
        bool m_Started;

        // capture reads the start value when the tween first runs; apply sets the value for an
        // eased fraction (0 at the start, 1 at the end).
        internal Tweener(UnityEngine.Object target, float duration, Action capture, Action<float> apply)
        {
            m_Target = target;
            m_Duration = Math.Max(0f, duration);
            m_Capture = capture;
            m_Apply = apply;
        }

        internal override float Duration { get { return m_Duration; } }

        internal override bool TargetGone { get { return !ReferenceEquals(m_Target, null) && m_Target == null; } }

        protected override void Render(float position)
        {
            if (TargetGone) return;
            if (!m_Started)
            {
                m_Started = true;
                m_Capture?.Invoke();
            }
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp01(position / m_Duration);
            m_Apply(Evaluate(m_Ease, t));
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Fired;
        }

        readonly List<Item> m_Items = new List<Item>();
        float m_Duration;

        internal Sequence() { m_Ease = Ease.Linear; }

        internal override float Duration { get { return m_Duration; } }

        // Each Append goes at the current end. A sequence that has ended but is not killed
        // (SetAutoKill(false)) plays on from there into what is appended later.
        public Sequence Append(Tween t)
        {
            DOTween.Adopt(t);
            m_Items.Add(new Item { At = m_Duration, Tween = t });
            m_Duration += t.Duration;
            m_Complete = false;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            m_Duration += Math.Max(0f, interval);
            m_Complete = false;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            m_Items.Add(new Item { At = m_Duration, Callback = callback });
            m_Complete = false;
            return this;
        }

        protected override void Render(float position)
        {
            foreach (Item item in m_Items.ToArray())
            {
                if (m_Killed) return;
                if (position < item.At) break;
                if (item.Tween != null)
                {
                    if (!item.Tween.m_Complete) item.Tween.Goto(Math.Min(position - item.At, item.Tween.Duration));
                }
                else if (!item.Fired)
                {
                    item.Fired = true;
                    Fire(item.Callback);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.m_AutoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}

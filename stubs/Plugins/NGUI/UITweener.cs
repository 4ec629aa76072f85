// Stand-in for NGUI's tweens: UITweener moves a value from `from` to `to` over `duration` seconds
// after `delay`, one step each frame, then disables itself and runs onFinished. TweenScale,
// TweenPosition and TweenAlpha tween an object's local scale, local position and widget or panel
// alpha. Directions come from the game's AnimationOrTween enums.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, BounceIn, QuadEaseOut, QuartEaseOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    // Progress from 0 (from) to 1 (to), and the way it goes.
    [SerializeField] float mFactor;
    [SerializeField] AnimationOrTween.Direction mDirection = AnimationOrTween.Direction.Forward;
    bool mStarted;
    float mStartTime;

    void Update()
    {
        float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
            dt = 0f;
        }
        if (time < mStartTime) return;
        if (duration > 0f) mFactor += (int)mDirection * dt / duration;
        else mFactor = mDirection == AnimationOrTween.Direction.Forward ? 1f : 0f;

        if (style == Style.Loop && (mFactor > 1f || mFactor < 0f))
        {
            mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mDirection = mDirection == AnimationOrTween.Direction.Forward ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward;
        }

        bool end = mDirection == AnimationOrTween.Direction.Forward ? mFactor >= 1f : mFactor <= 0f;
        if (style == Style.Once && end)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else Sample(mFactor);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    // Plays toward `to` (forward) or back toward `from`, from where the tween stands.
    public void PlayForward() { Play(AnimationOrTween.Direction.Forward); }
    public void PlayReverse() { Play(AnimationOrTween.Direction.Reverse); }

    void Play(AnimationOrTween.Direction direction)
    {
        mDirection = direction;
        enabled = true;
    }

    void Sample(float factor)
    {
        float t = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.QuadEaseOut: t = 1f - (1f - t) * (1f - t); break;
            case Method.QuartEaseOut: t = 1f - Mathf.Pow(1f - t, 4f); break;
            case Method.BounceIn: t = 1f - BounceOut(1f - t); break;
        }
        OnUpdate(t);
    }

    // A drop and rebounds a quarter, a sixteenth and a sixty-fourth as high.
    static float BounceOut(float t)
    {
        const float k = 7.5625f;
        if (t < 1f / 2.75f) return k * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return k * t * t + 0.984375f;
    }

    protected abstract void OnUpdate(float factor);

    // The tween of type T on go, made to run forward once over duration seconds; it plays from
    // the next frame on. The caller then sets from and to and calls EndAtOnce.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = AnimationOrTween.Direction.Forward;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    // A tween of no duration takes its end value at once.
    protected void EndAtOnce()
    {
        if (duration > 0f) return;
        mFactor = 1f;
        Sample(1f);
        enabled = false;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.EndAtOnce();
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    protected override void OnUpdate(float factor) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        comp.EndAtOnce();
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    // The alpha of the object's widget, or else of its panel.
    public float value
    {
        get
        {
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) return w.alpha;
            UIPanel p = GetComponent<UIPanel>();
            return p != null ? p.alpha : 1f;
        }
        set
        {
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) { w.alpha = value; return; }
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) p.alpha = value;
        }
    }

    protected override void OnUpdate(float factor) { value = Mathf.LerpUnclamped(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.EndAtOnce();
        return comp;
    }
}

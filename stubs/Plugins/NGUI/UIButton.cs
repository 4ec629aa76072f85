// Stand-in for NGUI's clickable widgets: UIButtonColor (a state that tints its target),
// UIButton (runs onClick on a click while enabled) and UIToggle (a checkbox or, with a group, one
// of a set of tabs: turning one on turns the others of its group off).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;

    [SerializeField] State mState = State.Normal;
    [SerializeField] bool mHasDefaultColor;
    [SerializeField] Color mDefaultColor = Color.white;

    // The target's widget is grey while disabled and has its own colour otherwise.
    public virtual void SetState(State state, bool instant)
    {
        mState = state;
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        UIWidget w = target.GetComponent<UIWidget>();
        if (w == null) return;
        if (!mHasDefaultColor)
        {
            mDefaultColor = w.color;
            mHasDefaultColor = true;
        }
        Color c = state == State.Disabled ? Color.grey : mDefaultColor;
        c.a = w.color.a;
        w.color = c;
    }

    void OnPress(bool isPressed)
    {
        if (!enabled || mState == State.Disabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }
}

public class UIButton : UIButtonColor
{
    // The button whose onClick is running.
    public static UIButton current;

    public string pressedSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // A button takes clicks while it is enabled and its collider (if it has one) is on.
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        UIButton previous = current;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = previous; }
    }
}

public class UIToggle : MonoBehaviour
{
    // The toggle whose onChange is running.
    public static UIToggle current;

    static readonly List<UIToggle> s_Enabled = new List<UIToggle>();

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] bool mIsActive;
    bool mStarted;

    public bool value { get { return mStarted ? mIsActive : startsActive; } set { Set(value); } }

    void OnEnable() { s_Enabled.Add(this); }
    void OnDisable() { s_Enabled.Remove(this); }

    // The state the toggle starts with is applied, and reported to onChange, when it starts.
    void Start()
    {
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive);
    }

    // A click turns a toggle of a group on, and flips a toggle without a group.
    void OnClick()
    {
        if (!enabled) return;
        Set(group != 0 || !value);
    }

    public void Set(bool state)
    {
        if (!mStarted)
        {
            startsActive = state;
            mIsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (UIToggle other in s_Enabled.ToArray())
                if (other != this && other.group == group && other.mIsActive) other.Set(false);
        }
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        UIToggle previous = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = previous; }
    }
}

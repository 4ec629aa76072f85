// Stand-in for NGUI's panels and scrolling: UIRoot (the UI's design size), UIPanel (depth, sorting
// order, alpha and clip region), UIScrollView (content moved inside its panel's clip region),
// UIDragScrollView, SpringPanel (a panel sliding to a position over the frames) and
// UICenterOnChild. Nothing is clipped or drawn; positions and clip offsets are kept.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
}

public class UIPanel : MonoBehaviour
{
    [SerializeField] int mDepth;
    [SerializeField] int mSortingOrder;
    [SerializeField] float mAlpha = 1f;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipOffset;

    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }
    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
    public Transform cachedTransform { get { return transform; } }

    // Centre x, y and size z, w of the clip region before the clip offset.
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    // The area the panel shows, in its own space: the clip region moved by the clip offset, or
    // the whole UI when the panel does not clip.
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == UIDrawCall.Clipping.None)
            {
                UIRoot root = GetComponentInParent<UIRoot>();
                return root != null ? new Vector4(0f, 0f, root.manualWidth, root.manualHeight) : new Vector4(0f, 0f, 1280f, 720f);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, Mathf.Max(width, 2f), Mathf.Max(height, 2f));
    }

    public Vector2 GetViewSize()
    {
        Vector4 r = finalClipRegion;
        return new Vector2(r.z, r.w);
    }

    // Bottom-left, top-left, top-right and bottom-right corners of the shown area, in world space.
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - r.z * 0.5f, x1 = r.x + r.z * 0.5f, y0 = r.y - r.w * 0.5f, y1 = r.y + r.w * 0.5f;
            Transform t = transform;
            return new[] { t.TransformPoint(new Vector3(x0, y0)), t.TransformPoint(new Vector3(x0, y1)), t.TransformPoint(new Vector3(x1, y1)), t.TransformPoint(new Vector3(x1, y0)) };
        }
    }

    // Moves the panel and its content by delta (in the panel's space) while the shown area stays
    // where it was.
    internal void MoveRelative(Vector3 delta)
    {
        transform.localPosition += Vector3.Scale(delta, transform.localScale);
        mClipOffset -= new Vector2(delta.x, delta.y);
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public delegate void OnDragNotification();

    // The text prefabs give no direction: content may move both ways.
    [SerializeField] Movement mMovement = Movement.Unrestricted;
    public float scrollWheelFactor = 0.25f;
    public OnDragNotification onStoppedMoving;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    public bool canMoveHorizontally { get { return mMovement != Movement.Vertical; } }
    public bool canMoveVertically { get { return mMovement != Movement.Horizontal; } }

    // Puts the content's top left corner at the top left of the shown area.
    public void ResetPosition() { SetDragAmount(0f, 0f, false); }

    // 0 shows the content's left (top) end, 1 its right (bottom) end. A panel that does not clip
    // shows all of it: the content stays.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null || p.clipping == UIDrawCall.Clipping.None) return;
        if (!UIWidget.Bounds(transform, transform, out Vector2 min, out Vector2 max)) return;
        Vector4 view = p.finalClipRegion;
        Vector3 delta = Vector3.zero;
        if (canMoveHorizontally)
        {
            float left = min.x + Mathf.Clamp01(x) * Mathf.Max(0f, max.x - min.x - view.z);
            delta.x = (view.x - view.z * 0.5f) - left;
        }
        if (canMoveVertically)
        {
            float top = max.y - Mathf.Clamp01(y) * Mathf.Max(0f, max.y - min.y - view.w);
            delta.y = (view.y + view.w * 0.5f) - top;
        }
        p.MoveRelative(delta);
    }

    // A turn of the mouse wheel: the content moves by delta times scrollWheelFactor.
    public void Scroll(float delta)
    {
        UIPanel p = panel;
        if (p == null) return;
        float d = delta * scrollWheelFactor;
        p.MoveRelative(new Vector3(canMoveHorizontally && !canMoveVertically ? d : 0f, canMoveVertically ? d : 0f, 0f));
        if (onStoppedMoving != null) onStoppedMoving();
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    [SerializeField] Vector3 mTarget;
    [SerializeField] float mStrength = 10f;
    public OnFinished onFinished;

    // Slides go's local position to pos, faster with a greater strength; a panel's clip offset
    // follows so that the shown area stays in place.
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.mTarget = pos;
        sp.mStrength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 before = transform.localPosition;
        float k = 1f - (float)System.Math.Exp(-mStrength * Time.deltaTime);
        Vector3 after = Vector3.LerpUnclamped(before, mTarget, k);
        bool done = (mTarget - after).magnitude < 1f;
        if (done) after = mTarget;
        transform.localPosition = after;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null)
        {
            Vector3 s = transform.localScale, d = after - before;
            p.clipOffset -= new Vector2(s.x != 0f ? d.x / s.x : d.x, s.y != 0f ? d.y / s.y : d.y);
        }
        if (!done) return;
        enabled = false;
        if (onFinished != null) onFinished();
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null && sv.onStoppedMoving != null) sv.onStoppedMoving();
    }
}

public class UICenterOnChild : MonoBehaviour
{
    const float SpringStrength = 8f;

    [SerializeField] GameObject mCenteredObject;
    public GameObject centeredObject { get { return mCenteredObject; } }

    // Springs the panel above so that target comes to the centre of the shown area.
    public void CenterOn(Transform target)
    {
        if (target == null) return;
        mCenteredObject = target.gameObject;
        UIPanel p = GetComponentInParent<UIPanel>();
        if (p == null) return;
        Transform pt = p.transform;
        Vector4 view = p.finalClipRegion;
        Vector3 offset = pt.InverseTransformPoint(target.position) - new Vector3(view.x, view.y, 0f);
        offset.z = 0f;
        UIScrollView sv = p.GetComponent<UIScrollView>();
        if (sv != null && !sv.canMoveHorizontally) offset.x = 0f;
        if (sv != null && !sv.canMoveVertically) offset.y = 0f;
        SpringPanel.Begin(p.gameObject, pt.localPosition - Vector3.Scale(offset, pt.localScale), SpringStrength);
    }
}

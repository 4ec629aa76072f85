// Stand-in for NGUI's widgets: UIWidget (size, depth, colour, alpha, pivot, anchors), UILabel
// (text, and the size it takes with its overflow setting), UISprite (sprite name, atlas, fill),
// UITexture, UIAtlas and UIDrawCall's clipping modes. Nothing is drawn: each keeps its values in
// serialized fields, so a copy made by Instantiate keeps them.
using System;
using System.Text;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    // Where one side of a widget is held: an offset in pixels from a side of the target.
    [Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    [SerializeField] AnchorPoint mLeftAnchor = new AnchorPoint();
    [SerializeField] AnchorPoint mBottomAnchor = new AnchorPoint();
    [SerializeField] AnchorPoint mRightAnchor = new AnchorPoint { relative = 1f };
    public AnchorPoint topAnchor = new AnchorPoint { relative = 1f };

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public int width { get { return mWidth; } set { mWidth = Math.Max(value, 2); OnResize(); } }
    public int height { get { return mHeight; } set { mHeight = Math.Max(value, 2); OnResize(); } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    protected virtual void OnResize() { }

    // Share of the size left of and below the widget's position.
    Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    // Bottom-left, top-left, top-right and bottom-right corners, in the widget's own space.
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    // Holds the widget's sides at offsets from the target's sides (left, bottom, right, top).
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        mLeftAnchor.target = t; mLeftAnchor.relative = 0f; mLeftAnchor.absolute = left;
        mBottomAnchor.target = t; mBottomAnchor.relative = 0f; mBottomAnchor.absolute = bottom;
        mRightAnchor.target = t; mRightAnchor.relative = 1f; mRightAnchor.absolute = right;
        topAnchor.target = t; topAnchor.relative = 1f; topAnchor.absolute = top;
        UIWidget target = go != null ? go.GetComponent<UIWidget>() : null;
        if (target != null)
        {
            mWidth = Math.Max(target.width + right - left, 2);
            mHeight = Math.Max(target.height + top - bottom, 2);
            OnResize();
        }
    }

    // The art's own size; there is no art, so the size stays.
    public void MakePixelPerfect() { }

    // Extent of the active widgets under root, in the space of relativeTo.
    internal static bool Bounds(Transform relativeTo, Transform root, out Vector2 min, out Vector2 max)
    {
        min = new Vector2(float.MaxValue, float.MaxValue);
        max = new Vector2(float.MinValue, float.MinValue);
        bool any = false;
        foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>())
        {
            foreach (Vector3 c in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(c));
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
                any = true;
            }
        }
        return any;
    }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] string mText = "";
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] int mFontSize = 20;

    public string text { get { return mText; } set { mText = value ?? ""; OnResize(); } }
    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; OnResize(); } }

    // A label that resizes takes the size of its text: a line is mFontSize high, a character is
    // mFontSize wide (half of it for Latin letters and digits); [colour] tags take no room.
    protected override void OnResize()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        string[] lines = StripTags(mText).Split('\n');
        int longest = 0, rows = 0;
        foreach (string line in lines)
        {
            int w = 0;
            foreach (char c in line) w += c < 0x2E80 ? mFontSize / 2 : mFontSize;
            longest = Math.Max(longest, w);
            rows += mOverflow == Overflow.ResizeHeight && mWidth > 0 ? Math.Max(1, (w + mWidth - 1) / mWidth) : 1;
        }
        if (mOverflow == Overflow.ResizeFreely) mWidth = Math.Max(longest, 2);
        mHeight = Math.Max(rows * mFontSize, 2);
    }

    static string StripTags(string s)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i);
                if (end > i && end - i <= 9) { i = end; continue; }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }
}

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] float mFillAmount = 1f;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material mMaterial;

    public Material spriteMaterial { get { return mMaterial; } set { mMaterial = value; } }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

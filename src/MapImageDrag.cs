/*
 * Scrolls a wide map horizontally with two parallax layers. A drag on any child of this object or
 * of the sibling MiddleBg moves the map by the drag delta, MiddleBg by half of it and FarBg by a
 * twentieth, inside ±maxPos. Awake derives maxPos from the widget and view widths, hands it to
 * CSGuideMgr and binds the handlers. Releasing a press starts an inertia glide, which LateUpdate
 * applies each frame until SmoothTime runs out or the map nears an edge.
 */
using UnityEngine;

public class MapImageDrag : MonoBehaviour {

    private Transform middleBg;
    private Transform farBg;

    /// <summary>
    /// Per-frame displacement during inertia; only x is ever non-zero.
    /// </summary>
    private Vector3 velocity;
    private Vector2 mMomentum;

    /// <summary>
    /// Converts the distance dragged during one press into per-frame speed; a drag of 200 units
    /// gives 4 units per frame.
    /// </summary>
    private float velocityRate = .02f;
    private float farRate = .05f;
    private float middleRate = 0.5f;
    /// <summary>
    /// Time limit of the glide in seconds, because timer accumulates Time.smoothDeltaTime.
    /// </summary>
    private float SmoothTime = 2;
    private Vector3 prePos = Vector3.zero;
    private bool underInertia = false;
    private float timer = 0f;

    //没拉到底的宽度
    float mapWidth;
    /// <summary>
    /// Half the part of the map that does not fit in view; the map's x is kept strictly between
    /// -maxPos and maxPos.
    /// </summary>
    float maxPos;

    private void Awake()
    {
        mapWidth = GetComponent<UIWidget>().width;
        UIRoot temp = GameObject.Find("UI Root").GetComponent<UIRoot>();
        if(temp.fitWidth)
        {
            // A map 2000 wide with a manualWidth of 1280 gives a maxPos of 360. Without fitWidth,
            // the screen's pixel width is used instead.
            maxPos = (mapWidth - temp.manualWidth) / 2;
        }
        else
        {
            maxPos = (mapWidth - Screen.width) / 2;
        }
        Singleton<CSGuideMgr>.Instance.MainPageLocation = (int)maxPos;
        Singleton<CSGuideMgr>.Instance.MiddleRate = middleRate;
        // BindChildDrag reads middleBg, so these lookups must come before it.
        middleBg = transform.parent.Find("MiddleBg");
        farBg = transform.parent.Find("FarBg");
        BindChildDrag();
    }

    /// <summary>
    /// 获取处理拖拽的物件
    /// </summary>
    void BindChildDrag()
    {
        // Only children present at Awake get handlers; children added later will not scroll the
        // map.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            UIEventListener.Get(this.transform.GetChild(i).gameObject).onDrag = (GameObject go, Vector2 delta) =>
            {
                OnDragMove(delta);
            };

            UIEventListener.Get(this.transform.GetChild(i).gameObject).onPress = (GameObject go, bool press) =>
            {
                OnPress(press);
            };
        }

        for (int j = 0; j < middleBg.transform.childCount; j++)
        {
            UIEventListener.Get(middleBg.transform.GetChild(j).gameObject).onDrag = (GameObject go, Vector2 delta) =>
            {
                OnDragMove(delta);
            };

            UIEventListener.Get(middleBg.transform.GetChild(j).gameObject).onPress = (GameObject go, bool press) =>
            {
                OnPress(press);
            };
        }
    }

    /// <summary>
    /// 计算拖动
    /// </summary>
    /// <param name="delta"></param>
    void OnDragMove(Vector2 delta)
    {

        // A map no wider than the view has maxPos <= 0, so drags are ignored.
        if (maxPos > 0)
        {
            // A step that would reach or pass an edge is dropped whole, not clamped, so a fast
            // drag can stop short of the edge.
            if (transform.localPosition.x + delta.x < maxPos && transform.localPosition.x + delta.x > -maxPos)
            {
                // Lerp with t = 1 returns the target, so this just adds delta.x.
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x + delta.x, transform.localPosition.y, transform.localPosition.z), 1);
                middleBg.localPosition = Vector3.Lerp(middleBg.localPosition, new Vector3(middleBg.localPosition.x + delta.x * middleRate, middleBg.localPosition.y, middleBg.localPosition.z),1);
                farBg.localPosition = Vector3.Lerp(farBg.localPosition, new Vector3(farBg.localPosition.x + delta.x * farRate, farBg.localPosition.y, farBg.localPosition.z),1);
            }
        }
    }
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            // The press position is stored so that the release can measure the drag distance.
            prePos = transform.localPosition;
        }
        else
        {

            // Inertia starts only if the release happens strictly inside the bounds.
            if (transform.localPosition.x < maxPos && transform.localPosition.x > -maxPos)
            {
                underInertia = true;
                velocity = transform.localPosition - prePos;
                velocity = new Vector3(velocity.x * velocityRate, 0, 0);
            }
        }
    }

   public void InitPos(Vector2 center)
    {
        // An x inside the range is used as given. Otherwise the map snaps one unit inside the edge
        // on the side of center's sign, with a positive x going to maxPos - 1.
        if (Mathf.Abs(center.x) < maxPos)
            transform.localPosition = new Vector3(center.x,transform.localPosition.y, 0);
        else if (center.x > 0)
        {
            InitPosToLeft();
        }
        else
        {
          InitPosToRight();
        }
    }

    public void InitPosToLeft()
    {
         transform.localPosition = new Vector3(maxPos-1,transform.localPosition.y, 0);
    }

    public void InitPosToRight()
    {
        transform.localPosition = new Vector3(-maxPos+1, transform.localPosition.y, 0);
    }

    public void ClearChildDragClick()
    {
        // Only the drag handlers are removed; the press handlers stay bound.
        for (int i = 0; i < transform.childCount; i++)
        {
            UIEventListener.Get(transform.GetChild(i).gameObject).onDrag = null;
        }

        for (int j = 0; j < middleBg.transform.childCount; j++)
        {
            UIEventListener.Get(middleBg.transform.GetChild(j).gameObject).onDrag = null;
        }
    }

    void LateUpdate()
    {
        if (underInertia && timer <= SmoothTime)
        {
            // The glide stops 10 units before either edge and resets its state.
            if (transform.localPosition.x + velocity.x < maxPos - 10f && transform.localPosition.x + velocity.x > -maxPos + 10f)
            {

                transform.localPosition += velocity;
                middleBg.localPosition += new Vector3(velocity.x * middleRate, 0, 0);
                farBg.localPosition += new Vector3(velocity.x * farRate, 0, 0);
                // Lerp is clamped at t = 1. The first frame keeps full speed, a timer of 0.5
                // halves the speed, and from a timer of 1 the speed is zero until SmoothTime ends
                // the glide.
                velocity = Vector3.Lerp(velocity, Vector3.zero, timer);
                timer += Time.smoothDeltaTime;
            }
            else
            {
                underInertia = false;
                timer = 0;
            }

        }
        else
        {
            // Any frame without a glide resets the state, so the next release starts its timer
            // from zero.
            underInertia = false;
            timer = 0;
        }
    }
}

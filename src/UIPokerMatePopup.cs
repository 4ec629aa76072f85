/*
 * Runs the matchmaking popup. On init it looks up a table entry from the passed number, subscribes
 * to the start-game event and builds six labelled items from a shuffled 1–6 order. It then starts
 * a repeating scroll nudge and sends a request with 1. When the start event arrives, the repeating
 * nudge stops, the panel springs back to the origin, and when that finishes both popups close and
 * the room session opens with the event's user list. Closing by hand sends a request with 0
 * instead. Item bounds computed during setup feed OnResetItemPosition, whose non-zero offsets
 * drive the easing in LateUpdate.
 */
using UnityEngine;
using cylemex;
using System.Collections.Generic;
using CMD_ActiveServer;

public class UIPokerMatePopup : GUIPopupBase
{

    GameObject mItemPrefab;

    GameObject mGrid;

    UIPanel mScrollPanel;

    UIPanel mMatePanel;

    UIButton mCloseBtn;

    JEU mJeuItemInfo;

    UISprite mArrowsLeft;

    UISprite mArrowsRight;

    UIScrollView mScroll;

    GameObject mItemObj;

    /// <summary>
    /// Prefix for text keys; InitTitleInfoLabel appends a number from 1 to 6 to it, e.g. 3 gives
    /// "paishenname3".
    /// </summary>
    string tempInfo = "paishenname";

    /// <summary>
    /// After InitTitleInfoLabel this holds 1..6 in random order, one per item, and indexes the item
    /// labels.
    /// </summary>
    List<int> tempTitleInfoList = new List<int>();

    /// <summary>
    /// Edges of the scroll panel's world rectangle, each pulled in by half an item, so they bound
    /// where an item's centre can sit; set from the first item.
    /// </summary>
    private float leftX;
    private float rightX;
    private float topY;
    private float bottomY;
    private float offsetX;
    private float offsetY;

    /// <summary>
    /// Added to each collider size; it is never assigned here, so it stays 0 and item size equals
    /// the collider bounds.
    /// </summary>
    private float delta;

    /// <summary>
    /// delta1 is the per-tick scroll step used by OnScrollMove; height is the margin kept from the
    /// clip edges there.
    /// </summary>
    private float delta1 = -0.5f;
    private float height = 400f;

    private float itemW;
    private float itemH;

    Vector3 center;

    Transform panelTrans;

    /// <summary>
    /// Goals for the easing in LateUpdate, filled in by OnResetItemPosition.
    /// </summary>
    Vector3 targetPos;
    Vector2 tartgetOffset;

    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            // The message must be a boxed uint, or the cast throws; the entry read is one above
            // it, e.g. 3 reads entry 4.
            mJeuItemInfo = Singleton<ExcelReadManager>.Instance.GetJeuInfoById((uint)message + 1);
        }
        
        //对局开始
        Singleton<EventManager>.Instance.AddEventListener<CMD_AT_S_StartCard>(EventId.PokerStartGame,OnStartPokerCallBack);

        // InitGameObject must come first, because InitTitleInfoLabel uses the prefab, grid and
        // scroll view it finds.
        InitGameObject();
        InitTitleInfoLabel();
        BindClick();

        // OnScrollMove runs every 0.1 s from now until CancelInvoke in OnStartPokerCallBack.
        InvokeRepeating("OnScrollMove", 0.0f, 0.1f);
		//查询战斗信息
		Singleton<PokerManager>.Instance.RequestMateInfo(1);
    }
    void InitGameObject()
    {

        mItemPrefab = ResourcesLoader.Load<GameObject>("Kursaal/UIPokerMateItem");

        mScrollPanel = GameUtils.FindDeepChild<UIPanel>(this.gameObject, "Scroll", true);

        mMatePanel = GameUtils.FindDeepChild<UIPanel>(this.gameObject, "MatePanel", true);

        // Keeps the mate panel drawn above the scrolling items.
        mMatePanel.depth = mScrollPanel.depth + 1;

        mCloseBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "CloseBtn", true);

        mArrowsLeft = GameUtils.FindDeepChild<UISprite>(mMatePanel.gameObject, "Sprite", true);

        mArrowsRight = GameUtils.FindDeepChild<UISprite>(mMatePanel.gameObject, "Sprite (1)", true);

        mScroll = GameUtils.FindDeepChild<UIScrollView>(this.gameObject, "Scroll", true);

        mGrid = GameUtils.FindDeepChild(this.gameObject,"Grid").gameObject;



    }

    void InitTitleInfoLabel()
    {

        // Draws 1..6 (the int overload of Random.Range excludes 7) and keeps each new value until
        // all six are collected, giving a random order. It stops only because the range holds
        // exactly six values.
        while (true)
        {
            int i = UnityEngine.Random.Range(1, 7);
            if (!tempTitleInfoList.Contains(i))
            {
                tempTitleInfoList.Add(i);
            }
            if (tempTitleInfoList.Count >= 6)
            {
                break;
            }
        }

        for (int i = 0; i < tempTitleInfoList.Count; i++)
        {
            GameObject temp = NGUITools.AddChild(mGrid, mItemPrefab);
            // Only the first item is measured; every item is assumed to share its size.
            if (i == 0)
            {
                mItemObj = temp;
                this.itemW = mItemObj.GetComponent<BoxCollider>().bounds.size.x + this.delta;
                this.itemH = mItemObj.GetComponent<BoxCollider>().bounds.size.y + this.delta;
                // In NGUI, corner 0 is bottom-left and corner 2 is top-right. With corners at x -1
                // and 1 and an item 0.4 wide, leftX is -0.8 and rightX is 0.8.
                Vector3[] temp2 = mScroll.panel.worldCorners;
                this.leftX = temp2[0].x + itemW / 2;
                this.bottomY = temp2[0].y + itemH / 2;
                this.rightX = temp2[2].x - itemW / 2;
                this.topY = temp2[2].y - itemH / 2;
                this.center = (temp2[0] + temp2[2]) / 2f;
            }
            UILabel mLabel = GameUtils.FindDeepChild<UILabel>(temp, "ValueLabel", true);

            // Label text is the entry's name text followed by the text for prefix plus number.
            mLabel.text = (Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mJeuItemInfo.namekey))
                + (Singleton<ExcelReadManager>.Instance.GetTextStringByKey(tempInfo + tempTitleInfoList[i]));

        }


    }

    void BindClick()
    {
        EventDelegate.Add(mCloseBtn.onClick, OnClosePopup);

    }

    void MoveScroll()
    {
        int num = -20;

        Vector3 vector;
        vector = new Vector3();

        float distance = (mGrid.GetComponentInChildren<UIWidget>().width + 4.6f) * num;


        vector.x = mScrollPanel.transform.localPosition.x;

        vector.y = mScrollPanel.transform.localPosition.y + distance;




        SpringPanel temp = SpringPanel.Begin(mScrollPanel.gameObject, vector, 1);

        temp.onFinished = ()=>{
            OnCallBack();
        };

    }

    void OnCallBack()
    {

        Debug.Log("旋转完毕");


    }

    void OnClosePopup()
    {

        // Sends 0, matching the 1 sent in OnInit, before closing.
        Singleton<PokerManager>.Instance.RequestMateInfo(0);
        DoClose();

    }

    void OnStartPokerCallBack(CMD_AT_S_StartCard info)
    {

        // Stops the repeating nudge so it does not fight the spring below.
        CancelInvoke("OnScrollMove");

        // The room switch waits for this spring to finish.
        SpringPanel temp = SpringPanel.Begin(mScrollPanel.gameObject, new Vector3(0, 0, 0), 5);

        temp.onFinished = () =>
        {
            OnGoRoomPanel(info);
        };

        // Any offset set here is eased in LateUpdate while the spring runs.
        OnResetItemPosition();
        PlayFinishAnimation();
    }

    void OnGoRoomPanel(CMD_AT_S_StartCard info)
    {

        Debug.Log("进入房间");

        // UIPokerRoomPanel reads this data as List<msgCardUser>; other types reach it as null.
        GUIPopupManager.Instance.ClosePopUp<UIPokerMatePopup>("UIPokerMatePopup");
        GUIPopupManager.Instance.ClosePopUp<UIPokerPopup>("UIPokerPopup");
        GameUIManager.mInstance.ChangeSession<UIPokerRoomPanel>(null, true, info.m_carduser);

    }

    void PlayFinishAnimation()
    {


    }

    void PlayStartAnimation()
    {


    }

    public override void PreClose()
    {
        // Removes the handler added in OnInit, so the event no longer reaches a closed popup.
        Singleton<EventManager>.Instance.RemoveEventListener<CMD_AT_S_StartCard>(EventId.PokerStartGame, OnStartPokerCallBack);

    }

    /// <summary>
    /// Maps the popup's root position into the scroll view's space and compares it with the clip
    /// region shrunk by height. finalClipRegion holds centre x, y and size z, w. With centre y 0
    /// and w 1000, it scrolls one way below -600 and the other way above 600.
    /// </summary>
    void OnScrollMove()
    {

        Vector4 clipRegion = this.mScroll.panel.finalClipRegion;

        Vector3 localPosition = this.mScroll.transform.InverseTransformPoint(this.transform.position);

        if (this.mScroll.canMoveVertically)
        {
            if (localPosition.y < (clipRegion.y - clipRegion.w + this.height))
            {
                this.mScroll.Scroll(delta1 / this.mScroll.scrollWheelFactor);
            }

            if (localPosition.y > (clipRegion.y + clipRegion.w - this.height))
            {

                this.mScroll.Scroll(-delta1 / this.mScroll.scrollWheelFactor);

            }
        }

        if (this.mScroll.canMoveHorizontally)
        {
            if (localPosition.x < (clipRegion.x - clipRegion.z + this.height))
            {
                this.mScroll.Scroll(delta1 / this.mScroll.scrollWheelFactor);
            }

            if (localPosition.x > (clipRegion.x + clipRegion.z - this.height))
            {
                this.mScroll.Scroll(-delta1 / this.mScroll.scrollWheelFactor);
            }
        }

    }

    /// <summary>
    /// Eases the panel and its clip offset toward their targets at 5 × deltaTime per frame.
    /// Clearing both offsets once within 0.1 world units (square 0.01) ends the easing.
    /// </summary>
    void LateUpdate()
    {

        if (this.offsetX != 0 || this.offsetY != 0)
        {

            this.panelTrans.position = Vector3.Lerp(panelTrans.position, targetPos, 5 * Time.deltaTime);

            this.mScroll.panel.clipOffset = Vector2.Lerp(this.mScroll.panel.clipOffset, tartgetOffset, 5 * Time.deltaTime);

            if ((targetPos - panelTrans.position).sqrMagnitude < 0.01f)
            {
                offsetX = 0;
                offsetY = 0;

            }

        }

    }

    /// <summary>
    /// If the root lies outside [leftX, rightX], the offset is its distance to the nearer edge. For
    /// example, with leftX -0.8 and x -1.0, offsetX is 0.2, so the panel target moves +0.2 and the
    /// clip offset target moves -72.
    /// </summary>
    void OnResetItemPosition()
    {

        if (this.mScroll != null && this.mScroll.panel != null)
        {
            panelTrans = this.mScroll.panel.cachedTransform;

            if (this.mScroll.canMoveHorizontally)
            {

                if (this.transform.position.x < this.leftX)
                {
                    offsetX = this.leftX - this.transform.position.x;
                }
                else if (this.transform.position.x > this.rightX)
                {
                    offsetX = this.rightX - this.transform.position.x;
                }
                else {
                    // Returning here also skips the vertical check when horizontal movement is
                    // allowed.
                    return;
                }

                targetPos = panelTrans.position + new Vector3(offsetX, 0, 0);

                // The clip offset moves against the panel, scaled by 360, so the visible content
                // stays in step with the move.
                tartgetOffset = this.mScroll.panel.clipOffset - new Vector2(360 * offsetX, 0);

            }

            if (this.mScroll.canMoveVertically)
            {

                if (this.transform.position.y < this.bottomY)
                {
                    offsetY = this.bottomY - this.transform.position.y;
                }
                else if (this.transform.position.y > this.topY)
                {
                    offsetY = this.topY - this.transform.position.y;
                }
                else {
                    return;
                }

                targetPos = panelTrans.position + new Vector3(0, offsetY, 0);

                tartgetOffset = this.mScroll.panel.clipOffset - new Vector2(0, 360 * offsetY);
            }


        }

    }



}

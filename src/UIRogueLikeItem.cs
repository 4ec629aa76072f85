/*
 * Builds the rogue-like map list. Each row shows one config entry with its name, required level
 * and lock state, plus create-room and matching buttons. Rows whose unlock level is above the
 * player's level get a mask and ignore both buttons. Both buttons also require physical power of
 * at least the entry's cost_day. Create-room asks UIRogueLikeMgr for a room and switches to the
 * room panel in the callback. Matching opens the match popup with the config row. Rows share a
 * toggle group in which selecting a row invokes the action from its data.
 */
using System;
using UnityEngine;
using cylemex;

public class UIRogueLikeItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        // Returns null when the prefab fails to load; a drag-scroll component is added only if the
        // prefab has none.
        GameObject prefab = ResourcesLoader.Load<GameObject>("RogueLike/UIRogueLikeRoomItem.prefab");
        if (prefab == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/UIRogueLikeRoomItem error");
            return null;
        }

        GameObject itemObj = GameObject.Instantiate(prefab, transform);
        UIRogueLikeItem item = itemObj.AddComponent<UIRogueLikeItem>();
        if (!itemObj.GetComponent<UIDragScrollView>())
        {
            itemObj.AddComponent<UIDragScrollView>();
        }

        item.Init(itemObj);
        return item;
    }
}

public class UIRogueLikeItemData : BaseData
{
    private int index;
    private ROGUELIKE rogueLike;

    /// <summary>
    /// Optional selection callback. It may be null, in which case selecting the row does nothing
    /// extra.
    /// </summary>
    private Action<UIRogueLikeItem> mAction;

    public UIRogueLikeItemData(int index, ROGUELIKE rogueLike,Action<UIRogueLikeItem> action = null)
    {
        this.index = index;
        this.rogueLike = rogueLike;
        mAction = action;
    }

    public override ulong GetID()
    {
        return base.GetID();
    }

    public int GetIndex()
    {
        return index;
    }
    
    public Action<UIRogueLikeItem> GetAction()
    {
        return mAction;
    }

    public ROGUELIKE GetData()
    {
        return rogueLike;
    }
}

public class UIRogueLikeItem : UICustomGridItem
{
    //数据
    public ROGUELIKE mRogueLikeData;
    private UIRogueLikeItemData mUIRogueLikeItemData;
    
    private UISprite mLockSprite;
    private UILabel mTitleNameLabel;
    private UILabel mRecommendLabel;
    private UIButton mCreateRoomBtn;
    private UIButton mMatchingBtn;
    private GameObject mMaskBg;
    private bool mIsActivity;

    private UIToggle mToggle;
    private Action<UIRogueLikeItem> mAction;

    public void Init(GameObject go)
    {
        mLockSprite = GameUtils.FindDeepChild<UISprite>(go, "LockSprite");
        mTitleNameLabel = GameUtils.FindDeepChild<UILabel>(go, "TitleNameLabel");
        mRecommendLabel = GameUtils.FindDeepChild<UILabel>(go, "RecommendLabel");
        mCreateRoomBtn = GameUtils.FindDeepChild<UIButton>(go, "CreateRoomBtn");
        mMatchingBtn = GameUtils.FindDeepChild<UIButton>(go, "MatchingBtn");
        mMaskBg = GameUtils.FindDeepChild(go, "MaskBg").gameObject;
        mToggle = go.GetComponent<UIToggle>();
    }

    /// <summary>
    /// Skips refreshing when given the same data reference. Click handlers are cleared before being
    /// re-added so each button keeps a single handler.
    /// </summary>
    public override void Refresh(object data)
    {
        if ((UIRogueLikeItemData) data == mUIRogueLikeItemData)
        {
            return;
        }
        mUIRogueLikeItemData = (UIRogueLikeItemData) data;
        mRogueLikeData = mUIRogueLikeItemData.GetData();
        
        // True means locked. For example, a player at level 10 with unlock 12 gets the mask and
        // the DS_Lock sprite, and both buttons return early.
        mIsActivity = RefreshMaskState();
        mMaskBg.SetActive(mIsActivity);
        
        mTitleNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mRogueLikeData.mapname_key);;
        mRecommendLabel.text = string.Format(StringManager.Instance.GetString("RogueLike_OpenLevel"),mRogueLikeData.unlock);
        mCreateRoomBtn.onClick.Clear();
        mMatchingBtn.onClick.Clear();
        EventDelegate.Add(mCreateRoomBtn.onClick, OnCreateRoomClick);
        EventDelegate.Add(mMatchingBtn.onClick, OnMatchingClick);
        
        mAction = mUIRogueLikeItemData.GetAction();
        
        // The toggle handler is attached only on the first refresh. The row with index 0 is
        // switched on before that, so its initial selection does not run the action.
        if (mToggle.onChange.Count==0)
        {
            if (mUIRogueLikeItemData.GetIndex() == 0)
            {
                mToggle.Set(true);
            }
            EventDelegate.Add(mToggle.onChange,OnItemClick);
        }
    }

    /// <summary>
    /// Fires only on the change to on, not when a toggle in the group switches off.
    /// </summary>
    private void OnItemClick()
    {
        if (mToggle.value && mAction != null)
        {
            mAction(this);
        }
    }

    //等级不足
    private bool RefreshMaskState()
    {
        if (MainCtroller._instance.m_UserInfo.u_level >= mRogueLikeData.unlock)
        {
            mLockSprite.spriteName = "DS_UnLock";
            return false;
        }
        mLockSprite.spriteName = "DS_Lock";
        return true;
    }

    
    //建立房间
    private void OnCreateRoomClick()
    {
        if (mIsActivity)
        {
            return;
        }

        //体力不足处理
        if (!GetPhysicalPowerState())
        {
            // The failure alert is delayed: 1.5 and 20 are passed straight to DelayAlert.
            Singleton<AlertManager>.Instance.DelayAlert(StringManager.Instance.GetString("PhysicalPowerError1"), 1.5f, 20);
            return;
        }
        Singleton<UIRogueLikeMgr>.Instance.RequestCreateRoom(mRogueLikeData.id, OnGORoomCallBack);
    }

    private void ANewSendCreateRoomMessage()
    {
        Singleton<UIRogueLikeMgr>.Instance.RequestCreateRoom(mRogueLikeData.id);
    }

    /// <summary>
    /// Runs after the room request callback and switches the UI to the room panel.
    /// </summary>
    private void OnGORoomCallBack()
    {
        GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null,true,null,false);
    }
    
    //开始匹配
    private void OnMatchingClick()
    {
        if (mIsActivity)
        {
            return;
        }

        //体力不足处理
        if (!GetPhysicalPowerState())
        {
            Singleton<AlertManager>.Instance.DelayAlert(StringManager.Instance.GetString("PhysicalPowerError1"), 1.5f, 20);
            return;
        }
        GUIPopupManager.Instance.CreatePopup<UIRogueLikeMatePopup>(null, mRogueLikeData);
    }

    //体力校验
    private bool GetPhysicalPowerState()
    {
        // Passes when power equals the cost, e.g. 10 power against cost_day 10.
        if (MainCtroller._instance.m_UserInfo.u_physicalpower >= mRogueLikeData.cost_day)
        {
            return true;
        }
        return false;
    }
}

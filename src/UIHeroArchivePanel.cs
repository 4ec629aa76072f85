/*
 * Hero archive screen. The panel takes the shared handbook dictionary from HeroArchiveManager and
 * wires one toggle per hero career. When a toggle becomes checked, it fills the item grid with
 * that career's entries and updates the collected count, the percentage and the fill shade. Each
 * cell shows an activated hero in colour with its order sprite, or a shadow of its icon when not
 * yet activated. Clicking a cell asks HeroArchiveManager for that hero's archive details, and the
 * reply opens the archive popup.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CMD_GameServer;
using PublicMessage;
using cylemex;

public class UIHeroArchiveItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("HeroPanel/ArchiveHeroItem");
        if (prefab == null)
        {
            return null;
        }

        GameObject go = GameObject.Instantiate<GameObject>(prefab, transform);
        UIHeroArchiveItem item = go.AddComponent<UIHeroArchiveItem>();
        if (!go.GetComponent<UIDragScrollView>())
        {
            go.AddComponent<UIDragScrollView>();
        }
        item.Init(go);

        return item;
    }
}

public class UIHeroArchiveItemData : BaseData
{
    private HeroArchiveData mHeroData = null;
    private HERO_INFO mHeroInfo = null;

    private int mIndex = -1;

    public Action<UIHeroArchiveItem> mAction;

    public UIHeroArchiveItemData(int index, HeroArchiveData data, Action<UIHeroArchiveItem> action)
    {
        mIndex = index;
        GetData = data;
        mAction = action;
    }

    public int GetIndex()
    {
        return mIndex;
    }

    /// <summary>
    /// The ID is the table id of the hero held in the data.
    /// </summary>
    public override ulong GetID()
    {
        return mHeroInfo.id;
    }

    /// <summary>
    /// Setting the data also caches its mHeroInfo, which GetID and GetHeroInfo read, so assigning
    /// null throws.
    /// </summary>
    public HeroArchiveData GetData
    {
        get { return mHeroData; }
        set 
        {
            mHeroData = value;
            mHeroInfo = mHeroData.mHeroInfo;
        }
    }

    public HERO_INFO GetHeroInfo()
    {
        return mHeroInfo;
    }
}

public class UIHeroArchiveItem : UICustomGridItem
{
    private UISprite mOrder;
    private UISprite mIcon;
    private UISprite mNameBg;
    private UISprite mFadeBg;
    private UISprite mShadowSprite;

    private UILabel mNameLabel;
    public UIHeroArchiveItemData mHeroData;

    public Action<UIHeroArchiveItem> mAction;
    /// <summary>
    /// The panel's click handler reads this field to know which hero's archive to request.
    /// </summary>
    public HeroArchiveData mData;
    //初始化Item的界面元素
    internal void Init(GameObject obj)
    {
        mOrder = GameUtils.FindDeepChild<UISprite>(obj, "Order", true);
        mIcon = GameUtils.FindDeepChild<UISprite>(obj, "Icon", true);
        mNameBg = GameUtils.FindDeepChild<UISprite>(obj, "NameBG", true);
        mFadeBg = GameUtils.FindDeepChild<UISprite>(obj, "FadeBG", true);
        mShadowSprite = mFadeBg.transform.Find("ShadowSprite").GetComponent<UISprite>();
        mNameLabel = GameUtils.FindDeepChild<UILabel>(obj, "NameLabel", true);

        // The listener is attached to the item's own GameObject, so the whole cell is clickable.
        // This works because the grid adds this component to the same object before calling Init.
        UIEventListener.Get(gameObject).onClick += ItemClick;
    }

    //根据数据更新Item的界面元素
    public override void Refresh(object data)
    {
        // Compares by reference, so the same data object coming back skips the redraw. A changed
        // activation state shows only with a new data object.
        if ((UIHeroArchiveItemData)data == mHeroData)
        {
            return;
        }

        mHeroData = (UIHeroArchiveItemData)data;

        mAction = mHeroData.mAction;
        mData = mHeroData.GetData;
        RefreshItem(mData);
    }

    private void RefreshItem(HeroArchiveData data)
    {
        // An inactive entry shows the faded cover with a shadow of the hero icon and the order
        // sprite for order 1, whatever the hero's real order. An active entry shows the real icon
        // and order.
        mFadeBg.gameObject.SetActive(!data.mIsActivate);
        mIcon.gameObject.SetActive(data.mIsActivate);

        if (data.mIsActivate)
        {
            mOrder.spriteName = GameUtils.HeroOrderSpriteName((uint)mHeroData.GetHeroInfo().order);
            mIcon.spriteName = mHeroData.GetHeroInfo().icon;
        }
        else
        {
            mShadowSprite.spriteName = mHeroData.GetHeroInfo().icon;
            mOrder.spriteName = GameUtils.HeroOrderSpriteName(1);
        }

        mNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(data.mHeroInfo.name_key);
    }

    private void ItemClick(GameObject go)
    {
        if (null != mAction)
        {
            mAction(this);
        }
    }
}

public class UIHeroArchivePanel : GameUISession
{
    private GameObject mCloseBtn;
    private GameObject mToggleBar;
    /// <summary>
    /// Holds up to seven career toggles; slot i is the toggle on the i-th child of the bar's grid.
    /// </summary>
    private UIToggle[] mHeroTypeToggle = new UIToggle[7];

    private UISprite mScrollBG;
    private UISprite mPercentIcon;
    private UISprite mPercentShadeBg;

    private GameObject mHeroGatherBar;
    private UILabel mHeroCountLabel;
    private UILabel mHeroPercentLabel;
    private UILabel mHeroGatherLabel;

    private GameObject mHeroArchiveItemBar;
    private GameObject mGrid;
    private UIHeroArchiveItemGrid mHeroItemGrid;

    private List<msgHeroInfo> mHeroInfo = new List<msgHeroInfo>();
    private List<HERO_INFO> mHeroItemInfo = new List<HERO_INFO>();
    /// <summary>
    /// This is the same dictionary instance the manager keeps, so activations made through
    /// RefreshArchiveHeroInfo appear the next time a toggle rebuilds the grid.
    /// </summary>
    private Dictionary<int, HeroArchiveData> mAllHeroData = new Dictionary<int, HeroArchiveData>();

    protected override void OnPostLoadGUI(object data = null)
    {
        // InitGameObject must run before InitGridInfo, because InitGridInfo adds the grid
        // component to the mGrid object that InitGameObject finds.
        mAllHeroData = Singleton<HeroArchiveManager>.Instance.GetArchiveHeroInfo();
        InitGameObject();
        InitGridInfo();
        InitData();
    }

    private void InitGridInfo()
    {
        mHeroItemGrid=mGrid.AddComponent<UIHeroArchiveItemGrid>();
        mHeroItemGrid.maxPerLine = 5;
        mHeroItemGrid.cellWidth = 205;
        mHeroItemGrid.cellHeight = 284;
        mHeroItemGrid.xOffset = 140;
        mHeroItemGrid.yOffset = 140;

        mHeroItemGrid.bgScrollView = mHeroArchiveItemBar.transform.Find("HeroArchiveItemBG").GetComponent<UIDragScrollView>();
    }

    private void InitGameObject()
    {
        mCloseBtn = GameUtils.FindDeepChild(gameObject, "CloseBtn").gameObject;
        UIEventListener.Get(mCloseBtn).onClick += OnClosePanel;
        
        mToggleBar = GameUtils.FindDeepChild(gameObject, "HeroTypeBar").gameObject;
        mScrollBG = GameUtils.FindDeepChild<UISprite>(gameObject, "ScrollBG", true);
        Transform grid = GameUtils.FindDeepChild(mToggleBar, "Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            // index is copied on each pass so every toggle's delegate keeps its own value. The
            // child's position is both its career type, where 0 means all heroes in
            // GetDifferentHeroType, and the suffix of the HeroCareer_ string key for its label.
            int index = i;
            UILabel label = grid.GetChild(i).Find("Label").GetComponent<UILabel>();
            label.text = Singleton<StringManager>.Instance.GetString("HeroCareer_" + index);
            UIToggle toggle = grid.GetChild(i).GetComponent<UIToggle>();
            EventDelegate.Add(toggle.onChange, delegate() { OnToggleEvent(toggle,index); });
            mHeroTypeToggle[i] = toggle;
        }

        mPercentIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "PercentIcon", true);
        mPercentShadeBg = GameUtils.FindDeepChild<UISprite>(mPercentIcon.gameObject, "ShadeBG", true);

        mHeroGatherBar = GameUtils.FindDeepChild(gameObject, "HeroGatherBar").gameObject;
        mHeroCountLabel = GameUtils.FindDeepChild<UILabel>(mHeroGatherBar, "HeroCountLabel", true);
        mHeroPercentLabel = GameUtils.FindDeepChild<UILabel>(mHeroGatherBar, "HeroPercentLabel", true);
        mHeroGatherLabel = GameUtils.FindDeepChild<UILabel>(mHeroGatherBar, "HeroGatherLabel", true);

        mHeroArchiveItemBar = GameUtils.FindDeepChild(gameObject, "HeroArchiveItemBar").gameObject;
        mGrid = GameUtils.FindDeepChild(mHeroArchiveItemBar, "Grid").gameObject;

        mHeroGatherLabel.text = Singleton<StringManager>.Instance.GetString("HeroArchiveGather");
    }

    private void OnToggleEvent(UIToggle toggle,int type)
    {
        // onChange fires on both check and uncheck. Acting only on the toggle that became checked
        // rebuilds the grid once per switch.
        if (toggle.value == true)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            CreateHeroItem(GetDifferentHeroType(mAllHeroData, type));
        }
    }

    private void CreateHeroItem(Dictionary<int,HeroArchiveData> dic)
    {
        // Old data is cleared before adding. Index follows the dictionary's enumeration order, so
        // cells appear in that order.
        mHeroItemGrid.ClearData();

        int index = 0;
        int actualCount = 0;
        foreach (KeyValuePair<int, HeroArchiveData> kv in dic)
        {
            UIHeroArchiveItemData data = new UIHeroArchiveItemData(index, kv.Value, OnHeroItemClick);
            index++;
            mHeroItemGrid.AddData(data);
            if (kv.Value.mIsActivate == true)
            {
                actualCount++;
            }
        }

        RefreshCountLabel(dic.Count, actualCount);

        mHeroItemGrid.Reposition(true, true);
        mHeroItemGrid.SetDragAmount(0);

        mHeroItemGrid.SetFocus();
    }

    private void RefreshCountLabel(int AllCount,int actualCount)
    {
        // Example: 12 of 48 collected shows 12/48 and 25%, with a shade fill of 0.75. The
        // percentage is truncated, so 1 of 3 shows 33%.
        mHeroCountLabel.text = string.Format("{0}{1}{2}", actualCount, "/", AllCount);
        float tempPercent = ((float)actualCount / (float)AllCount) * 100;
        mHeroPercentLabel.text = string.Format("{0}{1}", (int)tempPercent, "%");
        mPercentShadeBg.fillAmount = 1 - ((float)actualCount / (float)AllCount);
    }

    private void OnHeroItemClick(UIHeroArchiveItem item)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Passes the cell's HeroArchiveData. The manager caches it until the server's reply fills
        // in its archive info and opens the popup.
        Singleton<HeroArchiveManager>.Instance.HeroArchiveInfoRequest(item.mData);
    }

    private void InitData()
    {

    }

    private Dictionary<int, HeroArchiveData> GetDifferentHeroType(Dictionary<int, HeroArchiveData> dic, int type)
    {
        // Type 0 returns the input dictionary itself, not a copy. Any other type builds a new
        // dictionary of the heroes whose career equals type, keyed by handbook as in the source,
        // so keys cannot collide.
        if (type == 0)
        {
            return dic;
        }

        Dictionary<int, HeroArchiveData> retDic = new Dictionary<int, HeroArchiveData>();
        foreach (KeyValuePair<int, HeroArchiveData> kv in dic)
        {
            if (kv.Value.mHeroInfo.career==type)
            {
                retDic.Add(kv.Value.mHeroInfo.handbook,kv.Value);
            }
        }

        return retDic;
    }

    private void OnClosePanel(GameObject go)
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {

    }

    public void RefreshAnimatiorInfo()
    {
        mToggleBar.GetComponent<UIWidget>().alpha = 255;
        mScrollBG.alpha = 255;
    }
}

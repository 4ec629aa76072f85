/*
 * Shows the player's heroes in a scrolling grid, filtered first by a row of category toggles and,
 * for every category but the first, by a second row of sub-category buttons built at run time.
 * Whenever a selection changes, the filtered list is fetched from the hero bag manager, stored in
 * MainCtroller._instance.ATypeHeroInfoList and turned into grid items. The count label and the
 * details page both read that shared list. The hero bag manager's HeroShowType and mHeroBagType
 * remember the chosen category and sub-button, so the same filter can be restored when the panel
 * opens again. A hero click either hands the hero to a room callback or opens the details session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// 英雄背包界面
/// </summary>
public class UIHeroBagPanel : GameUISession
{
    /// <summary>
    /// Created and laid out in StartInit, so it must exist before any selection reaches
    /// CreateHeroItem.
    /// </summary>
    private UICommonHeroItemGrid heroItemGrid;
    private UnityEngine.Transform backMainPage_Btn;
    /// <summary>
    /// Filled on first access by SetButtonKind. The position of each child under "AllToggleBar" is
    /// treated as the integer value of a HeroSelectType.
    /// </summary>
    private GameObject[] cardType_Btns;
    [HideInInspector]
    public CardRoleControl _CardRoleControl;
    /// <summary>
    /// Assigned in OnPostLoadGUI to this panel's own component.
    /// </summary>
    public static UIHeroBagPanel _CardRoleView;
    private Transform addCapacity_Btn;
    /// <summary>
    /// When set, clicking a hero calls this item's action with the hero's info instead of opening
    /// the details page.
    /// </summary>
    UIRogueLikeUserItem.RoomItemInfo mRoomItemInfo;

    public UnityEngine.Transform BackMainPage_Btn
    {
        get
        {
            // Found by a deep search on first use and cached in the field afterwards, like the
            // other lookups below.
            return backMainPage_Btn ?? (backMainPage_Btn = GameUtils.FindDeepChild(gameObject, "ReturnMainPage_Btn"));
        }
    }

    public GameObject[] CardType_Btns
    {
        get
        {
            // SetButtonKind also assigns the field, and it only runs while the field is null, so
            // the toggle handlers are bound once.
            return cardType_Btns ?? (cardType_Btns = SetButtonKind(GameUtils.FindDeepChild(gameObject, "AllToggleBar")));
        }
    }

    private UnityEngine.GameObject selectHeroTypeBar;
    public UnityEngine.GameObject SelectHeroTypeBar
    {
        get
        {
            return selectHeroTypeBar ?? (selectHeroTypeBar = GameUtils.FindDeepChild(gameObject, "HeroTagSelectBar").gameObject);
        }
    }

    private UIGrid selectHeroTypeGrid;
    public UIGrid SelectHeroTypeGrid
    {
        get
        {
            return selectHeroTypeGrid ?? (selectHeroTypeGrid = GameUtils.FindDeepChild(SelectHeroTypeBar, "Grid").GetComponent<UIGrid>());
        }
    }

    private UnityEngine.GameObject heroItemShowBar;
    public UnityEngine.GameObject HeroItemShowBar
    {
        get
        {
            return heroItemShowBar ?? (heroItemShowBar = GameUtils.FindDeepChild(gameObject, "HeroItemShowBar").gameObject);
        }
    }

    private UISprite selectHeroBGWidget;
    public UISprite SelectHeroBGWidget
    {
        get
        {
            return selectHeroBGWidget ??
                (selectHeroBGWidget = GameUtils.FindDeepChild(HeroItemShowBar, "HeroItemShowBG").GetComponent<UISprite>());
        }
    }

    private GameObject selectItemPrefab;
    public GameObject SelectItemPrefab
    {
        get
        {
            // Loaded once and used as the template for every sub-category button that
            // InitHeroTypeInfo creates.
            return selectItemPrefab ?? (selectItemPrefab = ResourcesLoader.Load<GameObject>("RunePanel/RuneSelectBtn"));
        }
    }

    private UnityEngine.Transform gridParent;
    private UILabel showCount_Label;

    public UnityEngine.Transform GridParent
    {
        get
        {
            return gridParent ?? (gridParent = GameUtils.FindDeepChild(gameObject, "ItemGrid"));
        }
    }

    public UnityEngine.Transform AddCapacity_Btn
    {
        get
        {
            return addCapacity_Btn ?? (addCapacity_Btn = GameUtils.FindDeepChild(gameObject, "AddCapacity_Btn"));            
        }
    }

    private UILabel ShowCount_Label
    {
        get
        {
            return showCount_Label ?? (showCount_Label = GameUtils.FindDeepChild(gameObject, "ShowRoleNum_Label").GetComponent<UILabel>());
        }
    }


    /// <summary>
    /// The type of data picks a mode: a room item switches hero clicks to its callback, and a
    /// main-line task type is passed to the task manager.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        if (data != null)
        {
            if (data is UIRogueLikeUserItem.RoomItemInfo)
            {
                mRoomItemInfo = (UIRogueLikeUserItem.RoomItemInfo)data;
            }
            else if (data is MainLineTaskItemType)
            {
                Singleton<MainLineTaskManager>.Instance.mainLineTaskType = (MainLineTaskItemType)data;
            }
        }
        MainCtroller._instance.userManager.DisplayUIUserInfo(null);
        // Paired with the unsubscribe in OnPreDestroyGUI, so capacity refreshes update this label
        // only while the panel is alive.
        MainCtroller._instance.heroBagManager.OnRefreshHeroBagCapacity += UpdateHeroCount;
        _CardRoleView = gameObject.GetComponent<UIHeroBagPanel>();
        // Added before StartInit runs, and initialised with this panel only after the hero grid
        // exists.
        _CardRoleControl = gameObject.AddComponent<CardRoleControl>();
        StartInit();
        _CardRoleControl.Init(this);
        UIEventListener.Get(BackMainPage_Btn.gameObject).onClick = BackClick;
        UIEventListener.Get(AddCapacity_Btn.gameObject).onClick = HeroBagExpand;
        // Called last so the grid and the toggle handlers are ready before a toggle is set on.
        InitHeroItemInfo();
        
    }
    void StartInit()
    {
        heroItemGrid = GridParent.gameObject.AddComponent<UICommonHeroItemGrid>();
        heroItemGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        // With vertical arrangement, items are placed five per line at the cell sizes and offsets
        // below.
        heroItemGrid.maxPerLine = 5;
        heroItemGrid.cellWidth = 197;
        heroItemGrid.cellHeight = 165;
        heroItemGrid.xOffset = 90;
        heroItemGrid.yOffset = 85;
        heroItemGrid.bgScrollView = SelectHeroBGWidget.GetComponent<UIDragScrollView>();
    }
    /// <summary>
    /// 英雄背包扩容
    /// </summary>
    /// <param name="go"></param>
    void HeroBagExpand(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Expansion stops after 40 purchases; from 40 on, only an error alert is shown and no
        // popup opens.
        if (MainCtroller._instance.m_UserInfo.u_herobagbuycount >= 40)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("HeroBagExpandError"), 1.5f, 20);
            return;
        }
        GUIPopupManager.Instance.CreatePopup<UIHeroBagExpandPopUp>(null, BagType.HeroBag, false, false, 0);
    }
    /// <summary>
    /// 英雄卡池页面按钮事件
    /// </summary>
    private void BackClick(GameObject go)
    {
        // Resets the shared selection state so the next opening starts at the Level category with
        // no remembered sub-button, then empties the shared list before leaving.
        Singleton<MainLineTaskManager>.Instance.mainLineTaskType = MainLineTaskItemType.Null;
        MainCtroller._instance.heroBagManager.mHeroBagType = null;
        MainCtroller._instance.heroBagManager.HeroShowType = HeroSelectType.Level;
        MainCtroller._instance.ATypeHeroInfoList.Clear();
        GameUIManager.mInstance.GoBackSession();        
    }
    /// <summary>
    /// 初始化英雄卡片信息
    /// </summary>
    void InitHeroItemInfo()
    {
        for (int i = 0; i < CardType_Btns.Length; i++)
        {
            // Turns on the toggle whose index equals the remembered HeroShowType. This uses the
            // same index-to-type mapping that GetClickHeroType writes back.
            if ((int)MainCtroller._instance.heroBagManager.HeroShowType == i)
            {
                UIToggle toggle = CardType_Btns[i].GetComponent<UIToggle>();
                toggle.Set(true);
            }
        }
    }
    /// <summary>
    /// 初始化大类英雄按钮
    /// </summary>
    /// <param name="obj"></param>
    GameObject[] SetButtonKind(Transform obj)
    {
        cardType_Btns = new GameObject[obj.childCount];
        for (int i = 0; i < cardType_Btns.Length; i++)
        {
            cardType_Btns[i] = obj.GetChild(i).gameObject;
            // Copies the loop counter so that each closure keeps its own index rather than sharing
            // the loop variable.
            int num = i;
            UIToggle toggle = cardType_Btns[num].GetComponent<UIToggle>();
            EventDelegate.Add(toggle.onChange, () =>
            {
                OnCutSelectClick(toggle, num);
            });
        }
        return cardType_Btns;
    }
    /// <summary>
    /// 等级 品质 取业 种族 的英雄类型界面点击选择
    /// </summary>
    /// <param name="toggle"></param>
    /// <param name="value"></param>
    void OnCutSelectClick(UIToggle toggle, int value)
    {
        // onChange also fires for the toggle being switched off, so only the toggle that turned on
        // does any work.
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            switch (value)
            {
                case 0:
                    // The first category has no sub-buttons, so it hides their bar and lists
                    // heroes by Level with a sub-value of 0.
                    if (SelectHeroTypeBar.activeSelf)
                    {
                        SelectHeroTypeBar.SetActive(false);
                    }
                    MainCtroller._instance.ATypeHeroInfoList = MainCtroller._instance.heroBagManager.GetCardRoleData(MainCtroller._instance.AllHeroInfoDic, HeroSelectType.Level, 0);
                    CreateHeroItem(MainCtroller._instance.ATypeHeroInfoList);
                    break;
                default:
                    // Every other category shows the sub-button bar and rebuilds it; the
                    // sub-button that gets set on is what fills the hero list.
                    if (!SelectHeroTypeBar.activeSelf)
                    {
                        SelectHeroTypeBar.SetActive(true);
                    }
                    InitHeroTypeInfo(value);
                    break;
            }
            // Runs after InitHeroTypeInfo has read mHeroBagType, so a remembered sub-button is
            // restored once and then forgotten.
            if (MainCtroller._instance.heroBagManager.mHeroBagType != null)
            {
                MainCtroller._instance.heroBagManager.mHeroBagType = null;
            }
        }
    }
    /// <summary>
    /// 初始化小类界面英雄按钮
    /// </summary>
    void InitHeroTypeInfo(int value)
    {
        // Removes the previous category's buttons first, so only the buttons of the current
        // category remain in the grid.
        NGUITools.DestroyChildren(SelectHeroTypeGrid.transform);
        HeroBagType HeroType = MainCtroller._instance.heroBagManager.mHeroBagType;
        switch (value)
        {
            case 1:
                // Quality buttons are made for values 4 down to 1, so the grid lists them in the
                // order 4, 3, 2, 1.
                for (int i = 4; i > 0; i--)
                {
                    GameObject go = NGUITools.AddChild(SelectHeroTypeGrid.gameObject,SelectItemPrefab);
                    int num = i;
                    HeroBagTagType heroBagTagType = go.AddComponent<HeroBagTagType>();
                    heroBagTagType.InitData(num, (HeroSelectType)value);
                    go.GetComponent<UISprite>().spriteName = GameUtils.SelectHeroOrderSpriteName((uint)num, false);
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = GameUtils.SelectHeroOrderSpriteName((uint)num,true);
                    UIToggle toggle = go.GetComponent<UIToggle>();
                    // A remembered sub-button is used only if it is marked IsStart and belongs to
                    // this same category; otherwise the default below is chosen.
                    if (HeroType != null && HeroType.IsStart && (int)HeroType.HeroType == value)
                    {
                        if (i == HeroType.Index)
                        {
                            toggle.Set(true);
                        }
                    }
                    else
                    {
                        // With no remembered selection, quality 4 (the first button) starts
                        // selected.
                        if (i == 4)
                            toggle.Set(true);
                    }
                    // Each button's toggle filters by its own captured value when it turns on.
                    EventDelegate.Add(toggle.onChange, () =>
                    {
                        CreateQualityTypeHeroItem(toggle, num);
                    });
                }
                break;
            case 2:
                // Profession buttons run from 1 to 6, with 1 selected by default.
                for (int i = 1; i < 7; i++)
                {
                    GameObject go = NGUITools.AddChild(SelectHeroTypeGrid.gameObject, SelectItemPrefab);
                    int num = i;
                    HeroBagTagType heroBagTagType = go.AddComponent<HeroBagTagType>();
                    heroBagTagType.InitData(num, (HeroSelectType)value);
                    go.GetComponent<UISprite>().spriteName = GameUtils.SelectHeroCareerSpriteName((uint)num,false);
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = GameUtils.SelectHeroCareerSpriteName((uint)num,true);
                    UIToggle toggle = go.GetComponent<UIToggle>();
                    if (HeroType != null && HeroType.IsStart && (int)HeroType.HeroType == value)
                    {
                        if (i == HeroType.Index)
                        {
                            toggle.Set(true);
                        }

                    }
                    else
                    {
                        if (i == 1)
                            toggle.Set(true);
                    }
                    EventDelegate.Add(toggle.onChange, () =>
                    {
                        CreateProfessionTypeHeroItem(toggle, num);
                    });
                }
                break;
            case 3:
                // Race buttons run from 1 to 8, with 1 selected by default.
                for (int i = 1; i < 9; i++)
                {
                    GameObject go = NGUITools.AddChild(SelectHeroTypeGrid.gameObject, SelectItemPrefab);
                    int num = i;
                    HeroBagTagType heroBagTagType = go.AddComponent<HeroBagTagType>();
                    heroBagTagType.InitData(num, (HeroSelectType)value);
                    go.GetComponent<UISprite>().spriteName = GameUtils.SelectHeroRaceSpriteName((uint)num, false);
                    go.transform.Find("Sprite").GetComponent<UISprite>().spriteName = GameUtils.SelectHeroRaceSpriteName((uint)num, true);
                    UIToggle toggle = go.GetComponent<UIToggle>();
                    if (HeroType != null && HeroType.IsStart && (int)HeroType.HeroType == value)
                    {
                        if (i == HeroType.Index)
                        {
                            toggle.Set(true);
                        }

                    }
                    else
                    {
                        if (i == 1)
                            toggle.Set(true);
                    }
                    EventDelegate.Add(toggle.onChange, () =>
                    {
                        CreateRaceTypeHeroItem(toggle, num);
                    });
                }
                break;
        }
        // Asks the grid to lay out the buttons it just received as children.
        SelectHeroTypeGrid.repositionNow = true;
    }
    /// <summary>
    /// 品质类型英雄item创建
    /// </summary>
    void CreateQualityTypeHeroItem(UIToggle toggle,int value)
    {
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            MainCtroller._instance.ATypeHeroInfoList = MainCtroller._instance.heroBagManager.GetCardRoleData(MainCtroller._instance.AllHeroInfoDic, HeroSelectType.Quality, value);
            CreateHeroItem(MainCtroller._instance.ATypeHeroInfoList);
        }
    }
    /// <summary>
    /// 职业类型英雄item创建
    /// </summary>
    void CreateProfessionTypeHeroItem(UIToggle toggle, int value)
    {
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            MainCtroller._instance.ATypeHeroInfoList = MainCtroller._instance.heroBagManager.GetCardRoleData(MainCtroller._instance.AllHeroInfoDic, HeroSelectType.Profession, value);
            CreateHeroItem(MainCtroller._instance.ATypeHeroInfoList);
        }
    }
    /// <summary>
    /// 种族类型英雄item创建
    /// </summary>
    void CreateRaceTypeHeroItem(UIToggle toggle, int value)
    {
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            // Race buttons filter with HeroSelectType.Function as the type passed to
            // GetCardRoleData.
            MainCtroller._instance.ATypeHeroInfoList = MainCtroller._instance.heroBagManager.GetCardRoleData(MainCtroller._instance.AllHeroInfoDic, HeroSelectType.Function, value);
            CreateHeroItem(MainCtroller._instance.ATypeHeroInfoList);
        }
    }
    /// <summary>
    /// 创建英雄Item
    /// </summary>
    /// <param name="heroInfos"></param>
    void CreateHeroItem(List<PublicMessage.msgHeroInfo> heroInfos)
    {
        // Reads the count of the shared list, so each caller stores the new list before calling
        // this method.
        UpdateHeroCount(MainCtroller._instance.m_UserInfo.u_herobagcapacity);
        // Old items are cleared first, so the grid holds only the list passed in.
        heroItemGrid.ClearData();
        for (int i = 0; i < heroInfos.Count; i++)
        {
            // The index i goes to the item data, and ItemClick is given as its click callback.
            UICommonHeroData data = new UICommonHeroData(i, 1.3f, false, ItemClick, false, false);
            data.heroInfo = heroInfos[i];
            heroItemGrid.AddData(data);
        }
        heroItemGrid.Reposition(true, true);
        // Scrolls back to the top and focuses the first item, so every new filter starts from its
        // beginning.
        heroItemGrid.SetDragAmount(0);
        heroItemGrid.SetFocus(0);
    }
    /// <summary>
    /// item项点击事件
    /// </summary>
    void ItemClick(UICommonHeroItem heroItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (mRoomItemInfo != null)
        {
            if (mRoomItemInfo.mAction != null)
            {
                mRoomItemInfo.mAction(heroItem.msgheroInfo);
            }
        }
        else
        {
            // Saves the current category and sub-button before leaving, so they can be restored
            // when this panel opens again.
            GetClickHeroType();
            MainCtroller._instance.heroBagManager.mHeroInfoDic.Clear();
            // The manager's map is cleared so it holds one entry: the clicked hero's ID mapped to
            // the current filtered list.
            MainCtroller._instance.heroBagManager.mHeroInfoDic.Add(heroItem.heroData.GetID(), MainCtroller._instance.ATypeHeroInfoList);
            GameUIManager.mInstance.ChangeSession<UIHeroBagDetailsPanel>(null, true, heroItem.heroData.GetID(), false, false);
        }    
    }
    /// <summary>
    /// 获取当前选中类型
    /// </summary>
    void GetClickHeroType()
    {
        // Records the first category toggle that is on, cast from its index to HeroSelectType.
        for (int i = 0; i < CardType_Btns.Length; i++)
        {
            UIToggle toggle = CardType_Btns[i].GetComponent<UIToggle>();
            if (toggle.value)
            {
                MainCtroller._instance.heroBagManager.HeroShowType = (HeroSelectType)i;
                break;
            }
        }
        for (int i = 0; i < SelectHeroTypeGrid.transform.childCount; i++)
        {
            UIToggle toggle = SelectHeroTypeGrid.transform.GetChild(i).GetComponent<UIToggle>();
            if (toggle.value)
            {
                HeroBagTagType heroType = SelectHeroTypeGrid.transform.GetChild(i).GetComponent<HeroBagTagType>();
                // Stored with IsStart true, which InitHeroTypeInfo checks before it restores this
                // sub-button.
                MainCtroller._instance.heroBagManager.mHeroBagType = new HeroBagType(heroType.Index, heroType.HeroType, true);
                break;
            }
        }
    }
    /// <summary>
    /// 刷新英雄数量显示
    /// </summary>
    public void UpdateHeroCount(uint herobagcapacity)
    {
        // Shows the shared list's size over the capacity; for example, 12 heroes with a capacity
        // of 50 shows "12/50".
        ShowCount_Label.text = string.Format("{0}{1}{2}", MainCtroller._instance.ATypeHeroInfoList.Count, "/", herobagcapacity);
    }
    protected override void OnPreDestroyGUI()
    {
        MainCtroller._instance.userManager.HideUIUserInfo(null);
        // Removes the handler that OnPostLoadGUI added.
        MainCtroller._instance.heroBagManager.OnRefreshHeroBagCapacity -= UpdateHeroCount;
    }
    /// <summary>
    /// 设置页面探索背景透明度
    /// </summary>
    public void RefreshBGAnimatiorInfo()
    {
        // The "BG" child is looked up by direct path on every call, not cached.
        UISprite cardBG = transform.Find("BG").GetComponent<UISprite>();
        cardBG.alpha = 255;
    }
    /// <summary>
    /// 设置页面探索Toggle透明度
    /// </summary>
    public void RefreshToggleAnimatiorInfo()
    {
        UIWidget toggleRoot = GameUtils.FindDeepChild<UIWidget>(gameObject,"AllToggleBar",true);
        toggleRoot.alpha = 255;
    }
}
/// <summary>
/// 卡片类型选择
/// </summary>
public class HeroBagTagType : MonoBehaviour
{
    /// <summary>
    /// Holds the value and category of one sub-category button; GetClickHeroType reads it to build
    /// a HeroBagType.
    /// </summary>
    public bool IsStart = false;
    public int Index;
    public HeroSelectType HeroType;
    public void InitData(int index, HeroSelectType heroSelectType, bool start = false)
    {
        Index = index;
        HeroType = heroSelectType;
        IsStart = start;
    }
}
/// <summary>
/// 判断是否点击过按钮
/// </summary>
public class HeroBagType
{
    /// <summary>
    /// Snapshot of the chosen sub-button kept on the hero bag manager; IsStart marks it as ready to
    /// restore.
    /// </summary>
    public bool IsStart = false;
    public int Index;
    public HeroSelectType HeroType;
    public HeroBagType(int index, HeroSelectType heroSelectType, bool start = false)
    {
        Index = index;
        HeroType = heroSelectType;
        IsStart = start;
    }
}

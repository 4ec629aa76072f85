/*
 * Drives the hero decomposition screen, which shows a filterable grid of owned heroes, a row of
 * selected slots, the hero coin count and the buttons. The selection lives in
 * HeroDecomposeManager, and clicks here are forwarded to it. The HeroDecomposeRefresh event
 * handler reads its selectHeros into selectItem and redraws both grids and the count label.
 * currentOrder holds the quality filter, with 0 meaning all. It decides which heroes the owned
 * grid lists and which selections the label counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class UIHeroDecomposePanel : GameUISession
{
    #region private filed
    //返回按钮
    private UIButton backBtn;
    private UILabel heroCoinNum;
    private UIButton fastIntoBtn;
    private UIButton decomposeBtn;
    private UIGrid selectHeroGrid;
    private UIToggle allQuality;
    private UIToggle ssrQuality;
    private UIToggle srQuality;
    private UIToggle rQuality;
    private UIToggle nQuality;
    private UILabel heroChooseLabel;
    private UIButton heroShopBtn;

    /// <summary>
    /// Set only by ToggleOnChanger. The values are 0 all, 1 N, 2 R, 3 SR and 4 SSR, matching the
    /// bindings in EventBind.
    /// </summary>
    private uint currentOrder;//当前筛选的档次
    private CommonHeroGrid heroGrid;
    private UIDragScrollView bgDrag;
    /// <summary>
    /// Keys are child indices of selectHeroGrid, that is slot positions, and a null value marks an
    /// empty slot. It stays null until the first HeroDecomposeRefresh.
    /// </summary>
    private Dictionary<int, PublicMessage.msgHeroInfo> selectItem;

    #endregion

    /// <summary>
    /// InitObject must find the widgets before EventBind and InitHeroGrid use them, and the layout
    /// is set before RefreshHaveHero adds data. selectItem is still null here, which
    /// InitHeroSelectLabel treats as zero selected.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        Singleton<EventManager>.Instance.AddEventListener<bool>(EventId.HeroDecomposeRefresh, HandleHeroRefresh);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserHeroCoinRefresh, RefreshHeroCoin);
        InitObject();
        EventBind();
        InitHeroGrid();
        RefreshHaveHero();
        InitHeroSelectLabel();
        RefreshHeroCoin();
    }

    /// <summary>
    /// 初始化对象
    /// </summary>
    private void InitObject()
    {
        //shopbtn
        heroShopBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HeroShop", true);
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        heroCoinNum = GameUtils.FindDeepChild<UILabel>(gameObject, "HeroCoinNum", true);
        fastIntoBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "FastIntoBtn", true);
        decomposeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DecomposeBtn", true);
        selectHeroGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "HeroDisplayGrid", true);
        allQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "AllQualityToggle", true);
        ssrQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "SSRQualityToggle", true);
        srQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "SRQualityToggle", true);
        rQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "RQualityToggle", true);
        nQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "NQualityToggle", true);
        heroChooseLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "HeroChooseTitle", true);
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag", true);
        heroGrid = GameUtils.FindDeepChild<CommonHeroGrid>(gameObject, "HeroChooseGrid", true);
    }

    /// <summary>
    /// 初始化英雄选择grid
    /// </summary>
    private void InitHeroGrid()
    {
        heroGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        heroGrid.bgScrollView = bgDrag;
        heroGrid.cellHeight = 116f;
        heroGrid.cellWidth = 116f;
        heroGrid.gapHeight = 8f;
        heroGrid.gapWidth = 8f;
        heroGrid.maxPerLine = 4;
        heroGrid.xOffset = 48f;
        heroGrid.yOffset = 60f;
    }

    /// <summary>
    /// 对象事件绑定
    /// </summary>
    private void EventBind()
    {
        //全部品质筛选按钮
        EventDelegate.Add(allQuality.onChange, new EventDelegate.Callback(() => ToggleOnChanger(allQuality, 0)));
        //SSR品质筛选按钮
        EventDelegate.Add(ssrQuality.onChange, new EventDelegate.Callback(() => ToggleOnChanger(ssrQuality, 4)));
        //SR品质筛选按钮
        EventDelegate.Add(srQuality.onChange, new EventDelegate.Callback(() => ToggleOnChanger(srQuality, 3)));
        //R品质筛选按钮
        EventDelegate.Add(rQuality.onChange, new EventDelegate.Callback(() => ToggleOnChanger(rQuality, 2)));
        //N品质筛选按钮
        EventDelegate.Add(nQuality.onChange, new EventDelegate.Callback(() => ToggleOnChanger(nQuality, 1)));
        //返回按钮
        EventDelegate.Add(backBtn.onClick, new EventDelegate.Callback(BackClick));
        //快速加入按钮
        EventDelegate.Add(fastIntoBtn.onClick, new EventDelegate.Callback(FastIntoClick));
        //分解按钮
        EventDelegate.Add(decomposeBtn.onClick, new EventDelegate.Callback(DecomposeClick));
        //商店按钮
        EventDelegate.Add(heroShopBtn.onClick, new EventDelegate.Callback(HeroShopClick));

        // Starts the All toggle checked, matching the initial currentOrder of 0.
        allQuality.startsActive = true;
    }

    /// <summary>
    /// 处理刷新消息
    /// </summary>
    /// <param name="isRefresh"></param>
    private void HandleHeroRefresh(bool isRefresh)
    {
        selectItem = Singleton<HeroDecomposeManager>.Instance.selectHeros;
        if (isRefresh)
        {
            decomposeBtn.enabled = true;
            RefreshHaveHero();
        }

        RefreshSelectHeroGrid();
        RefreshHeroState();
        InitHeroSelectLabel();
    }

    /// <summary>
    /// Zero means no value was given, so the label shows u_herocoin from the user info instead;
    /// this is how OnPostLoadGUI fills it. Any other value from UserHeroCoinRefresh is shown as
    /// given.
    /// </summary>
    private void RefreshHeroCoin(uint num = 0)
    {
        if (num == 0)
        {
            heroCoinNum.text = MainCtroller._instance.m_UserInfo.u_herocoin.ToString();
        }
        else
        {
            heroCoinNum.text = num.ToString();
        }
    }


    private void InitHeroSelectLabel()
    {
        // The total counts every hero the manager lists for the filter. The current count covers
        // non-null selections whose configured order equals currentOrder, or all of them when the
        // filter is 0. Example: with filter 4 and selections of orders 4, 3 and 4 plus an empty
        // slot, the label shows 2 over the total.
        int totalCount = Singleton<HeroDecomposeManager>.Instance.GetHeroInfosByOrder(currentOrder, 1).Count;
        int currentCount = 0;
        if (selectItem == null || selectItem.Count <= 0)
        {
            currentCount = 0;
        }
        else
        {
            foreach (var item in selectItem)
            {
                if (item.Value == null)
                    continue;
                if (Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.Value.u_heroid).order == currentOrder || currentOrder == 0)
                {
                    currentCount++;
                }

            }
        }

        heroChooseLabel.text = string.Format(@"{0}/{1}", currentCount, totalCount);
    }
 
    /// <summary>
    /// 品质按钮点击
    /// </summary>
    /// <param name="toggle">UI</param>
    /// <param name="order">档次</param>
    private void ToggleOnChanger(UIToggle toggle, uint order)
    {
        // onChange also fires when a toggle switches off. Only the toggle that turns on changes
        // the filter, so each filter change reloads the list once.
        if (toggle.value)
        {
            currentOrder = order;
            RefreshHaveHero();
        }

    }

    /// <summary>
    /// 刷新已有英雄
    /// </summary>
    private void RefreshHaveHero()
    {
        // The list is rebuilt from scratch for the current filter. An empty result also clears the
        // grid items, and at the end the scroll view jumps back to the start.
        heroGrid.ClearData();
        var items = Singleton<HeroDecomposeManager>.Instance.GetHeroInfosByOrder(currentOrder, 1);
        if (items == null || items.Count <= 0)
        {
            heroGrid.ClearGridItem();
        }

        InitHeroSelectLabel();
        for (int heroItemIndex = 0; heroItemIndex < items.Count; heroItemIndex++)
        {
            // The loop index becomes the item ID that RefreshHeroState later passes to
            // RefreshData.
            var heroItem = new CommonHeroData((uint)heroItemIndex, 
                0.6744186f, HeroItemClick, false);
            heroItem.msgHero = items[heroItemIndex];
            heroItem.isSelect = Singleton<HeroDecomposeManager>.Instance.CheckSelected(items[heroItemIndex]);
            heroItem.isShowHavePlay = true;
            heroGrid.AddData(heroItem);
        }

        heroGrid.GetComponentInParent<UIScrollView>().SetDragAmount(0, 0, false);
    }

    /// <summary>
    /// 待分解英雄Item点击回调
    /// </summary>
    private void HeroItemClick(CommonHeroItem heroItem)
    {
        // The checks run in a fixed order, and the first match shows its alert and stops. Only a
        // hero that passes all four has its highlight flipped and is handed to the manager.
        if (heroItem.isHavePlay)
        {
            //已在上阵英雄列表中
            Singleton<AlertManager>.Instance.DelayAlert(
                Singleton<StringManager>.Instance.GetString("Decompose_6"),
                 1.5f, 20);
            return;
        }

        if (heroItem.isHaveFetter)
        {
            Singleton<AlertManager>.Instance.DelayAlert(
                Singleton<StringManager>.Instance.GetString("Decompose_9"),
                 1.5f, 20);
            return;
        }

        //已穿戴装备
        if (heroItem.isHaveEquip)
        {
            Singleton<AlertManager>.Instance.DelayAlert(
                Singleton<StringManager>.Instance.GetString("Decompose_7"),
                1.5f, 20);
            return;
        }
        //已使用给予突破
        if (heroItem.isHaveRune)
        {
            Singleton<AlertManager>.Instance.DelayAlert(
                Singleton<StringManager>.Instance.GetString("Decompose_8"),
                 1.5f, 20);
            return;
        }
        // The highlight is flipped from the current isSelect value. isSelect itself is only
        // updated later by RefreshHeroState from selectItem.
        heroItem.ShowHighLight(!heroItem.heroData.isSelect);
        Singleton<HeroDecomposeManager>.Instance.HeroItemClick(heroItem);
    }

    /// <summary>
    /// 更新Grid中英雄Item状态
    /// </summary>
    private void RefreshHeroState()
    {
        // Redraws only the items whose isSelect differs from whether their message is in
        // selectItem. HandleHeroRefresh assigns selectItem just before this runs.
        for (int gridIndex = 0; gridIndex < heroGrid.mDatas.Count; gridIndex++)
        {
            CommonHeroData data = heroGrid.mDatas[gridIndex] as CommonHeroData;
            bool state = selectItem.ContainsValue(data.msgHero);
            if (data.isSelect == state)
            {
                data.isRefresh = false;
            }
            else
            {
                data.isSelect = state;
                data.isRefresh = true;
            }

            if (data.isRefresh)
            {
                heroGrid.RefreshData(data.GetID(), data, true);
            }
        }
    }

    /// <summary>
    /// 刷新Grid中待分解英雄信息
    /// </summary>
    private void RefreshSelectHeroGrid()
    {
        // A slot with more than one child holds a hero item at child index 1. A null value
        // destroys that item, and a different hero refreshes it in place. A slot with fewer
        // children gets a new item, unless its value is null.
        foreach (var item in selectItem)
        {
            //有子物体，英雄Item.
            if (selectHeroGrid.transform.GetChild(item.Key).childCount > 1)
            {
                //数据为空
                if (item.Value == null)
                {
                    //置空 删除英雄子物体
                    NGUITools.Destroy(selectHeroGrid.transform.GetChild(item.Key).GetChild(1));
                    continue;
                }

                CommonHeroItem heroItem =
                        selectHeroGrid.transform.GetChild(item.Key).GetChild(1).GetComponent<CommonHeroItem>();
                // This compares references, so the item is refreshed only when the slot now holds
                // a different message object.
                if (heroItem != null && heroItem.heroInfo != item.Value)
                {
                    heroItem.RefreshHeroItemProperty(item.Value);
                    heroItem.ShowHavePlay();

                }
            }
            //没有子物体，添加英雄Item.
            else
            {
                if (item.Value == null)
                    continue;
                CommonHeroItem heroItem =
                    CommonHeroItem.Create(selectHeroGrid.transform.GetChild(item.Key).gameObject, 
                    0.6744186f, SelectItemClick, false);
                heroItem.RefreshHeroItemProperty(item.Value);
                heroItem.ShowHavePlay();

            }
        }
    }

    /// <summary>
    /// 待分解英雄列表点击，信号转发至参战英雄分解界面
    /// </summary>
    private void SelectItemClick(CommonHeroItem heroItem)
    {
        Singleton<HeroDecomposeManager>.Instance.SelectItemClick(heroItem);
    }

    /// <summary>
    /// 快速装入
    /// </summary>
    private void FastIntoClick()
    {
        // The grid holds only heroes that match the active filter, so that subset is what the
        // manager receives.
        Singleton<HeroDecomposeManager>.Instance.FastIntoHero(
            heroGrid.mDatas.ConvertAll(x => (CommonHeroData)x));
    }



    /// <summary>
    /// 分解
    /// </summary>
    private void DecomposeClick()
    {
        if (selectItem == null || selectItem.Count <= 0)
        {
            return;
        }

        // A dictionary whose values are all null counts as empty, so nothing is sent.
        bool IsNull = true;
        //无可分解英雄
        foreach (var item in selectItem.Values)
        {
            if (item != null)
                IsNull = false;
        }

        if (IsNull)
        {
            return;
        }
        // The button is disabled to block repeated requests. The delayed call re-enables it, or a
        // HeroDecomposeRefresh with true does so earlier.
        decomposeBtn.enabled = false;
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            decomposeBtn.enabled = true;
        }, 1);
        bool isHighStar = false;
        bool isHighOrder = false;

        List<ulong> temp = new List<ulong>();
        //判断选择英雄星级
        foreach (var item in selectItem.Values)
        {
            if (item == null)
                continue;
            if (Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.u_heroid).star >= 4)
            {
                isHighStar = true;
            }
            if (Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(item.u_heroid).order >= 3)
            {
                isHighOrder = true;
            }
            temp.Add(item.u_uniqueid);
        }

        // The star warning takes precedence: if both a 5-star hero and an order-4 hero are
        // selected, only the Decompose_4 prompt appears. The captured temp list is sent only from
        // the confirm callback.
        if (isHighStar)
        {
            var para = new CommonParameter();
            para.mContent = Singleton<StringManager>.Instance.GetString("Decompose_4");
            para.mConfirmEvent = () =>
            {
                Singleton<HeroDecomposeManager>.Instance.HeroDecomposeRequest(temp);
            };
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, para);
            return;
        }

        if (isHighOrder)
        {
            var para = new CommonParameter();
            para.mContent = Singleton<StringManager>.Instance.GetString("Decompose_5");
            para.mConfirmEvent = () =>
            {
                Singleton<HeroDecomposeManager>.Instance.HeroDecomposeRequest(temp);
            };
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, para);
            return;
        }

        // Reached only when no selected hero has 4 or more stars or an order of 3 or more, so the
        // request goes out without a prompt.
        Singleton<HeroDecomposeManager>.Instance.HeroDecomposeRequest(temp);
    }


    private void HeroShopClick()
    {
        GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, ShopEnum.HeroShop);
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        // Removes both listeners added in OnPostLoadGUI and clears the manager's selection, so
        // that selection does not outlive this screen.
        Singleton<EventManager>.Instance.RemoveEventListener(
            EventId.HeroDecomposeRefresh,
            EventId.UserHeroCoinRefresh );

        Singleton<HeroDecomposeManager>.Instance.ClearSelectItemDic();
    }
}

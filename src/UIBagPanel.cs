/*
 * Bag screen that lists the player's items in a five-column grid filtered by category toggles.
 * After loading, it shows the user info bar, finds its widgets, builds the CommonGoodsGrid, wires
 * the toggles and buttons, and listens for BagRefresh. Each toggle that turns on goes through
 * RefreshScroll. RefreshScroll records the toggle and the bag type (also on the bag manager),
 * fetches that category's sorted list, updates the count label and refills the grid. The listener
 * and the goods info popup are released in OnPreDestroyGUI.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PublicMessage;
using DG.Tweening;



public class UIBagPanel : GameUISession
{
    GameObject itemGridObj;
    CommonGoodsGrid itemGrid;
    UIDragScrollView bgDrag;
    UIToggle bAllToggle;
    UIToggle bEquipToggle;
    UIToggle bConsumableToggle;
    UIToggle bPiecesOfCardToggle;
    UIToggle bRuneToggle;
    UIInput bSearchBox;
    UIButton bSettleBtn;
    UIButton bBackBtn;
    UIButton bExpandBtn;
    UIButton bArchiveBtn;

    GameObject bShowInfoPopup; //背包展示窗口
    UILabel bHaveNumberLabel;
    /// <summary>
    /// These are the last toggle and bag type that RefreshScroll accepted; HandleRefresh reuses
    /// them to redraw the same category.
    /// </summary>
    UIToggle bCurrentToggle;
    uint currentBagType;
    
    protected override void OnPostLoadGUI(object data = null)
    {
        MainCtroller._instance.userManager.DisplayUIUserInfo();
        StartInit();

        // The listener is added after StartInit, so a BagRefresh arriving later finds the grid and
        // widgets already set up; OnPreDestroyGUI removes it.
        Singleton<EventManager>.Instance.AddEventListener<bool>(EventId.BagRefresh, HandleRefresh);
    }

    private void StartInit()
    {
        Init();
        EventAdd();
    }

    private void Init()
    {
        itemGridObj = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject;
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag");
        bAllToggle = GameUtils.FindDeepChild(gameObject, "Type_All").GetComponent<UIToggle>();
        bEquipToggle = GameUtils.FindDeepChild(gameObject, "Type_Equip").GetComponent<UIToggle>();
        bConsumableToggle = GameUtils.FindDeepChild(gameObject, "Type_Consumable").GetComponent<UIToggle>();
        bPiecesOfCardToggle = GameUtils.FindDeepChild(gameObject, "Type_PieceOfCard").GetComponent<UIToggle>();
        bRuneToggle = GameUtils.FindDeepChild(gameObject, "Type_Rune").GetComponent<UIToggle>();
        bSearchBox = GameUtils.FindDeepChild(gameObject, "Search_Box").GetComponent<UIInput>();
        bSettleBtn = GameUtils.FindDeepChild(gameObject, "Settle").GetComponent<UIButton>();
        bBackBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        bArchiveBtn = GameUtils.FindDeepChild(gameObject, "Archive").GetComponent<UIButton>();
        bExpandBtn = GameUtils.FindDeepChild(gameObject, "Expand_Btn").GetComponent<UIButton>();
        bShowInfoPopup = GameUtils.FindDeepChild(gameObject, "ShowInfo_Popup").gameObject;
        bHaveNumberLabel = GameUtils.FindDeepChild(gameObject, "HaveGoods").GetComponent<UILabel>();

        // The grid component is added at runtime and configured here: vertical layout, 5 per line,
        // 133-unit cells, 10-unit gaps, a 70/68 offset, and dragging through BgDrag.
        itemGrid = itemGridObj.AddComponent<CommonGoodsGrid>();
        itemGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        itemGrid.maxPerLine = 5;
        itemGrid.cellWidth = 133f;
        itemGrid.cellHeight = 133f;
        itemGrid.gapHeight = 10f;
        itemGrid.gapWidth = 10f;
        itemGrid.yOffset = 68f;
        itemGrid.xOffset = 70f;

        itemGrid.bgScrollView = bgDrag;
    }

    private void EventAdd()
    {
        // The category codes are all 0, equip 1, consumable 2, card pieces 3 and rune 4;
        // HandleRefresh uses 6 for search results. onChange fires both when a toggle turns on and
        // when it turns off, which is why RefreshScroll checks toggle.value.
        EventDelegate.Add(bAllToggle.onChange, () => { RefreshScroll(bAllToggle, 0); });
        EventDelegate.Add(bConsumableToggle.onChange, () => { RefreshScroll(bConsumableToggle, 2); });
        EventDelegate.Add(bEquipToggle.onChange, () => { RefreshScroll(bEquipToggle, 1); });
        EventDelegate.Add(bPiecesOfCardToggle.onChange, () => { RefreshScroll(bPiecesOfCardToggle, 3); });
        EventDelegate.Add(bRuneToggle.onChange, () => { RefreshScroll(bRuneToggle, 4); });
        // Search input handling goes to the bag manager, together with the All toggle.
        MainCtroller._instance.bagManager.SearchGoods(bSearchBox, bAllToggle);

        EventDelegate.Add(bExpandBtn.onClick, ExpandClick);
        EventDelegate.Add(bBackBtn.onClick, BackClick);
        EventDelegate.Add(bArchiveBtn.onClick, ArchiveClick);

        // The tidy button is registered in the time manager's button CD list (cdTime 3, starting
        // out of CD) rather than on onClick; its clicks reach SettleBtnClick through normalEvent.
        ButtonClickCD buttonClick = new ButtonClickCD();
        buttonClick.button = bSettleBtn.gameObject;
        buttonClick.cdState = false;
        buttonClick.cdTime = 3;
        buttonClick.normalEvent+=SettleBtnClick;
        MainCtroller._instance.TimeMgr.AddButtonCDList(buttonClick);
    }
  
    private void RefreshGoodsShow(msgItemInfo item)
    {
        // The info popup component is added on first use and reused afterwards.
        UIGoodsShowPopup gsp = bShowInfoPopup.GetComponent<UIGoodsShowPopup>();
        if(gsp == null)
        {
            gsp = bShowInfoPopup.AddComponent<UIGoodsShowPopup>();
            
        }
        MainCtroller._instance.bagManager.SetGoodsInfoPopup(gsp);
        //如果当前已有显示的物品则隐藏，否则显示item的info
        if(MainCtroller._instance.bagManager.currentShowItem != null)
        {
            MainCtroller._instance.bagManager.ShowGoodsInfoPopup(null);
        }
        else
        {
            MainCtroller._instance.bagManager.ShowGoodsInfoPopup(item);
        }
    }
 

    private void SettleBtnClick(GameObject obj)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.bagManager.TidyBagRequest();
    }

    /// <summary>
    /// When isSerch is true, a search result is drawn under the All toggle with code 6; otherwise
    /// the last accepted category is redrawn.
    /// </summary>
    private void HandleRefresh(bool isSerch = false)
    {
        if (!isSerch)
            RefreshScroll(bCurrentToggle, currentBagType);
        else
            RefreshScroll(bAllToggle, 6);
    }

    private void RefreshScroll(UIToggle toggle, uint bag_type)
    {
        // Only the toggle that is turning on does any work; the toggle turning off also fires
        // onChange and is ignored here.
        if(toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            itemGrid.ClearData();
            bCurrentToggle = toggle;
            currentBagType = bag_type;
            MainCtroller._instance.bagManager.bCurrentBagType = currentBagType;
            
            // All (0) and search (6) hide the expand button; the single categories show it.
            if(bag_type == 0 || bag_type == 6)
            {
                bExpandBtn.gameObject.SetActive(false);
            }
            else
            {
                bExpandBtn.gameObject.SetActive(true);
            }
            List<msgItemInfo> itemInfos = MainCtroller._instance.bagManager.GetSortList(bag_type);
            //根据类型来获取对应的物品和数量
            MainCtroller._instance.bagManager.bCurrentList = itemInfos;
            // The count label is set before the empty check, so an empty list still shows 0
            // against its capacity.
            RefreshCapacity();
            if (itemInfos == null||itemInfos.Count<=0)
            {
                return;
            }
            InitGrid(itemInfos);

            RefreshGoodsShow(itemInfos[0]);
            
        }
    }

    private void InitGrid(List<msgItemInfo> itemInfos)
    {
        for (int i = 0; i < itemInfos.Count; i++)
        {
            // Each cell's id is its position in the sorted list, running from 0 to Count-1, and
            // ItemClick is its click callback.
            CommonGoodsData goodsData = new CommonGoodsData((uint)i, 0.85806453f, false, ItemClick);
            goodsData.itemInfo = itemInfos[i];
            itemGrid.AddData(goodsData);
        }
        // Focus moves to the first cell, and the grid is flagged to reposition once all the data
        // has been added.
        itemGrid.SetFocus(0, 0.02f);
        itemGrid.repositionNow = true;
    }

    private void ItemClick(CommonGoodsItem goodsItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.bagManager.ShowGoodsInfoPopup(goodsItem.msgItem);
    }
    
    private void RefreshCapacity()
    {
        uint have = 0;
        // The right-hand number is the category's grid count or, for search, the number of search
        // results; for example, 8 listed items in a category with 50 grids shows 8/50.
        if(currentBagType != 6)
        {
            have = MainCtroller._instance.userManager.GetGridNumber(currentBagType);
        }
        else
        {
            have = (uint)MainCtroller._instance.bagManager.bSearchGoodsList.Count;
        }
        bHaveNumberLabel.text = string.Format("{0}/{1}", MainCtroller._instance.bagManager.bCurrentList.Count, have);
    }

    private void ExpandClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        //为0时表示已经加满格子
        if(MainCtroller._instance.userManager.ExpandNeedDiamond(currentBagType,1)==0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("已达到最大购买数量",2,20);
            return;
        }
        // The numeric bag type is cast to BagType and passed to the expand popup as its message.
        GUIPopupManager.Instance.CreatePopup<UIHeroBagExpandPopUp>(null, (BagType)currentBagType);
    }

    private void BackClick()
    {
        // Clearing the shown item lets RefreshGoodsShow take its show branch the next time the
        // panel fills.
        MainCtroller._instance.bagManager.currentShowItem = null;
        GameUIManager.mInstance.GoBackSession();
    }

    private void ArchiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIHeroArchivePanel>();
    }
    
    protected override void OnPreDestroyGUI()
    {
        MainCtroller._instance.userManager.HideUIUserInfo();
        // This removes the BagRefresh listener added in OnPostLoadGUI and closes the info popup
        // before the panel goes away.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.BagRefresh);
        MainCtroller._instance.bagManager.CloseGoodsInfoPopup();
        System.GC.Collect();
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CMD_GameServer;

/// <summary>
/// 限时礼包: one button per time-limited pack that the server offered (MainCtroller's time shop
/// list) and that has not expired, named from its token shop entry at its shop_index, the first
/// one selected. The selected pack opens in Content as a LimitSellActivity page, whose buy button
/// asks RMBShopManager for a payment order. The list is rebuilt on RefreshActivityList.
/// </summary>
public class UITimeActivityPanel : GameUISession
{
    private UIButton backBtn;
    private ActivityBtnGrid btnGrid;
    private GameObject activityContent;

    protected override void OnPostLoadGUI(object data = null)
    {
        //资源条
        MainCtroller._instance.userManager.DisplayUIUserInfo();

        StartCoroutine(DelayExecute());
    }

    IEnumerator DelayExecute()
    {
        yield return 0;

        StartInit();
    }

    private void StartInit()
    {
        InitObject();
        EventBind();
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshActivityList, RefreshBtnData);
        InitBtnGrid();
    }

    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        activityContent = GameUtils.FindDeepChild(gameObject, "Content").gameObject;
    }

    void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    /// <summary>
    /// A pack button sends its token shop id, which ActivityManager opens as a LimitSellActivity.
    /// </summary>
    void HandleRefresh(uint id)
    {
        NGUITools.DestroyChildren(activityContent.transform);
        Singleton<ActivityManager>.Instance.ChangeActivity(activityContent, id);
    }

    private void InitBtnGrid()
    {
        btnGrid = GameUtils.FindDeepChild(gameObject, "BtnGrid").gameObject.AddComponent<ActivityBtnGrid>();
        btnGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        btnGrid.maxPerLine = 1;
        btnGrid.cellHeight = 96;
        btnGrid.yOffset = 50;
        btnGrid.xOffset = 131;

        InitBtnData();
    }

    private void InitBtnData()
    {
        List<msgTimeShopGoods> goodsList = MainCtroller._instance.GetTimeShopList();
        if (goodsList == null)
        {
            return;
        }
        ulong now = GameUtils.GetNowServerTime();
        bool isFirst = true;
        for (int i = 0; i < goodsList.Count; i++)
        {
            if (now > goodsList[i].expired_time)
            {
                continue;
            }
            // Activity id 0 marks a shop entry: the button is named and opened by the token shop
            // id.
            ActivityBtnData _btnData = new ActivityBtnData(0, goodsList[i].shop_goods_id);
            _btnData.isLimitShop = true;
            _btnData.shopIndex = goodsList[i].shop_index;
            _btnData.isSelect = isFirst;
            isFirst = false;
            btnGrid.AddData(_btnData);
        }
    }

    /// <summary>
    /// Builds the buttons again from the current list; with no pack left the page is cleared.
    /// </summary>
    void RefreshBtnData()
    {
        Singleton<ActivityManager>.Instance.ClearActivity();
        NGUITools.DestroyChildren(activityContent.transform);
        btnGrid.ClearData();
        InitBtnData();
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshActivityList, RefreshBtnData);

        //资源条
        MainCtroller._instance.userManager.HideUIUserInfo();

        Singleton<ActivityManager>.Instance.ClearActivity();
    }
}

using System.Collections.Generic;
using CMD_GameServer;

/// <summary>
/// 限时礼包: one button per time-limited pack that the server offered (MainCtroller's time shop
/// list) and that has not expired, named from its token shop entry at its shop_index, the first
/// one selected. The selected pack opens in Content as a LimitSellActivity page, whose buy button
/// asks RMBShopManager for a payment order. The list is rebuilt on RefreshActivityList.
/// </summary>
public class UITimeActivityPanel : UIActivityTabPanel
{
    protected override void StartInit()
    {
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshActivityList, RefreshBtnData);
        base.StartInit();
    }

    protected override void InitBtnData()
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

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshActivityList, RefreshBtnData);
        base.OnPreDestroyGUI();
    }
}

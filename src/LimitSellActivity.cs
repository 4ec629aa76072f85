/*
 * Shows one time-limited shop offer: price, old price, reward icons, a fixed purchase-limit label
 * and a per-second countdown to the goods' expired_time. InitContent finds the widgets and then
 * calls RefreshContent. RefreshContent reloads the shop goods record for mTimeShop.id before the
 * countdown timer reads it. Buying sends an order request through rmbShopManager.
 */
using System;
using UnityEngine;

public class LimitSellActivity : BaseActivity
{
    UIButton buyBtn;
    UILabel sellPrice;
    UIGrid grid;
    UILabel limitNumber;
    UILabel countDown;
    UILabel oldPrice;
    GameObject buyLabel;

    /// <summary>
    /// This record comes from MainCtroller for mTimeShop.id. While it is null, the countdown leaves
    /// its label unchanged.
    /// </summary>
    CMD_GameServer.msgTimeShopGoods shopGoods;

    public override void InitContent()
    {
        buyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BuyBtn");
        sellPrice = GameUtils.FindDeepChild<UILabel>(gameObject, "SellPrice");
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        limitNumber = GameUtils.FindDeepChild<UILabel>(gameObject, "LimitNumber");
        countDown = GameUtils.FindDeepChild<UILabel>(gameObject, "CountDown");
        oldPrice = GameUtils.FindDeepChild<UILabel>(gameObject, "OldPrice");

        buyLabel = GameUtils.FindDeepChild(gameObject, "BuyLabel").gameObject;
        RefreshContent();
    }

    public override void RefreshContent()
    {
        // This is fetched before the timer starts, so the first immediate tick already sees the
        // current record.
        shopGoods = MainCtroller._instance.GetTimeShopItem(mTimeShop.id);
        RefreshLimitNumber();
        RefreshBuyBtn();
        RefreshReward();
        // Runs immediately and then every second, restarted by each call. RefreshActivity cancels
        // it with CancelInvoke.
        CancelInvoke("InvokeCountDown");
        InvokeRepeating("InvokeCountDown", 0, 1f);
    }

    void RefreshBuyBtn()
    {
        uint limitNum = 0;
        if (limitNum == 0)
        {
            GameUtils.HighLightShow(buyBtn.gameObject, "Common1_2", BuyClick);
            buyLabel.SetActive(false);
            sellPrice.gameObject.SetActive(true);
            oldPrice.gameObject.SetActive(true);
            // Prices are divided by 100 for display, so a price of 1999 shows as ￥19.99.
            sellPrice.text = string.Format("￥{0}", mTimeShop.price / 100f);
            oldPrice.text = string.Format("￥{0}", mTimeShop.oldprice / 100f);
        }
        else
        {
            GameUtils.HighLightShow(buyBtn.gameObject, "Common1_0", null);
            sellPrice.text = "已购买";
            buyLabel.SetActive(true);
            sellPrice.gameObject.SetActive(false);
            oldPrice.gameObject.SetActive(false);
        }
    }

    void RefreshReward()
    {
        // Every ';'-separated reward id gets an icon at scale 1. repositionNow makes the UIGrid
        // lay them out again.
        GameUtils.CreatReward(grid.gameObject, mTimeShop.rewardid.Split(';'), true, 1);
        grid.repositionNow = true;
    }

    void RefreshLimitNumber()
    {
        limitNumber.text = "限购：1";
    }

    void InvokeCountDown()
    {
        if (shopGoods == null)
        {
            return;
        }
        ulong leftTime = shopGoods.expired_time - GameUtils.GetNowServerTime();
        // The seconds left until expired_time are formatted and then inserted into the
        // Activity_ResidueTime string.
        string time = GameUtils.FormatTime((long)leftTime);
        countDown.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_ResidueTime"), time);
    }

    void BuyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        // Sends a quantity of 1 with no completion callback, and passes the offer's localized name
        // looked up from nameKEY.
        MainCtroller._instance.rmbShopManager.QueryBuyOrderID(mTimeShop.id, Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mTimeShop.nameKEY), 1, null);
    }

    void RefreshActivity()
    {
        if (IsInvoking())
        {
            // CancelInvoke with no argument stops every Invoke on this component, including
            // InvokeCountDown, before the activity list is told to refresh.
            CancelInvoke();
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshActivityList);
    }

    public override void DestroyContent()
    {
    }
}

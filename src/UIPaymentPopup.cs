/*
 * Payment popup for one shop item. OnInit takes a UIRMBShopItemData, resolves its token shop row
 * and wires the back button and both pay buttons. Each pay button sends the same direct purchase
 * request for the row's ID. It passes a callback that RMBShopManager runs on success: the callback
 * closes the popup, then runs the item's own callback.
 */
using System;
using UnityEngine;

public class UIPaymentPopup : GUIPopupBase
{
    private UIRMBShopItemData mItemData;

    private cylemex.TOKENSHOP mItemShop;

    private UIButton mBackBtn;

    private UIButton mAliPay;

    private UIButton mWeChat;

    private Action action;

    public override void OnInit(object message = null)
    {
        // The callback is built before the null check, which fixes the close-then-refresh order.
        // With a null message, no buttons are found or bound.
        action = new Action(OnClosePopup);
        action += new Action(RefreshItem);
        if (message == null)
            return;
        mItemData = message as UIRMBShopItemData;
        mItemShop = Singleton<ExcelReadManager>.Instance.GetTokenShopInfo(mItemData.itemID);
        InitGameObject();
        BindClick();
    }

    private void InitGameObject()
    {
        mBackBtn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "BackBtn", true);
        mAliPay = GameUtils.FindDeepChild<UIButton>(base.gameObject, "AliPay", true);
        mWeChat = GameUtils.FindDeepChild<UIButton>(base.gameObject, "WeChat", true);
    }

    private void BindClick()
    {
        EventDelegate.Add(mBackBtn.onClick, OnClosePopup);
        EventDelegate.Add(mAliPay.onClick, OnAliPayClick);
        EventDelegate.Add(mWeChat.onClick, OnWeChatClick);
    }

    private void OnClosePopup()
    {
        DoClose();
    }

    private void RefreshItem()
    {
        if (mItemData.mAction != null)
            mItemData.mAction();
    }

    private void OnAliPayClick()
    {
        MainCtroller._instance.rmbShopManager.QueryBuyRMBShopItem(mItemShop.id, action);
    }

    private void OnWeChatClick()
    {
        MainCtroller._instance.rmbShopManager.QueryBuyRMBShopItem(mItemShop.id, action);
    }

    public override void PreClose()
    {
    }
}

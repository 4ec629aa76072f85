/*
 * Confirmation popup for spending diamonds on an activity entry. OnInit reads the ActivityItem
 * message and takes the price from field 0 of the condition entry at MainIndex. It then wires the
 * buttons and fills the labels, in that order. Confirming with enough diamonds sends the award
 * request; otherwise the popup closes and the add-diamond flow starts.
 */
using System;
using PublicMessage;
using cylemex;
using UnityEngine;
using Newtonsoft.Json;


public class UISevenDayActivityBuyPopup : GUIPopupBase {

    private UILabel mTitleLabel;
    private UILabel mBuyConfirmLabel;
    private UILabel mDiamondCountLabel;
    private UIButton mConfirmBtn;
    private UIButton mCancelBtn;
    private ActivityItem mActivityItem;
    private ACTIVITY mActivity;
    private uint mDiamond = 0;

    private Action action;

    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            mActivityItem = message as ActivityItem;
            mActivity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(mActivityItem.ActivityID);
            // E.g. condition entry 80|100|3 gives a price of 80. Without a message the price stays
            // 0.
            mDiamond = uint.Parse(mActivity.condition.Split(';')[mActivityItem.MainIndex].Split('|')[0]);
        }

        InitObject();
        InitData();
    }

    void InitObject()
    {
        mTitleLabel = transform.Find("TitleLabel").GetComponent<UILabel>();
        mBuyConfirmLabel = transform.Find("BuyConfirmLabel").GetComponent<UILabel>();
        mDiamondCountLabel = transform.Find("DiamondCountLabel").GetComponent<UILabel>();
        mConfirmBtn = transform.Find("ConfirmBtn").GetComponent<UIButton>();
        mCancelBtn = transform.Find("CancelBtn").GetComponent<UIButton>();

        EventDelegate.Add(mCancelBtn.onClick, OnClosePopup);
        EventDelegate.Add(mConfirmBtn.onClick, OnConfirmBuyClick);
    }

    void InitData()
    {
        mBuyConfirmLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("SevenDayExpendDiamond"), mDiamond);
        mDiamondCountLabel.text = string.Format("{0}{1}","-", mDiamond);
    }

    void OnConfirmBuyClick()
    {
        if (MainCtroller._instance.m_UserInfo.u_diamond >= mDiamond)
        {
            action = new Action(OnActionClick);
            // The close is handed to the request as its callback instead of running now, and the
            // count argument is 1.
            Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivityItem.ActivityID, mActivityItem.MainIndex, 1, action);
        }
        else
        {
            // When short on diamonds, this popup closes first, then the add-diamond flow starts.
            OnActionClick();
            MainCtroller._instance.userManager.AddDiamondClick();
        }
    }

    void OnActionClick()
    {
        GUIPopupManager.Instance.ClosePopUp<UISevenDayActivityBuyPopup>("UISevenDayActivityBuyPopup");
    }

    void OnClosePopup()
    {
        OnActionClick();
    }

    public override void PreClose()
    {

    }
}

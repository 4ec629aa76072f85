/*
 * Quantity picker for either a generic purchase described by CommonBuyInfo or a bag expansion
 * chosen by BagType. OnInit stores the message, resets the count to 1, finds the widgets, wires
 * the buttons and draws the labels. The plus and minus buttons change costNum within limits and
 * redraw the count and the price, which is green when affordable and red otherwise. OK either
 * passes the count to the purchase callback or checks diamonds and sends an expansion request,
 * then closes.
 */
using System;
using UnityEngine;


/// <summary>
/// A generic purchase: currency, title, unit cost and a callback that receives the chosen count.
/// </summary>
public class CommonBuyInfo
{
    /// <summary>
    /// 购买类型
    /// </summary>
    public CurrencyType mCurrencyType;

    /// <summary>
    /// popup title
    /// </summary>
    public string mTieleInfo;

    /// <summary>
    /// buy success then do
    /// </summary>
    public Action<uint> mAction;

    /// <summary>
    /// 花费道具
    /// </summary>
    public uint mCost;
}

public class UIHeroBagExpandPopUp : GUIPopupBase
{
    #region GUIPopupBase

    private BagType mBagType;
    private CommonBuyInfo mCommonBuyInfo;


    #region 组件
    private Transform mBG;

    private UIButton mOK;

    private UIButton mCancel;

    private UILabel mCountLabel;

    private UILabel mTitleLabel;

    private UILabel mDesLabel;

    private UILabel mConvertCountLabel;

    private UIButton mAddBtn;

    private UIButton mRemoveBtn;
    #endregion

    /// <summary>
    /// Number of units chosen; OnRemoveClick keeps it at 1 or above.
    /// </summary>
    private uint costNum;

    /// <summary>
    /// NGUI colour tag passed as the second format argument: green when affordable, red otherwise.
    /// </summary>
    private string mDiamondLabelColor;

    /// <summary>
    /// A message of any other type leaves mCommonBuyInfo null and mBagType at 0, which takes the
    /// hero bag path; every method checks mCommonBuyInfo first.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            if (message is BagType)
            {
                mBagType = (BagType)message;
            }
            else if(message is CommonBuyInfo)
            {
                mCommonBuyInfo = (CommonBuyInfo)message;
            }
        }

        costNum = 1;
        GetGameObject();
        InitData();
        OnRefreshLabel();
    }

    private void GetGameObject()
    {
        mBG = transform.Find("BG");
        mOK = mBG.Find("OK").GetComponent<UIButton>();
        mCancel = mBG.Find("Cancel").GetComponent<UIButton>();
        mCountLabel = mBG.Find("Num/Num").GetComponent<UILabel>();
        mAddBtn = mBG.Find("Add").GetComponent<UIButton>();
        mRemoveBtn = mBG.Find("Min").GetComponent<UIButton>();
        mTitleLabel = mBG.Find("TitleLabel").GetComponent<UILabel>();
        mDesLabel = mBG.Find("DesLabel").GetComponent<UILabel>();
        mConvertCountLabel = mBG.Find("ConvertCountLabel").GetComponent<UILabel>();
    }

    private void InitData()
    {
        EventDelegate.Add(mAddBtn.onClick, () => { OnAddClick(); });
        EventDelegate.Add(mRemoveBtn.onClick, () => { OnRemoveClick(); });

        if (mCommonBuyInfo != null)
        {
            mTitleLabel.text = mCommonBuyInfo.mTieleInfo;
        }
        else
        {
            mTitleLabel.text = Singleton<StringManager>.Instance.GetString("HeroBagExpand_1");
        }


        mConvertCountLabel.text = Singleton<StringManager>.Instance.GetString("HeroBagExpand_3");

        EventDelegate.Add(mCancel.onClick, () => { OnCloseClick(); });
        EventDelegate.Add(mOK.onClick, () => { Expand(); });
    }

    private void OnRefreshLabel()
    {
        uint costDiamond = 0;

        if (mCommonBuyInfo != null)
        {
            mCountLabel.text = costNum.ToString();
            // Price is count times unit cost, e.g. 3 × 50 = 150. A currency other than Gold or
            // Diamond leaves the colour tag unchanged.
            costDiamond = costNum * mCommonBuyInfo.mCost;

            switch (mCommonBuyInfo.mCurrencyType)
            {
                //金币出售
                case CurrencyType.Gold:
                    {
                        if (costDiamond <= MainCtroller._instance.m_UserInfo.u_gold)
                        {
                            mDiamondLabelColor = "[7CFC00]";
                        }
                        else
                        {
                            mDiamondLabelColor = "[FF0000]";
                        }
                    }
                    break;
                //钻石出售
                case CurrencyType.Diamond:
                    {
                        if (costDiamond <= MainCtroller._instance.m_UserInfo.u_diamond)
                        {
                            mDiamondLabelColor = "[7CFC00]";
                        }
                        else
                        {
                            mDiamondLabelColor = "[FF0000]";
                        }
                    }
                    break;
            }

            mDesLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("CommonBuyInfo_1"), costDiamond, mDiamondLabelColor);
        }
        else if ((int)mBagType == 0)
        {
            // Each unit adds 5 slots, so the label shows slots, e.g. costNum 2 shows "10"; the
            // price comes from userManager.
            mCountLabel.text = (costNum * 5).ToString();
            costDiamond = MainCtroller._instance.userManager.GetExpandHeroBagNeedDiamond(costNum);

            if (costDiamond <= MainCtroller._instance.m_UserInfo.u_diamond)
            {
                mDiamondLabelColor = "[7CFC00]";
            }
            else
            {
                mDiamondLabelColor = "[FF0000]";
            }

            mDesLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("HeroBagExpand_2"), costDiamond, mDiamondLabelColor);
        }
        else
        {
            mCountLabel.text = (costNum * 5).ToString();
            costDiamond = MainCtroller._instance.userManager.ExpandNeedDiamond((uint)mBagType, costNum);

            if (costDiamond <= MainCtroller._instance.m_UserInfo.u_diamond)
            {
                mDiamondLabelColor = "[7CFC00]";
            }
            else
            {
                mDiamondLabelColor = "[FF0000]";
            }


            mDesLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("HeroBagExpand_2"),costDiamond,mDiamondLabelColor);
        }
    }

    private void OnAddClick()
    {
        if (mCommonBuyInfo != null)
        {
            costNum++;
        }
        else if ((int)mBagType == 0)
        {
            // Hero bag: purchases so far plus the count must stay below 40 before adding, e.g. 37
            // bought with costNum 2 gives 39 and allows 3, after which 40 stops.
            if(MainCtroller._instance.m_UserInfo.u_herobagbuycount + costNum < 40u)
               costNum++;
        }
        else
        {
            // Other bags: capacity is indexed by bag type minus 1, and capacity plus 5 per unit
            // must stay below 100, e.g. 80 with costNum 3 gives 95 and allows 4; then 100 stops.
            if(MainCtroller._instance.m_UserInfo.u_itembagcapacity[(int)mBagType - 1] + (costNum * 5) < 100)
               costNum++;
        }
        OnRefreshLabel();
    }

    private void OnRemoveClick()
    {
        if (costNum > 1)
        {
            costNum--;
        }
        OnRefreshLabel();
    }

    /// <summary>
    /// The generic path hands the count to the callback without a currency check here. Bag paths
    /// show an alert and keep the popup open when diamonds are short; otherwise they send the
    /// request. On success OK is disabled before closing so it cannot fire twice.
    /// </summary>
    private void Expand()
    {
        if (mCommonBuyInfo != null)
        {
            if (mCommonBuyInfo.mAction != null)
                mCommonBuyInfo.mAction(costNum);
        }
        else if ((int)mBagType == 0)
        {
            if (MainCtroller._instance.userManager.GetExpandHeroBagNeedDiamond(costNum) > MainCtroller._instance.m_UserInfo.u_diamond)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("BuyWater_1"), 1.5f, 20);
                return;
            }
            else
            {
                MainCtroller._instance.heroBagManager.ExtendHeroBagRequest(costNum);
            }
        }
        else
        {
            if (MainCtroller._instance.userManager.ExpandNeedDiamond((uint)mBagType, costNum) > MainCtroller._instance.m_UserInfo.u_diamond)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("BuyWater_1"), 1.5f, 20);
                return;
            }
            else
            {
                MainCtroller._instance.bagManager.ExtendBagRequest(costNum);
            }
        }

        mOK.enabled = false;
        DoClose();
    }

    private void OnCloseClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
    }
    #endregion
}

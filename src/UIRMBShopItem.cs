/*
 * One entry of the paid shop list. InitInfo takes the entry's data and the player's purchase
 * record, loads the shop row and its reward from the spreadsheet tables, finds the child widgets,
 * then fills either the month card bar or the diamond bar, and finally the shared price label and
 * buy button. The purchase record decides whether a diamond entry shows the first-purchase badge
 * or the total amount, and that choice can be rerun through the callback OnBuyClick hands to the
 * shop manager. par1, par2 and par3 are filled for month cards and later passed to the help popup.
 */
using cylemex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRMBShopItem : MonoBehaviour
{
    private List<uint> mItemInfo;
    private UIRMBShopItemData mItemData;
    private TOKENSHOP mItemShop;

    private GameObject mItemBtn;
    private UISprite mIconFloor;

    private GameObject mMonthCardBar;
    private UISprite mMonthCardTitleBG;
    private UILabel mDescLabel;
    private UISprite mDiamondInfoIcon;
    private UIButton mHelpBtn;
    private UILabel mItemNameLabel;
    private UISprite mMonthCardIcon;
    private UILabel mMonthCardDiamondCountLabel;

    private GameObject mDiamondBar;
    private UISprite mDiamondTitleBG;
    private UILabel mAllDiamondCountLabel;
    private UISprite mDiamondDoubleSprite;
    private UILabel mDiamondDescLabel;
    private UISprite mDiamondIcon;
    private UILabel mDiamondCountLabel;
    private GameObject mAdditionalItem;
    private UILabel mAdditionalLabel;

    private UILabel mRMBLabel;

    private REWARD reward;

    //记录钻石数，每日奖励数，总钻石数
    private uint par1, par2, par3;


    public void InitInfo(object data, object info)
    {
        // Null data leaves the item blank with nothing bound; a missing or non-list info keeps
        // mItemInfo null, which InitDiamondItemData treats as an empty record.
        if (data == null)
        {
            return;
        }
        if (info != null)
        {
            mItemInfo = info as List<uint>;
        }

        mItemData = data as UIRMBShopItemData;
        mItemShop = ExcelReadManager.Instance.GetTokenShopInfo(mItemData.itemID);
        // rewardid is stored as text, so uint.Parse throws if it is not a plain number.
        reward = ExcelReadManager.Instance.GetRewardByID(uint.Parse(mItemShop.rewardid));
        

        // InitGameObject must run before RefreshItem, which writes to the widgets it finds.
        InitGameObject();
        RefreshItem();
    }


    private void InitGameObject() 
    {
        mItemBtn = GameUtils.FindDeepChild(gameObject, "ItemBtn").gameObject;
        mIconFloor = GameUtils.FindDeepChild<UISprite>(gameObject, "IconFloor");
        mMonthCardBar = GameUtils.FindDeepChild(gameObject, "MonthCardBar").gameObject;
        mMonthCardTitleBG = GameUtils.FindDeepChild<UISprite>(mMonthCardBar, "MonthCardTitleBG");
        mMonthCardDiamondCountLabel = GameUtils.FindDeepChild<UILabel>(mMonthCardTitleBG.gameObject, "DiamondCountLabel");
        mDescLabel = GameUtils.FindDeepChild<UILabel>(mMonthCardTitleBG.gameObject, "DescLabel");

        mDiamondInfoIcon = GameUtils.FindDeepChild<UISprite>(mMonthCardTitleBG.gameObject, "ShopInfoIcon");
        mMonthCardIcon = GameUtils.FindDeepChild<UISprite>(mMonthCardBar, "MonthCardIcon");
        mItemNameLabel = GameUtils.FindDeepChild<UILabel>(mMonthCardBar, "NameLbael");
        mHelpBtn = GameUtils.FindDeepChild<UIButton>(mMonthCardBar, "HelpBtn");
        mDiamondBar = GameUtils.FindDeepChild(gameObject, "DiamondBar").gameObject;
        mDiamondTitleBG = GameUtils.FindDeepChild<UISprite>(mDiamondBar, "DiamondTitleBG");

        mDiamondDoubleSprite = GameUtils.FindDeepChild<UISprite>(mDiamondTitleBG.gameObject, "DoubleSprite");
        mAllDiamondCountLabel = GameUtils.FindDeepChild<UILabel>(mDiamondTitleBG.gameObject, "AllDiamondCountLabel");
        mDiamondDescLabel = GameUtils.FindDeepChild<UILabel>(mDiamondTitleBG.gameObject, "DescLabel");

        mDiamondIcon = GameUtils.FindDeepChild<UISprite>(mDiamondBar, "DiamondIcon");
        mDiamondCountLabel = GameUtils.FindDeepChild<UILabel>(mDiamondBar, "DiamondCountLabel");
        mAdditionalItem = GameUtils.FindDeepChild(mDiamondBar, "AdditionalItem").gameObject;
        mAdditionalLabel = GameUtils.FindDeepChild<UILabel>(mAdditionalItem, "AdditionalLabel");

        mRMBLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "RMBCountLbael");
    }

    /// <summary>
    /// True shows the double badge and first-purchase text and hides the total label; false does
    /// the reverse.
    /// </summary>
    private void RefreshTitleState(bool isShowFirst) 
    {
        mAllDiamondCountLabel.gameObject.SetActive(!isShowFirst);
        mDiamondDoubleSprite.gameObject.SetActive(isShowFirst);
        mDiamondDescLabel.gameObject.SetActive(isShowFirst);
    }

    private void RefreshItem() 
    {


        if (mItemData.itemType == RMBShopItemType.MonthCard)
        {
            mDescLabel.text = "总卷";
            InitMonthCardItemData();
        }
        else
        {
            mDiamondDescLabel.text = "仅限首次购买";
            InitDiamondItemData();
        }
        // The RefreshTitleState overload that fits mAction's delegate type is stored so the buy
        // flow can update this entry after a purchase.
        mItemData.mAction = RefreshTitleState;
        InitCommonData();
    }

    private void RefreshTitleState() 
    {
        // Switches to the total label only once the purchase record holds this item and the total
        // is still hidden, so repeat calls change nothing.
        if (MainCtroller._instance.rmbShopManager.MyRecordShop.Contains(mItemData.itemID) && !mAllDiamondCountLabel.gameObject.activeSelf)
        {
            mAllDiamondCountLabel.gameObject.SetActive(true);
            mDiamondDoubleSprite.gameObject.SetActive(false);
            mDiamondDescLabel.gameObject.SetActive(false);
        }
    }

    private void InitCommonData() 
    {
        UIEventListener.Get(mItemBtn).onClick += OnBuyClick;
        // Price is stored in hundredths: 650 becomes 6.5 and shows after the currency sign as 6.5,
        // while 3000 shows as 30.
        mRMBLabel.text = string.Format("{0}{1}", "￥", (float)mItemShop.price/100);
    }

    private void InitMonthCardItemData() 
    {
        mMonthCardBar.SetActive(true);
        mDiamondBar.SetActive(false);
        EventDelegate.Add(mHelpBtn.onClick, OnHelpClick);


        uint num1 = 0;
        


        // Activity 180907006 lists reward ids separated by semicolons; item 270002 uses the second
        // id and every other month card uses the first.
        ACTIVITY mActivity = ExcelReadManager.Instance.GetActivityInfoById(180907006);
        
        REWARD mReward;

        uint[] tempRewards = Array.ConvertAll(mActivity.reward.Split(';'), x => uint.Parse(x));

        if (mItemShop.id == 270002)
        {
            mReward = ExcelReadManager.Instance.GetRewardByID(tempRewards[1]);
            mItemNameLabel.text = ExcelReadManager.Instance.GetTextStringByKey(mItemShop.nameKEY);
        }
        else
        {
            mReward = ExcelReadManager.Instance.GetRewardByID(tempRewards[0]);
            mItemNameLabel.text = ExcelReadManager.Instance.GetTextStringByKey(mItemShop.nameKEY);

        }

        // Only the first semicolon-separated number of that reward is used, and it becomes par2.
        num1 = uint.Parse(mReward.reward_num.Split(';')[0]);


        par2 = num1;
        par1 = uint.Parse(reward.reward_num);
        // Thirty times par2 plus the purchase reward: a reward_num of 300 and a par2 of 100 give
        // 300 + 30 * 100 = 3300, the same value the label below shows.
        par3 = par2 * 30 + par1;

        mMonthCardDiamondCountLabel.text = (uint.Parse(reward.reward_num) + 30 * num1).ToString();
        mMonthCardIcon.spriteName = mItemShop.iconimg;
    }

    private void InitDiamondItemData() 
    {
        mMonthCardBar.SetActive(false);
        mDiamondBar.SetActive(true);
        mDiamondIcon.spriteName = mItemShop.iconimg;

        // An additional_caption of "0" hides the extra tag; any other value shows the tag with the
        // additional amount.
        if (mItemShop.additional_caption != "0")
        {
            mAdditionalItem.SetActive(true);
            mAdditionalLabel.text = string.Format("{0}{1}{2}", "额外\n",mItemShop.additional, "钻");
        }
        else 
        {
            mAdditionalItem.SetActive(false);
        }

        // Reward types 2 and 3 show the base count and a total of additional plus base, so
        // additional 60 with reward_num 600 gives 660; any other type leaves the count empty.
        switch (reward.type)
        {
            case 2:
            case 3:
                mDiamondCountLabel.text = reward.reward_num.ToString();
                mAllDiamondCountLabel.text = string.Format("{0}{1}钻石","总额", mItemShop.additional + uint.Parse(reward.reward_num));
                break;
            default:
                mDiamondCountLabel.text = string.Empty;
                Debug.Log("其他奖励!");
                break;
        }

        //先判断是否是首次购买.
        bool isShowTitle = true;
        // Both branches start from the exhibition flag, where any value other than "0" shows the
        // first-purchase title; when a record list is present, finding this shop id in it turns
        // the title off.
        if (null == mItemInfo)
        {
            if (mItemShop.exhibition != "0")
            {
                isShowTitle = true;
            }
            else 
            {
                isShowTitle = false;
            }
        }
        else 
        {
            if (mItemShop.exhibition != "0")
            {
                isShowTitle = true;
            }
            else 
            {
                isShowTitle = false;
            }
            if (null != mItemInfo)
            {
                for (int i = 0; i < mItemInfo.Count; i++)
                {
                    if (mItemInfo[i] == mItemShop.id)
                    {
                        isShowTitle = false;

                        break;
                    }
                }
            }
        }

        RefreshTitleState(isShowTitle);
    }


    private void OnHelpClick() 
    {
        
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Item 270002 opens the big month card help and every other month card the small one, both
        // with the par values set in InitMonthCardItemData.
        if (mItemShop.id == 270002)
        {
            Singleton<HelpManager>.Instance.ShowBigMonthCardHelp(par1, par2, par3);
        }
        else
        {
            Singleton<HelpManager>.Instance.ShowSmallMonthCardHelp(par1, par2, par3);
        }


    }

    private void OnBuyClick(GameObject go)
    {

        // Requests an order for one unit, passing the shop id, the localized name and the mAction
        // callback set in RefreshItem.
        MainCtroller._instance.rmbShopManager.QueryBuyOrderID(mItemShop.id, ExcelReadManager.Instance.GetTextStringByKey(mItemShop.nameKEY), 1, mItemData.mAction);

    }
}

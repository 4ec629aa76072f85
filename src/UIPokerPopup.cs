/*
 * Shows the player's card stats from a query response passed as the message: wins, ladder score, a
 * grade sprite, and a ticket count summed from the bag. The add button opens a purchase popup
 * whose callback asks PokerManager to buy tickets. The match button opens UIPokerMatePopup with
 * the grade, but only when tickets are held. A RefreshPokerTicketCount listener recounts tickets
 * until PreClose removes it.
 */
using UnityEngine;
using CMD_ActiveServer;
using System.Collections.Generic;
using System;
using PublicMessage;

public class UIPokerPopup : GUIPopupBase
{

    UISprite mUserLevelSprite;

    UISprite mWinSprite;

    UISprite mLadderSprite;

    UILabel mWinValueLabel;

    UILabel mLadderValueLabel;

    GameObject mCardVolumeBar;

    UILabel mTicketCountLabel;

    UIButton mAddBtn;

    UIButton MateBtn;

    UIButton mHelpBtn;

    UIButton mCloseBtn;

    CMD_AT_S_QueryCardInfo mCardInfo;

    msgUserCardInfo mUserCardInfo;

    List<msgCardRank> mCardRankList;

    UInt32 mTicketCount = 0;

    public override void OnInit(object message = null)
    {

        if (message == null)
        {
            // With no message, nothing is found, bound or subscribed.
            return;
        }

        // A message of any other type becomes null here, and the next line then throws.
        mCardInfo = message as CMD_AT_S_QueryCardInfo;

        mUserCardInfo = mCardInfo.m_cardinfo;

        mCardRankList = mCardInfo.m_rank;

        InitGameObject();
        BindClick();

        RefreshInfo();

        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshPokerTicketCount, RefreshTicketCount);

    }

    void InitGameObject()
    {

        mUserLevelSprite = GameUtils.FindDeepChild<UISprite>(this.gameObject, "LevelSprite", true);

        mWinSprite = GameUtils.FindDeepChild<UISprite>(this.gameObject, "WinSprite", true);

        mLadderSprite = GameUtils.FindDeepChild<UISprite>(this.gameObject, "LadderSprite", true);

        mWinValueLabel = GameUtils.FindDeepChild<UILabel>(mWinSprite.gameObject, "ValueLabel", true);

        mLadderValueLabel = GameUtils.FindDeepChild<UILabel>(mLadderSprite.gameObject, "ValueLabel", true);

        mCardVolumeBar = GameUtils.FindDeepChild(this.gameObject, "CardVolumeBar").gameObject;

        mTicketCountLabel = GameUtils.FindDeepChild<UILabel>(mCardVolumeBar, "CountLabel", true);

        mAddBtn = GameUtils.FindDeepChild<UIButton>(mCardVolumeBar, "addSprite", true);

        MateBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "MateBtn", true);

        mHelpBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "HelpBtn", true);

        mCloseBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "CloseBtn", true);

    }

    void BindClick()
    {

        EventDelegate.Add(mAddBtn.onClick, OnAddClick);

        EventDelegate.Add(mCloseBtn.onClick, OnClosePopup);

        EventDelegate.Add(mHelpBtn.onClick, OnHelpClick);

        EventDelegate.Add(MateBtn.onClick, OnMateClick);

    }

    void RefreshInfo()
    {

        mWinValueLabel.text = mUserCardInfo.u_wincount.ToString();

        mLadderValueLabel.text = mUserCardInfo.u_score.ToString();

        // The grade number is used as the sprite name, e.g. grade 3 shows sprite "3".
        mUserLevelSprite.spriteName = mUserCardInfo.u_grade.ToString();

        RefreshTicketCount();

    }

    void RefreshTicketCount()
    {

        // Reset first so repeated refreshes do not add up. Every stack with the item id is summed,
        // e.g. stacks of 3 and 5 give 8.
        mTicketCount = 0;

        List<msgItemInfo> tempList = MainCtroller._instance.GetAllGoodsList(2, false);
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].u_itemid == 127019)
            {
                mTicketCount += tempList[i].u_count;
            }
        }

        mTicketCountLabel.text = mTicketCount.ToString();

    }

    void OnClosePopup()
    {

        this.DoClose();

    }


    void OnHelpClick()
    {

        Debug.Log("帮助");

    }

    void OnMateClick()
    {

        // Uses the count from the last refresh.
        if (mTicketCount <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("PokerError_1"), 1.5f);

            return;
        }

        // The grade becomes the message of UIPokerMatePopup, which unboxes it as uint.
        GUIPopupManager.Instance.CreatePopup<UIPokerMatePopup>(null, mUserCardInfo.u_grade);

    }

    void OnAddClick()
    {

        CommonBuyInfo info = new CommonBuyInfo();
        info.mCurrencyType = CurrencyType.Gold;
        info.mTieleInfo = Singleton<StringManager>.Instance.GetString("CommonButTitleInfo");
        info.mAction = OnBuyCallBack;
        // The cost comes from a setting; uint.Parse throws if its text is not a non-negative
        // integer.
        info.mCost = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(98).value);

        GUIPopupManager.Instance.CreatePopup<UIHeroBagExpandPopUp>(null, info);


    }


    public void OnBuyCallBack(UInt32 count)
    {
        Singleton<PokerManager>.Instance.RequestBuyTicket(count);
    }

    public override void PreClose()
    {
        // Removes by event id only, without naming the handler.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshPokerTicketCount);
    }
}

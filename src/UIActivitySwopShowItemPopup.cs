/*
 * Lists the items of one REWARD in a popup with a title and a back button. OnInit stores the
 * message, then looks up the widgets, fills the title and the reward grid, and binds the close
 * button, in that order. A null message returns before any of these steps, leaving the popup
 * unbuilt.
 */
using System;
using UnityEngine;
using cylemex;
public class UIActivitySwopShowItemPopup : GUIPopupBase
{
    private UISprite mBG;
    private UISprite mTitleBG;
    private UILabel mTitleLabel;
    private UIButton mCloseBtn;
    private UISprite mScroBG;
    private UIScrollView mScrollView;
    private UIGrid mUIGrid;
    private GameObject mItemPrefab;

    private REWARD mReward;

    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            mReward = message as REWARD;
        }
        else
        {
            return;
        }
        InitGameObject();
        InitData();
        EventBind();
    }

    private void InitGameObject()
    {
        mBG = GameUtils.FindDeepChild<UISprite>(gameObject, "BG");
        mTitleBG = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleBG");
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        mScroBG = GameUtils.FindDeepChild<UISprite>(gameObject, "ScroBG");
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        mScrollView = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View");
        mUIGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        mItemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalSwopGoodsItem");
    }

    private void InitData()
    {
        mTitleLabel.text= Singleton<StringManager>.Instance.GetString("FestivalSwopTitle");
        CreateRewardItem();
    }

    private void CreateRewardItem()
    {
        // The reward's item string is split on ';' and the parts are handed to
        // GameUtils.CreatReward, which fills the grid.
        string [] _info=mReward.item.Split(';');
       GameUtils.CreatReward(mUIGrid.gameObject, _info, true);
      
    }


    private void EventBind()
    {
        EventDelegate.Add(mCloseBtn.onClick, OnClosePopup);
    }

    private void OnClosePopup()
    {
        this.DoClose();
    }
    public override void PreClose()
    {

    }
}

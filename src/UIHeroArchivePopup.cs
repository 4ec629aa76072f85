/*
 * Shows one hero's archive entry in a popup: a Spine model, name, profession, race and story text,
 * plus like and comment counts and a paged comment list that can be liked and added to. OnInit
 * must run first, because it finds every widget, builds the model and fills the labels that all
 * later handlers use. Server results come back in two ways: through three HeroArchiveManager
 * events subscribed in OnInit and removed in PreClose, and through per-request callbacks. Counts
 * and flags in mArchiveData are also changed locally as requests succeed, so the labels and the
 * paging logic read that copy rather than re-fetching it.
 */
using System;
using System.Collections.Generic;
using CMD_GameServer;
using UnityEngine;
using DG.Tweening;
using cylemex;

public class UIHeroArchivePopup : GUIPopupBase
{
    private HeroArchiveData mData;

    /// <summary>
    /// Local copy of the hero's like and comment counts and this user's liked and commented flags;
    /// the refresh methods and the send callback change it in place.
    /// </summary>
    private stHeroCollectInfo mArchiveData;

    private HERO_INFO mHeroInfo;

    private GameObject mCloseBtn;  

    private GameObject itemBar;

    private GameObject mHeroModelSlot;

    private GameObject mIntroBar;

    private GameObject mCommentBar;

    private UIWidget  mUIWidget;

    private GameObject mGrid;

    private GameObject mSendCommentBar;

    private UIInput mCommentInput;

    private UIButton mSendCommentBtn;

    private UILabel mSendCommentLabel;

    private UIScrollView mIntroScrol;

    private UILabel mNameLabel;

    private UILabel mProfessionLabel;

    private UILabel mRaceLabel;

    private UILabel mIntroLabel;

    private UIButton mLikeBtn;

    private UIButton mCommentBtn;

    private UILabel mLikeLabel;

    private UILabel mCommentLabel;

    private UIScrollView mScro;

    private UIScrollView mCommentItemScrol;

    private UIHeroArchiveCommentItemGrid mCommentGrid;

    private UIPanel mHeroModelPanel;

    private Spine.Unity.SkeletonAnimation skeletonAnimation;
   

    private Action<bool> mOnRefreshSendCommentBar;

    /// <summary>
    /// Set once this user's own comment has been added to the grid locally; comment paging and
    /// duplicate filtering read it.
    /// </summary>
    private bool isSendComment;

    private List<stHeroCommentInfo> mCommentInfoList = new List<stHeroCommentInfo>();

    private Action<List<stHeroCommentInfo>> mGetCommentAction;

    private Action<UIHeroArchiveCommentItem> mCommentLikeAction;

    public override void OnInit(object message = null)
    {
        // These subscriptions are made before the null check, so they exist even when the popup
        // returns early without building anything; PreClose removes them.
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveLikeLabel += RefreshLikeAndCommentLabel;
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveBtnState += RefreshBtnState;
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveComment += ShowHeroCommentInfo;
        if(message != null)
        {
            mData = (HeroArchiveData)message;
        }
        else
        {
            return;
        }
        mHeroInfo = mData.mHeroInfo;

        mArchiveData = mData.mArchiveData;

        // Must come first: CreateHeroModel and InitHeroInfo use the slot, panel, labels and grid
        // object found here.
        InitGameObject();

        CreateHeroModel();

        InitHeroInfo();

        // Paging is driven by the comment scroll view stopping, not by a button; the handler is
        // attached last because the scroll view is only found in InitGameObject.
        mCommentItemScrol.onStoppedMoving += GetRemainingComment;
    }

    private void InitGameObject()
    {
        mCloseBtn = GameUtils.FindDeepChild(gameObject, "CloseBtn").gameObject;

        UIEventListener.Get(mCloseBtn).onClick = OnCloseClick;

        mHeroModelSlot = GameUtils.FindDeepChild(gameObject, "HeroModelSlot").gameObject;

        itemBar = GameUtils.FindDeepChild(gameObject, "HeroIntroBar").gameObject;

        mNameLabel = GameUtils.FindDeepChild<UILabel>(itemBar, "NameLabel");

        mProfessionLabel = GameUtils.FindDeepChild<UILabel>(itemBar, "ProfessionLabel");

        mRaceLabel = GameUtils.FindDeepChild<UILabel>(itemBar, "RaceLabel");

        mIntroBar = GameUtils.FindDeepChild(gameObject, "IntroBar").gameObject;

        mCommentBar = GameUtils.FindDeepChild(gameObject, "CommentBar").gameObject;

        mUIWidget  = GameUtils.FindDeepChild<UIWidget>(mCommentBar, "CommentWidget");

        mGrid = GameUtils.FindDeepChild(mCommentBar, "Grid").gameObject;

        mSendCommentBar = GameUtils.FindDeepChild(mCommentBar, "SendCommentBar").gameObject;
        
        mScro = GameUtils.FindDeepChild<UIScrollView>(mCommentBar, "Scroll View");

        mCommentItemScrol = GameUtils.FindDeepChild<UIScrollView>(mCommentBar, "CommentScroll");

        mCommentInput = GameUtils.FindDeepChild<UIInput>(mSendCommentBar, "InputBox");

        // Caps typed comments at 99 characters.
        mCommentInput.characterLimit = 99;

        EventDelegate.Add(mCommentInput.onChange, () =>
        {
            GetInputInfo();
        });

        mSendCommentBtn = GameUtils.FindDeepChild<UIButton>(mSendCommentBar, "SendBtn");

        mSendCommentLabel = mSendCommentBtn.transform.GetChild(0).GetComponent<UILabel>();

        EventDelegate.Add(mSendCommentBtn.onClick, () =>
        {
            OnSendCommentClick();
        });

        mIntroScrol = GameUtils.FindDeepChild<UIScrollView>(mIntroBar, "Scroll View");

        mIntroLabel = GameUtils.FindDeepChild<UILabel>(mIntroScrol.gameObject, "IntroLabel");

        mLikeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LikeBtn");

        EventDelegate.Add(mLikeBtn.onClick, () =>
        {
            OnLikeClick();
        });

        mLikeLabel = mLikeBtn.transform.Find("Label").GetComponent<UILabel>();

        mCommentBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CommentBtn");

        EventDelegate.Add(mCommentBtn.onClick, () =>
        {
            OnCommentClick();
        });

        mHeroModelPanel = GameUtils.FindDeepChild<UIPanel>(gameObject, "HeroModelPanel");

        mCommentLabel = mCommentBtn.transform.Find("Label").GetComponent<UILabel>();

        // Comments need at least the user level stored as setting 60, parsed as uint. Below it the
        // input is disabled, the send button gets the greyed sprite and a click on the input shows
        // an alert; OnSendCommentClick checks the same rule again.
        if(MainCtroller._instance.m_UserInfo.u_level < uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(60).value))
        {
            mCommentInput.label = null;

            mCommentInput.enabled = false;

            CommentLimitBefore();

            UIEventListener.Get(mCommentInput.gameObject).onClick += OnCommentLimit;

        }
        else
        {
            CommentLimitRelieveLater();
        }

        // The popup always opens on the story view with the comment view hidden.
        if (mCommentBar.activeSelf)
        {
            mCommentBar.SetActive(false);
        }

        if (!mIntroBar.activeSelf)
        {
            mIntroBar.SetActive(true);
        }

    }

    private void CreateHeroModel()
    {
        // Layer 8 and the HeroModelSlot parent put the model under the popup's own model panel.
        ActorController idleHero = Globals.Instance.ActorMgr.CreateIdleUIHero(mHeroInfo.file, 4, Vector3.zero, UIModelSizeType.HeroBagPanel, "SkeletonTemp");

        idleHero.gameObject.layer = 8;

        idleHero.transform.parent = mHeroModelSlot.transform;

        MODELSIZE heroModelInfo = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(mHeroInfo.file);

        // The size string holds values split on ';', and only the first two are used, as local x
        // and y. For example "12;-30" places the model at (12, -30, 0).
        float[] size = Array.ConvertAll(heroModelInfo.hero_size_height.Split(';'), float.Parse);

        idleHero.transform.localPosition = new Vector3(size[0], size[1], 0);

        idleHero.transform.localScale = Vector3.one;

        // The Spine skeleton is expected as the first child of the created actor;
        // OnChangeModelState plays animations on it.
        GameObject heroModel = idleHero.transform.GetChild(0).gameObject;

        skeletonAnimation = heroModel.GetComponent<Spine.Unity.SkeletonAnimation>();

        UIEventListener.Get(GameUtils.FindDeepChild(gameObject, "ModelBox").gameObject).onClick = OnChangeModelState;

        MaterialPropertyBlock mat = new MaterialPropertyBlock();

        MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(idleHero.transform.GetChild(0).gameObject, mat, MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(mHeroModelPanel), -10);

    }

    /// <summary>
    /// Runs on each click of the ModelBox object; it sets idle and then atk on the skeleton.
    /// </summary>
    private void OnChangeModelState(GameObject go)
    {
        skeletonAnimation.AnimationName = "idle";

        skeletonAnimation.AnimationName = "atk";
    }

    private void OnCommentLimit(GameObject go)
    {
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("HeroArchiveCommentError_1"), 1.5f, 20);
    }

    private void GetInputInfo()
    {
        // Called on every input change; moves the scroll view to the end of both axes so the text
        // being typed stays in view.
        mScro.SetDragAmount(1f, 1f, false);
    }

    private void CommentLimitBefore()
    {
        mSendCommentBtn.GetComponent<UISprite>().spriteName = "Common1_3";
    }

    private void CommentLimitRelieveLater()
    {
        mSendCommentBtn.GetComponent<UISprite>().spriteName = "Common1_2";
    }

    private void InitHeroInfo()
    {
        // The grid component is added at runtime: one column, cells 210 by 80, shifted 205 on x.
        // yOffset is set later depending on whether the send bar is shown.
        mCommentGrid = mGrid.AddComponent<UIHeroArchiveCommentItemGrid>();

        mCommentGrid.arrangement = UICustomGrid.Arrangement.Vertical;

        mCommentGrid.maxPerLine = 1;

        mCommentGrid.cellWidth = 210;

        mCommentGrid.cellHeight = 80;

        mCommentGrid.xOffset = 205;

        mNameLabel.text = string.Format("{0}{1}", "名称:", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroInfo.name_key));

        mProfessionLabel.text = string.Format("{0}{1}", "职业:", Singleton<StringManager>.Instance.GetString("HeroCareer_" + mHeroInfo.career));

        mRaceLabel.text = string.Format("{0}{1}", "种族:", Singleton<StringManager>.Instance.GetString("HeroRace_" + mHeroInfo.race));

        mIntroLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroInfo.player_design);

        mIntroScrol.ResetPosition();

        RefreshLikeAndCommentLabel();

        // With both flags false, the buttons turn red only if the server data already marks the
        // hero liked or commented.
        RefreshBtnState(false, false);
    }


    /// <summary>
    /// Handler for the manager's like-label event. It adds the deltas to the stored counts and
    /// rewrites only the label whose delta is nonzero: with 5 likes, (1, 0) shows 6 likes and
    /// leaves the comment label alone.
    /// </summary>
    private void RefreshLikeAndCommentLabel(uint likeCount, uint commentCount)
    {
        mArchiveData.thumbs_up_cnt += likeCount;

        mArchiveData.comment_cnt += commentCount;

        if (likeCount != 0)
        {
            mLikeLabel.text = string.Format("{0}{1}", "点赞:", mArchiveData.thumbs_up_cnt);
        }
            
        if (commentCount != 0)
        {
            mCommentLabel.text = string.Format("{0}{1}", "评价:", mArchiveData.comment_cnt);
        }
    }

    /// <summary>
    /// Rewrites both labels from the stored counts; ShowHeroIntro uses it to replace the "故事" text
    /// on the comment button.
    /// </summary>
    private void RefreshLikeAndCommentLabel()
    {
            mLikeLabel.text = string.Format("{0}{1}", "点赞:", mArchiveData.thumbs_up_cnt);

            mCommentLabel.text = string.Format("{0}{1}", "评价:", mArchiveData.comment_cnt);
    }

    /// <summary>
    /// Turns a button's sprite red and never turns it back. A true argument also records the flag
    /// in mArchiveData, so later clicks see the hero as already liked or commented.
    /// </summary>
    private void RefreshBtnState(bool isRefreshLike = false, bool isRefreshComment = false)
    {
        if (mArchiveData.is_thumbs_up || isRefreshLike)
        {
            mLikeBtn.transform.Find("Sprite").GetComponent<UISprite>().color = Color.red;

            if (isRefreshLike)
            {
                mArchiveData.is_thumbs_up = true;
            }

        }

        if (mArchiveData.is_give_comment || isRefreshComment)
        {
            mCommentBtn.transform.Find("Sprite").GetComponent<UISprite>().color = Color.red;

            if (isRefreshComment)
            {
                mArchiveData.is_give_comment = true;
            }

        }

    }

    private void OnLikeClick()
    {
        // A like is requested only once; after the flag is set, clicks do nothing.
        if (!mArchiveData.is_thumbs_up)
        {
            Singleton<HeroArchiveManager>.Instance.HeroLikeRequsest(mHeroInfo.id);
        }
    }

    private void OnCommentClick()
    {
        // The comment button's label works as the view toggle: ShowHeroCommentInfo sets it to "故事"
        // while comments are shown, so a second click returns to the story.
        if (mCommentLabel.text == "故事")
        {
            ShowHeroIntro();
        }
        else
        {
            // Asks for the list from offset 0 with no callback; this class shows a fresh list only
            // through ShowHeroCommentInfo, which is subscribed to the manager's comment event.
            Singleton<HeroArchiveManager>.Instance.HeroCommentListRequest(0, mHeroInfo.id, null);
        }
    }

    private void OnSendCommentClick()
    {
        if (MainCtroller._instance.m_UserInfo.u_level < uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(60).value))
        {
            return;
        }

        if (mCommentInput.value == string.Empty)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("HeroArchiveCommentError_2"), 1.5f, 20);
            return;
        }

        // Stored in a field and passed to the manager, which runs it after the comment request.
        mOnRefreshSendCommentBar = OnSendCommentLaterChangeState;

        Singleton<HeroArchiveManager>.Instance.HeroCommentRequest(mHeroInfo.id, mCommentInput.value, mOnRefreshSendCommentBar);
    }

    /// <summary>
    /// Adds the just-sent comment to the grid locally instead of reloading the list. The send bar
    /// is hidden and the grid and anchor go to the no-send-bar layout used in ShowHeroCommentInfo
    /// (yOffset 35, top -5).
    /// </summary>
    private void OnSendCommentLaterChangeState(bool isSend)
    {
        isSendComment = isSend;

        // Keeps the local total in step so GetRemainingComment still compares against the right
        // count.
        mArchiveData.comment_cnt++;

        mSendCommentBar.SetActive(false);

        mCommentGrid.yOffset = 35;

        mUIWidget.SetAnchor(mUIWidget.transform.parent.gameObject, 5, 5, -5, -5);

        stHeroCommentInfo info = new stHeroCommentInfo();

        PublicMessage.msgUserInfo myUserInfo = MainCtroller._instance.m_UserInfo;

        info.user_id = myUserInfo.u_userid;

        info.nick = myUserInfo.s_nickname;

        info.level = myUserInfo.u_level;

        info.icon = myUserInfo.u_headid;

        // Read from the input before it is cleared at the end of this method.
        info.comment = mCommentInput.value;

        info.thumbs_up_cnt = 0;

        info.is_thumbs_up = false;

        info.comment_ts = (uint)GameUtils.GetCurrentTimeUnix();

        // The new item's index is the current data count, so it follows the loaded items until
        // SortInfo reorders the list.
        UIHeroArchiveCommentItemData data = new UIHeroArchiveCommentItemData(mCommentGrid.mDatas.Count, info, OnCommentLikeClick, mHeroInfo);

        mCommentGrid.AddData(data);

        mCommentGrid.SortInfo(mCommentGrid.mDatas);
        
        mCommentGrid.SetFocus(0ul);

        mCommentInput.value = string.Empty;

    }

    /// <summary>
    /// Fetches the next page when the last loaded comment is one of the grid's child items and
    /// fewer comments are loaded than the stored total.
    /// </summary>
    private void GetRemainingComment()
    {
        bool isInGridRange = false;

        //判断最后一条数据是否在滑动范围内

        for (int i = 0; i < mCommentGrid.transform.childCount; i++)
        {
            UIHeroArchiveCommentItem item = mCommentGrid.transform.GetChild(i).GetComponent<UIHeroArchiveCommentItem>();

            if (item.Data.GetIndex() == mCommentGrid.mDatas.Count-1)
            {
                isInGridRange = true;

                break;
            }
        }

        //如果最后一条数据在滑动范围内并且Grid中现有评论数量和总评论数量不一致
        if (isInGridRange && mCommentGrid.mDatas.Count < mArchiveData.comment_cnt)
        {
            int curCount = mCommentGrid.mDatas.Count;

            // The locally added comment is in mDatas but not part of the server's paging. For
            // example, 10 items with one sent locally and a total of 25 request from offset 9.
            if (isSendComment)
            {
                curCount -= 1;
            }
            mGetCommentAction = CreateNewCommentItem;
            
            Singleton<HeroArchiveManager>.Instance.HeroCommentListRequest(curCount, mHeroInfo.id, mGetCommentAction);
        }
    }

    /// <summary>
    /// Appends a fetched page, continuing indices from the current count, and keeps the scroll
    /// focus at 0.
    /// </summary>
    private void CreateNewCommentItem(List<stHeroCommentInfo> commentInfoList)
    {
        int curCount = mCommentGrid.mDatas.Count;

        for (int i = 0; i < commentInfoList.Count; i++)
        {
            stHeroCommentInfo info = commentInfoList[i];
            
            UIHeroArchiveCommentItemData data = new UIHeroArchiveCommentItemData(i + curCount, info, OnCommentLikeClick, mHeroInfo);

            // After sending, an incoming comment whose user already has an item in the grid is
            // skipped, so this user's comment does not appear twice when the server returns it.
            if (isSendComment)
            {
                if (!isExist(data))
                {
                    mCommentGrid.AddData(data);
                }

            }
            else
            {
                mCommentGrid.AddData(data);
            }
          
        }

        mCommentGrid.SetFocus(0ul);

    }

    /// <summary>
    /// Matches by user_id only, checking every item in the grid.
    /// </summary>
    bool isExist(UIHeroArchiveCommentItemData data)
    {
        List<BaseData> huituidata = mCommentGrid.mDatas;

        for(int i =0; i < huituidata.Count; i++)
        {
            UIHeroArchiveCommentItemData itemdata = (UIHeroArchiveCommentItemData)huituidata[i];
            
            if(itemdata.GetData.user_id == data.GetData.user_id)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Handler for the manager's comment event. It switches to the comment view and rebuilds the
    /// whole list.
    /// </summary>
    private void ShowHeroCommentInfo(List<stHeroCommentInfo> commentInfoList)
    {
        int topAnchor = mUIWidget.topAnchor.absolute;

        mIntroBar.SetActive(false);

        mCommentBar.SetActive(true);

        mCommentLabel.text = "故事";

        // The send bar is hidden when the user has already commented or the hero is not activated.
        // NGUI's SetAnchor takes left, bottom, right, top, so a top of -57 instead of -5 gives 52
        // units to the send bar. The topAnchor value read first avoids setting the anchor again
        // when it already matches.
        if (mArchiveData.is_give_comment || !mData.mIsActivate)
        {
            mSendCommentBar.SetActive(false);

            mCommentGrid.yOffset = 35;

            if (topAnchor != -5)
            {
                mUIWidget.SetAnchor(mUIWidget.transform.parent.gameObject, 5, 5, -5, -5);

            }
           
        }
        else
        {
            mCommentGrid.yOffset = 60;

            mSendCommentBar.SetActive(true);

            if (topAnchor == -5)
            {
                mUIWidget.SetAnchor(mUIWidget.transform.parent.gameObject, 5, 5, -5, -57);
            }

        }

        CreateCommentItem(commentInfoList);

    }

    private void CreateCommentItem(List<stHeroCommentInfo> commentInfoList)
    {
        // Clears first, so items are indexed from 0 in list order.
        mCommentGrid.ClearData();

        for (int i = 0; i < commentInfoList.Count; i++)
        {
            stHeroCommentInfo info = commentInfoList[i];
 
            UIHeroArchiveCommentItemData data = new UIHeroArchiveCommentItemData(i, info, OnCommentLikeClick, mHeroInfo);

            mCommentGrid.AddData(data);
        }

        mCommentGrid.SetFocus(0ul);
    }

    private void OnCommentLikeClick(UIHeroArchiveCommentItem item)
    {
        stHeroCommentInfo info = item.CommentInfo;

        // A comment can be liked once; the request is sent only for items not yet liked by this
        // user.
        if (info.is_thumbs_up)
        {
            return;
        }

        UIHeroArchiveCommentItemData data = item.Data;

        mCommentLikeAction = OnCommentLikeCountCallBack;

        Singleton<HeroArchiveManager>.Instance.HeroCommentLikeRequest(mHeroInfo.id, info.user_id, mCommentLikeAction, item);

    }

    /// <summary>
    /// Runs after the comment-like request. It updates the item's own info and label, then writes
    /// the info back into the item's data and refreshes that entry in the grid by its ID, so the
    /// grid data shows the new count too.
    /// </summary>
    private void OnCommentLikeCountCallBack(UIHeroArchiveCommentItem item)
    {
        item.CommentInfo.thumbs_up_cnt++;

        item.CommentInfo.is_thumbs_up = true;

        item.RefreshLikeLabel();

        item.Data.GetData = item.CommentInfo;

        mCommentGrid.RefreshData(item.Data.GetID(), item.Data, true);
    }

    private void ShowHeroIntro()
    {
        mIntroBar.SetActive(true);


        mCommentBar.SetActive(false);

        RefreshLikeAndCommentLabel();
    }
    
    private void OnCloseClick(GameObject go)
    {
        // The model is destroyed 0.08 seconds after DoClose starts, not at once.
        Invoke("OnDelayCall", 0.08f);
        DoClose();
    }

    private void OnDelayCall()
    {
        NGUITools.DestroyChildren(mHeroModelSlot.transform);
    }

    /// <summary>
    /// Removes the three handlers added in OnInit, so manager events no longer reach a closed
    /// popup.
    /// </summary>
    public override void PreClose()
    {
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveLikeLabel -= RefreshLikeAndCommentLabel;
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveBtnState -= RefreshBtnState;
        Singleton<HeroArchiveManager>.Instance.OnRefreshArchiveComment -= ShowHeroCommentInfo;
    }

}

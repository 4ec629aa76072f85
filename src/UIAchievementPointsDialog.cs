/*
 * Backs one row of the hero comment list. UIHeroArchiveCommentItemData wraps a server comment
 * together with its list index and click callback. UIHeroArchiveCommentItem finds its child
 * widgets once in Init, then redraws them in Refresh whenever the grid hands it a different data
 * object. The like button passes the item itself to the stored callback, which has the same type
 * that HeroArchiveManager.HeroCommentLikeRequest accepts. RefreshLikeLabel can be called
 * afterwards to show the current count and colour.
 */
using System;

using UnityEngine;

using CMD_GameServer;
using cylemex;

public class UIHeroArchiveCommentItemData : BaseData
{
    private stHeroCommentInfo mCommentInfo = null;
    private int mIndex = -1;

    public Action<UIHeroArchiveCommentItem> mAction;

    HERO_INFO mHeroInfo;

    public UIHeroArchiveCommentItemData(int index, stHeroCommentInfo commentInfo, Action<UIHeroArchiveCommentItem> action, HERO_INFO heroinfo)
    {
        GetData = commentInfo;
        mIndex = index;
        mAction = action;
        mHeroInfo = heroinfo;
    }

    public int GetIndex()
    {
        return mIndex;
    }

    /// <summary>
    /// The ID is the commenting user's id rather than a per-comment id, so comments by the same
    /// user return the same value.
    /// </summary>
    public override ulong GetID()
    {
        return mCommentInfo.user_id;
    }

    public stHeroCommentInfo GetData
    {
        get { return mCommentInfo; }
        set { mCommentInfo = value; }
    }
}

public class UIHeroArchiveCommentItem : UICustomGridItem
{
    private UIHeroArchiveCommentItemData data;
    private stHeroCommentInfo commentInfo;
    public Action<UIHeroArchiveCommentItem> mAction;

    private UISprite mIcon;
    private UISprite mIconBgSprite;
    private UILabel mNameLabel;
    private UILabel mLevelLabel;
    private UILabel mTimeLabel;

    private GameObject mHotBG;
    private GameObject mLikeBtn;
    public UILabel mLikeLabel;

    private UIScrollView mCommentScro;
    private int mCommentScroBaseDepth;
    private UILabel mCommentLabel;

    private UISprite mLikeBG;

    public stHeroCommentInfo CommentInfo
    {
        get { return commentInfo; }
        set { commentInfo = value; }
    }

    public UIHeroArchiveCommentItemData Data
    {
        get { return data; }
        set { data = value; }
    }
    /// <summary>
    /// Finds widgets by name under obj: LikeLabel and LikeBG are looked up under the like button,
    /// and CommentLabel under the comment scroll view. The scroll panel's own depth is saved here
    /// as the base that Refresh offsets.
    /// </summary>
    internal void Init(GameObject obj)
    {
        mIcon = GameUtils.FindDeepChild<UISprite>(obj, "Icon", true);
        mIconBgSprite = GameUtils.FindDeepChild<UISprite>(obj, "HeroIconBg", true);
        mNameLabel = GameUtils.FindDeepChild<UILabel>(obj, "NameLabel", true);
        mLevelLabel = GameUtils.FindDeepChild<UILabel>(obj, "LevelLabel", true);
        mTimeLabel = GameUtils.FindDeepChild<UILabel>(obj, "TimeLabel", true);
        mHotBG = GameUtils.FindDeepChild(obj, "HotBG").gameObject;

        mLikeBtn = GameUtils.FindDeepChild(obj, "LikeBtn").gameObject;
        mLikeLabel = GameUtils.FindDeepChild<UILabel>(mLikeBtn, "LikeLabel", true);

        mCommentScro = GameUtils.FindDeepChild<UIScrollView>(obj, "CommentScroll", true);
        mCommentLabel = GameUtils.FindDeepChild<UILabel>(mCommentScro.gameObject, "CommentLabel", true);
        mCommentScroBaseDepth = mCommentScro.GetComponent<UIPanel>().depth;

        mLikeBG = mLikeBtn.transform.Find("LikeBG").GetComponent<UISprite>();

        UIEventListener.Get(mLikeBtn).onClick += OnItemClick;
    }

    //根据数据更新Item的界面元素
    public override void Refresh(object data)
    {
        // Compares by reference, so getting the same data object back skips the redraw. A change
        // made inside that object needs RefreshLikeLabel or a new data object before it shows.
        if ((UIHeroArchiveCommentItemData)data == Data)
        {
            return;
        }

        // The scroll depth is recomputed from the base saved in Init, not added to the current
        // depth, so repeated refreshes do not stack. For example, base 2 under a panel of depth 10
        // two levels up gives 12 every time.
        Data = (UIHeroArchiveCommentItemData)data;

        //滚动条深度调整
        int panelDepth = transform.parent.parent.GetComponent<UIPanel>().depth;
        // The depth is set from the scroll panel's original depth plus the parent panel depth.
        mCommentScro.GetComponent<UIPanel>().depth = mCommentScroBaseDepth + panelDepth;

        CommentInfo = Data.GetData;
        RefreshItem();
    }

    private void RefreshItem()
    {
        // The click callback is taken from the data on every refresh, so a reused item fires the
        // callback of the row it currently shows.
        mAction = Data.mAction;

        //刷新名字，等级
        mNameLabel.text = string.Format("{0}{1}", new object[] { "名字:", CommentInfo.nick });
        mLevelLabel.text = string.Format("{0}", CommentInfo.level);

        // An icon id of 0 uses a fixed sprite name, and a frame id of 0 below uses a fixed default
        // image id instead of a table lookup by id.
        if (CommentInfo.icon != 0)
        {
            IMAGE img = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(CommentInfo.icon);
            mIcon.spriteName = img.path;
        }
        else
        {
            mIcon.spriteName = "GM-dunjiantianshi";
        }

        IMAGE img_ = null;
        if (CommentInfo.icon_frame != 0)
        {
            img_ = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(CommentInfo.icon_frame);
        }
        else
        {
            img_ = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(240001);
        }
        mIconBgSprite.spriteName = img_.path;

        //刷新日期
        mTimeLabel.text = GameUtils.GetDateTime(CommentInfo.comment_ts).ToString("yyyy/MM/dd");
        //刷新评论
        mCommentLabel.text = CommentInfo.comment;
        //刷新点赞数
        RefreshLikeLabel();
        //评论重置位置
        mCommentScro.ResetPosition();

        // Rows with data index 0, 1 or 2 show the hot background and all others hide it. Both
        // branches are needed because an item can be reused for another row.
        if (Data.GetIndex() < 3)
        {
            mHotBG.SetActive(true);
        }
        else
        {
            mHotBG.SetActive(false);
        }
    }

    public void RefreshLikeLabel()
    {
        mLikeLabel.text = CommentInfo.thumbs_up_cnt.ToString();
        RefreshLikeBtnState();
    }

    private void RefreshLikeBtnState()
    {
        // The colour follows is_thumbs_up on each refresh: red when it is set, white otherwise.
        if (CommentInfo.is_thumbs_up == true)
        {
            mLikeBG.color = Color.red;
        }
        else
        {
            mLikeBG.color = Color.white;
        }
    }    

    private void OnItemClick(GameObject go)
    {
        if (null != mAction)
        {
            mAction(this);
        }
    }
}

/*
 * Draws one member slot of the room panel. The panel creates it with a seat index and calls OnInit
 * once, then RefreshRoomInfo on each room update. Both copy the user id and the manager's state
 * for it into mUserState, then rerun RefreshItemState. That method turns the seat, captain and
 * hero data into a local UserState, toggles the widget groups for it, and fills in hero and user
 * details. Hero data is read live from the manager's room record at mIndex, so the index must
 * match the seat.
 */
using System;
using UnityEngine;
public class UIRogueLikeUserItem : MonoBehaviour
{
    #region Init
    /// <summary>
    /// A display state for this slot, separate from the server's RogueLikeUserState. Null is an
    /// empty seat, Join is another member without a hero, SelectHero is the local user without a
    /// hero, and Ready or NotReady is a seat that has a hero.
    /// </summary>
    public enum UserState
    {
        Null = 0,
        Join = 1,
        SelectHero = 2,
        Ready = 3,
        NotReady = 4,
    }

    private GameObject mStarItemPrefab;

    private CMD_PVPServer.CMD_PVP_S_RoomInfo mRoomInfo { get { return Singleton<UIRogueLikeMgr>.Instance.mRoomInfo; } }
    /// <summary>
    /// Returns 0 when there is no room record; RefreshItemState then treats the slot as empty.
    /// </summary>
    private uint mRoomUserID
    {
        get
        {
            if (mRoomInfo != null)
            {
                return mRoomInfo.u_userid;
            }
            return 0;
        }
    }
    /// <summary>
    /// Returns the hero at this slot's index only when the list is long enough and the entry's
    /// u_uniqueid is nonzero. For example, index 3 with only three entries yields null.
    /// </summary>
    private PublicMessage.msgHeroBriefInfo mHeroInfo
    {
        get
        {
            if (mRoomInfo != null)
            {
                if (mRoomInfo.m_heroinfo != null && mRoomInfo.m_heroinfo.Count > mIndex)
                {
                    if (mRoomInfo.m_heroinfo[mIndex] != null && mRoomInfo.m_heroinfo[mIndex].u_uniqueid != 0)
                    {
                        return mRoomInfo.m_heroinfo[mIndex];
                    }
                }
            }
            return null;
        }
    }
    private GameObject mEmptyHeroFrameBg;
    private GameObject mJoinSprite;
    private GameObject mSelectHeroSprite;
    private GameObject mEmptyUserSprite;

    private GameObject mHeroQualityFrameBg;
    private UISprite mHeroIconSprite;
    private UISprite mHeroIconBg;
    private UISprite mProfessionQualitySprite;
    private UISprite mProfessionSprite;
    private UILabel mHeroLevelLabel;
    private UILabel mHeroNameLabel;
    private UITable mStarTable;


    private GameObject mUserIconFrameItem;
    private UISprite mUserIcon;
    private UILabel mUserNameLabel;
    private UILabel mUserLevelLabel;

    private GameObject mCaptainSprite;
    private UIButton mKickBtn;

    private GameObject mReadyBg;
    private UISprite mPrepareSprite;

    private UIButton mTeamSprite;

    public PublicMessage.msgUserBriefInfo mUserInfo;
    /// <summary>
    /// Starts as a fresh object so u_userid and u_state can be written before any server state
    /// arrives. The room panel matches slots by this u_userid. RefershItemState replaces the object
    /// outright.
    /// </summary>
    public CMD_PVPServer.CMD_PVP_S_UserState mUserState = new CMD_PVPServer.CMD_PVP_S_UserState();
    private int mIndex;

    private UserState mStateEnum;

    /// <summary>
    /// Must run once before any refresh, because only this path finds the widgets and binds the
    /// clicks. A null userInfo leaves mUserState holding its previous values.
    /// </summary>
    public void OnInit(PublicMessage.msgUserBriefInfo userInfo, int index)
    {
        mIndex = index;
        mUserInfo = userInfo;
        if (userInfo != null)
        {
            mUserState.u_userid = userInfo.user_id;
            mUserState.u_state = Singleton<UIRogueLikeMgr>.Instance.GetUserState(mUserState.u_userid);
        }
        InitGameObject();
        BindClick();
        RefreshItemState();

    }
    private void InitGameObject()
    {
        mStarItemPrefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
        mEmptyHeroFrameBg = GameUtils.FindDeepChild(gameObject, "EmptyHeroFrame").gameObject;
        mJoinSprite = GameUtils.FindDeepChild(mEmptyHeroFrameBg, "JoinSprite").gameObject;
        mSelectHeroSprite = GameUtils.FindDeepChild(mEmptyHeroFrameBg, "SelectHeroSprite").gameObject;
        mEmptyUserSprite = GameUtils.FindDeepChild(mEmptyHeroFrameBg, "EmptyUserSprite").gameObject;
        mHeroQualityFrameBg = GameUtils.FindDeepChild(gameObject, "HeroQualityFrame").gameObject;
        mHeroIconSprite = GameUtils.FindDeepChild<UISprite>(mHeroQualityFrameBg, "HeroIcon");
        mHeroIconBg = GameUtils.FindDeepChild<UISprite>(mHeroQualityFrameBg, "HeroIconBg");
        mProfessionQualitySprite = GameUtils.FindDeepChild<UISprite>(mHeroQualityFrameBg, "ProfessionQualitySprite");
        mProfessionSprite = GameUtils.FindDeepChild<UISprite>(mHeroQualityFrameBg, "ProfessionSprite");
        mHeroLevelLabel = GameUtils.FindDeepChild<UILabel>(mHeroQualityFrameBg, "HeroLevelLabel");
        mHeroNameLabel = GameUtils.FindDeepChild<UILabel>(mHeroQualityFrameBg, "HeroNameLabel");
        mStarTable = GameUtils.FindDeepChild<UITable>(mHeroQualityFrameBg, "StarTable");
        mUserIconFrameItem = GameUtils.FindDeepChild(gameObject, "UserIconFrame").gameObject;
        mUserIcon = GameUtils.FindDeepChild<UISprite>(mUserIconFrameItem, "UserIcon");
        mUserNameLabel = GameUtils.FindDeepChild<UILabel>(mUserIconFrameItem, "UserNameLabel");
        mUserLevelLabel = GameUtils.FindDeepChild<UILabel>(mUserIconFrameItem, "UserLevelLabel");
        mCaptainSprite = GameUtils.FindDeepChild(mUserIconFrameItem, "CaptainSprite").gameObject;
        mKickBtn = GameUtils.FindDeepChild<UIButton>(mUserIconFrameItem, "KickBtn");
        mReadyBg = GameUtils.FindDeepChild(gameObject, "PrepareBg").gameObject;
        mPrepareSprite = GameUtils.FindDeepChild<UISprite>(mReadyBg, "PrepareSprite");
        mTeamSprite = GameUtils.FindDeepChild<UIButton>(mUserIconFrameItem, "TeamSprite");
    }

    private void BindClick()
    {
        // Both the empty frame and the filled hero frame open hero selection; OnSelectHeroInfo
        // decides whether it proceeds.
        UIEventListener.Get(mEmptyHeroFrameBg).onClick = OnSelectHeroInfo;
        UIEventListener.Get(mHeroQualityFrameBg).onClick = OnSelectHeroInfo;
        EventDelegate.Add(mKickBtn.onClick, OnKickUserClick);
        UIEventListener.Get(mUserIcon.gameObject).onClick = OnShowUserInfoClick;
        EventDelegate.Add(mTeamSprite.onClick, OnGiveMasterClick);
    }

    private void OnGiveMasterClick()
    {
        // The transfer button is only made visible to the captain, on other members' seats; this
        // slot's user is handed to the popup.
        GUIPopupManager.Instance.CreatePopup<UIRogueLikeGiveMasterPopup>(null, mUserInfo);
    }
    private void OnShowUserInfoClick(GameObject go)
    {
        // Empty seats (null or id 0) send no query.
        if (mUserInfo != null && mUserInfo.user_id != 0)
        {
            MainCtroller._instance.guildManager.RequestQueryUserBrief(mUserInfo.user_id);
        }
    }
    private void OnKickUserClick()
    {
        // The kick button follows the same visibility rule as the transfer button; the popup
        // receives this slot's user.
        GUIPopupManager.Instance.CreatePopup<UIRogueLikeKickPopup>(null, mUserInfo);
    }


    /// <summary>
    /// Proceeds only on the local user's own seat, and refuses with an alert while that user is
    /// Ready. It switches to the hero bag session, passing a RoomItemInfo whose action sends the
    /// chosen hero.
    /// </summary>
    private void OnSelectHeroInfo(GameObject go)
    {
        if (mUserInfo == null || mUserInfo.user_id != MainCtroller._instance.m_UserInfo.u_userid)
        {
            return;
        }
        if (Singleton<UIRogueLikeMgr>.Instance.GetUserState(mUserInfo.user_id) == (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready)
        {
            Singleton<AlertManager>.Instance.DelayAlert("请先取消准备!", 1.5f);
            return;
        }
        RoomItemInfo item = new RoomItemInfo(OnSendSelectHeroMessage);
        GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>(null, true, item);
    }

    private void OnSendSelectHeroMessage(PublicMessage.msgHeroInfo info)
    {
        // Sends only the hero's unique id. The slot redraws later, when the room update comes
        // back.
        Singleton<UIRogueLikeMgr>.Instance.RequestSelectHeroInfo(info.u_uniqueid);
    }

    /// <summary>
    /// Same bookkeeping as OnInit but without the widget lookup and click binding, so OnInit must
    /// already have run on this slot.
    /// </summary>
    public void RefreshRoomInfo(PublicMessage.msgUserBriefInfo userInfo, int index)
    {
        mIndex = index;
        mUserInfo = userInfo;
        if (userInfo != null)
        {
            mUserState.u_userid = userInfo.user_id;
            mUserState.u_state = Singleton<UIRogueLikeMgr>.Instance.GetUserState(mUserState.u_userid);
        }
        RefreshItemState();
    }

    /// <summary>
    /// First decides the state, then applies visuals. Own seat with no hero gives SelectHero;
    /// another member with a hero and a Ready server state gives Ready. Kick and transfer are shown
    /// only when the viewer is captain and the seat is someone else's. The Join, SelectHero, Ready
    /// and NotReady cases below leave those captain widgets as set here; Null hides them all.
    /// </summary>
    private void RefreshItemState()
    {
        if (mUserInfo != null && mUserInfo.user_id != 0)
        {
            if (mRoomUserID != 0)
            {
                if (mHeroInfo != null && mHeroInfo.u_uniqueid != 0)
                {
                    if (mUserState != null && mUserState.u_state == (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready)
                    {
                        mStateEnum = UserState.Ready;
                    }
                    else
                    {
                        mStateEnum = UserState.NotReady;
                    }
                }
                else if (mUserInfo.user_id == MainCtroller._instance.m_UserInfo.u_userid)
                {
                    mStateEnum = UserState.SelectHero;
                }
                else
                {
                    mStateEnum = UserState.Join;
                }

                // Captain's view: the captain's own seat gets the crown, and other seats get kick
                // and transfer buttons.
                if (mRoomUserID == MainCtroller._instance.m_UserInfo.u_userid)
                {
                    if (mUserInfo.user_id == mRoomUserID)
                    {
                        mCaptainSprite.SetActive(true);
                        mKickBtn.gameObject.SetActive(false);
                        mTeamSprite.gameObject.SetActive(false);
                    }
                    else
                    {
                        mCaptainSprite.SetActive(false);
                        mKickBtn.gameObject.SetActive(true);
                        mTeamSprite.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (mUserInfo.user_id == mRoomUserID)
                    {
                        mCaptainSprite.SetActive(true);
                        mKickBtn.gameObject.SetActive(false);
                        mTeamSprite.gameObject.SetActive(false);
                    }
                    else
                    {
                        mCaptainSprite.SetActive(false);
                        mKickBtn.gameObject.SetActive(false);
                        mTeamSprite.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                mStateEnum = UserState.Null;
            }
        }
        else
        {
            mStateEnum = UserState.Null;
        }

        switch (mStateEnum)
        {
            case UserState.Null:
                mEmptyHeroFrameBg.SetActive(true);
                mEmptyUserSprite.SetActive(true);
                mHeroQualityFrameBg.SetActive(false);
                mJoinSprite.gameObject.SetActive(false);
                mSelectHeroSprite.gameObject.SetActive(false);
                mUserIcon.gameObject.SetActive(false);
                mCaptainSprite.SetActive(false);
                mKickBtn.gameObject.SetActive(false);
                mReadyBg.SetActive(false);
                mTeamSprite.gameObject.SetActive(false);
                break;
            case UserState.Join:
                mEmptyHeroFrameBg.SetActive(true);
                mJoinSprite.gameObject.SetActive(true);
                mUserIcon.gameObject.SetActive(true);
                mEmptyUserSprite.SetActive(false);
                mHeroQualityFrameBg.SetActive(false);
                mSelectHeroSprite.gameObject.SetActive(false);
                mReadyBg.SetActive(false);
                break;
            case UserState.SelectHero:
                mEmptyHeroFrameBg.SetActive(true);
                mUserIcon.gameObject.SetActive(true);
                mSelectHeroSprite.gameObject.SetActive(true);
                mJoinSprite.gameObject.SetActive(false);
                mEmptyUserSprite.SetActive(false);
                mHeroQualityFrameBg.SetActive(false);
                mReadyBg.SetActive(false);
                break;
            // The captain's seat never shows the ready marker, even when its state is Ready.
            case UserState.Ready:
                if (mUserInfo.user_id == mRoomUserID)
                {
                    mReadyBg.SetActive(false);
                }
                else
                {
                    mReadyBg.SetActive(true);
                }
                mHeroQualityFrameBg.SetActive(true);
                mUserIcon.gameObject.SetActive(true);
                mEmptyHeroFrameBg.SetActive(false);
                break;
            case UserState.NotReady:
                mHeroQualityFrameBg.SetActive(true);
                mUserIcon.gameObject.SetActive(true);
                mEmptyHeroFrameBg.SetActive(false);
                mReadyBg.SetActive(false);
                break;
            default:
                break;
        }

        // Both fill-ins run for every state. The hero part does nothing when there is no hero, so
        // the hidden hero frame keeps its older sprites.
        RefreshUserHeroInfo();
        RefreshUserIconInfo();
    }

    private void RefreshUserHeroInfo()
    {
        if (mHeroInfo != null && mHeroInfo.u_uniqueid != 0)
        {
            // The table row is looked up by u_heroid. Stars are cleared before being rebuilt so
            // repeated refreshes do not stack them.
            cylemex.HERO_INFO mHeroResInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mHeroInfo.u_heroid);

            mHeroIconSprite.spriteName = mHeroResInfo.icon;
            mHeroQualityFrameBg.GetComponent<UISprite>().spriteName = GameUtils.HeroOrderSpriteName((uint)mHeroResInfo.order);
            mProfessionQualitySprite.spriteName = GameUtils.HeroCareerOrderSpriteName((uint)mHeroResInfo.order);
            mProfessionSprite.spriteName = GameUtils.HeroCareerSpriteName((uint)mHeroResInfo.career);
            mHeroLevelLabel.text = mHeroInfo.u_level.ToString();
            mHeroNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mHeroResInfo.name_key);
            NGUITools.DestroyChildren(mStarTable.transform);
            GameUtils.CreateStarItem(mHeroResInfo.star, mStarItemPrefab, mStarTable.gameObject);
        }
        else
        {

        }
    }

    private void RefreshUserIconInfo()
    {
        if (mUserInfo != null && mUserInfo.user_id != 0)
        {
            mUserNameLabel.text = mUserInfo.nick;
            mUserLevelLabel.text = mUserInfo.level.ToString();
            mUserIcon.spriteName = CommonPlayerIcon.HeadIcon(mUserInfo.head_id);
            // The local user's own name is shown in red; every other name is reset to white.
            if (mUserInfo.user_id == MainCtroller._instance.m_UserInfo.u_userid)
            {
                mUserNameLabel.color = Color.red;
            }
            else
            {
                mUserNameLabel.color = Color.white;
            }
        }
        else
        {
            // Empty seat: shows the placeholder text, clears the level and resets the colour.
            mUserNameLabel.text = "暂无队员";
            mUserLevelLabel.text = string.Empty;
            mUserNameLabel.color = Color.white;
        }
    }
    /// <summary>
    /// Replaces mUserState with the given object without redrawing; RefreshRoomInfo is what updates
    /// the widgets.
    /// </summary>
    public void RefershItemState(CMD_PVPServer.CMD_PVP_S_UserState state)
    {
        mUserState = state;
        switch (mUserState.u_state)
        {
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Default:
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero:
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready:
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.NotReady:
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Invalid:
                break;
            default:
                break;
        }
    }
    #endregion




    /// <summary>
    /// Session data handed to UIHeroBagPanel; OnSelectHeroInfo stores OnSendSelectHeroMessage as
    /// its action.
    /// </summary>
    public class RoomItemInfo
    {
        public Action<PublicMessage.msgHeroInfo> mAction;

        public RoomItemInfo(Action<PublicMessage.msgHeroInfo> action)
        {
            mAction = action;
        }
    }
}

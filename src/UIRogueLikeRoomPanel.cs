/*
 * Runs the lobby panel of a rogue-like room. On load it reads the shared room record held by
 * UIRogueLikeMgr, looks up the map's table row, finds its widgets, builds five member slots and
 * wires the buttons. After that it is event-driven: member, lock and chat events from EventManager
 * re-read the same shared record and redraw the slots, the start button label, the lock icon and
 * the latest chat line. Button handlers only send requests through UIRogueLikeMgr or open popups,
 * and the resulting room changes come back as those events. The captain is the user whose id
 * equals the room's u_userid, and the start, lock and invite actions branch on that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRogueLikeRoomPanel : GameUISession
{
    #region Init
    /// <summary>
    /// Reads through to the manager on every access, so each handler sees whatever room record the
    /// manager currently holds rather than a copy taken at load time.
    /// </summary>
    private CMD_PVPServer.CMD_PVP_S_RoomInfo mRoomInfo { get { return Singleton<UIRogueLikeMgr>.Instance.mRoomInfo; } }
    /// <summary>
    /// A field initializer, so the local user id is captured once when the component is created;
    /// every captain check compares it with the room's u_userid.
    /// </summary>
    private uint mUserID = MainCtroller._instance.m_UserInfo.u_userid;
    /// <summary>
    /// Table row for the room's map, looked up from u_copyid in OnPostLoadGUI. It stays null if
    /// there was no room record at load, and then the map name and picture are not filled.
    /// </summary>
    private cylemex.ROGUELIKE mRogueLikeInfo;

    private GameObject mUserInfoItemPrefab;

    private UIButton mCloseBtn;
    private UIButton mHelpBtn;


    private GameObject mTeamBg;
    private UISprite mUserInfoBg;
    private UITable mUserTable;
    private List<UIRogueLikeUserItem> mUserInfoList = new List<UIRogueLikeUserItem>();

    private UISprite mCopyInfoBg;
    private UISprite mCopySprite;
    private UILabel mCopyNameLabel;

    private UIButton mStartBtn;
    private UIButton mUnionInviteBtn;
    private UIButton mFriendInviteBtn;

    private UISprite mRoomLockBtn;

    private GameObject mChatInfoBg;
    private UILabel mChatInfiLabel;

    private UILabel mStartBtnLabel;

    /// <summary>
    /// The default DateTime value serves as the "no guild invite sent yet" marker for the invite
    /// cooldown; waitTime is that cooldown in minutes.
    /// </summary>
    private DateTime mDateTime = new DateTime();
    private int waitTime = 5;

    /// <summary>
    /// The order matters. The map row is loaded before InitGameObject, which fills the name and
    /// picture from it. Widgets must be found before slots are built and buttons bound. Two
    /// listeners share RefreshRogueLikeUserInfo, so a single member update redraws the slots and
    /// then the start label.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        if (mRoomInfo != null)
        {
            mRogueLikeInfo = Singleton<ExcelReadManager>.Instance.GetRogueLikeInfoById(mRoomInfo.u_copyid);
        }
        InitGameObject();
        CreateUserInfoItem();
        BindBtnClick();
        RefreshBtnState();
        // Sets the lock icon from the room's current flag; later changes arrive as the uint
        // argument of the lock-state event.
        RefreshRoomLockState(mRoomInfo.u_islock);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshRogueLikeUserInfo, RefreshUserItemInfo);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshRogueLikeUserInfo, RefreshBtnState);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.RefreshRogueLikeRoomLockState, RefreshRoomLockState);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshRogueLikeChatInfo, RefreshRoomChatInfo);
    }

    /// <summary>
    /// Shows only the first entry that GetChatMessage returns for the "RogueChat" channel. The text
    /// key depends on whether the sender is the room captain: a captain's message uses
    /// RogueLikeRoomChatCaptain, with the nick and message as format arguments. Messages that are
    /// not of the Normal type leave the label unchanged.
    /// </summary>
    private void RefreshRoomChatInfo()
    {
        List<CMD_GameServer.CMD_GS_S_ChatAck> mChatInfo = MainCtroller._instance.GetChatMessage("RogueChat", 0);
        if (mChatInfo != null && mChatInfo.Count>0)
        {
            CMD_GameServer.CMD_GS_S_ChatAck info = mChatInfo[0];
            string key = string.Empty;
            if (info.from_info.user_id == mRoomInfo.u_userid)
            {
                key = "RogueLikeRoomChatCaptain";
            }
            else
            {
                key = "RogueLikeRoomChatMember";
            }
            if (info.msg_type == (int)RogueLikeChatType.Normal)
            {
                mChatInfiLabel.text = Singleton<StringManager>.Instance.GetString(key, info.from_info.nick, info.msg);
            }
            else
            {

            }
        }

    }

    /// <summary>
    /// Each lookup is scoped under a parent found earlier. Renaming a parent in the prefab
    /// therefore breaks every lookup beneath it, not just one widget.
    /// </summary>
    private void InitGameObject()
    {
        mUserInfoItemPrefab = ResourcesLoader.Load<GameObject>("RogueLike/UIRogueLikeUserItem");
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn");
        mHelpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HelpBtn");
        mTeamBg = GameUtils.FindDeepChild(gameObject, "TeamBg").gameObject;
        mUserInfoBg = GameUtils.FindDeepChild<UISprite>(mTeamBg, "UserInfoBg");
        mUserTable = GameUtils.FindDeepChild<UITable>(mUserInfoBg.gameObject, "UserTable");
        mCopyInfoBg = GameUtils.FindDeepChild<UISprite>(mTeamBg, "CopyInfoBg");
        mCopySprite = GameUtils.FindDeepChild<UISprite>(mCopyInfoBg.gameObject, "CopySprite");
        mCopyNameLabel = GameUtils.FindDeepChild<UILabel>(mCopySprite.gameObject, "CopyNameLabel");

        mStartBtn = GameUtils.FindDeepChild<UIButton>(mCopyInfoBg.gameObject, "StartBtn");
        mUnionInviteBtn = GameUtils.FindDeepChild<UIButton>(mCopyInfoBg.gameObject, "UnionInviteBtn");
        mFriendInviteBtn = GameUtils.FindDeepChild<UIButton>(mCopyInfoBg.gameObject, "FriendInviteBtn");
        
        mRoomLockBtn = GameUtils.FindDeepChild<UISprite>(mTeamBg, "RoomLockBtn");
        mChatInfoBg = GameUtils.FindDeepChild(mTeamBg, "ChatInfoBg").gameObject;
        mChatInfiLabel = GameUtils.FindDeepChild<UILabel>(mChatInfoBg.gameObject, "ChatInfiLabel");
        mStartBtnLabel = mStartBtn.transform.Find("Label").GetComponent<UILabel>();
        if (mRogueLikeInfo != null)
        {
            mCopyNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mRogueLikeInfo.mapname_key);
            mCopySprite.spriteName = mRogueLikeInfo.boss_picture;
        }

    }

    /// <summary>
    /// Always creates exactly five slots and reads m_userinfo[0] to m_userinfo[4], so the room
    /// record needs at least five entries. Slot i keeps index i, which it later uses to read the
    /// hero at the same position. repositionNow makes the UITable lay out the new children.
    /// </summary>
    private void CreateUserInfoItem()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject go = NGUITools.AddChild(mUserTable.gameObject, mUserInfoItemPrefab);
            UIRogueLikeUserItem item = go.AddComponent<UIRogueLikeUserItem>();
            PublicMessage.msgUserBriefInfo info = Singleton<UIRogueLikeMgr>.Instance.mRoomInfo.m_userinfo[i];
            int index = i;
            item.OnInit(info, index);
            mUserInfoList.Add(item);
        }
        mUserTable.repositionNow = true;
    }

    private void BindBtnClick()
    {
        EventDelegate.Add(mCloseBtn.onClick, OnCloseClick);
        EventDelegate.Add(mHelpBtn.onClick, OnHelpClick);
        EventDelegate.Add(mStartBtn.onClick, OnStartORPrepareORCancelCopyClick);
        EventDelegate.Add(mUnionInviteBtn.onClick, OnUnionInviteClick);
        EventDelegate.Add(mFriendInviteBtn.onClick, OnFriendInviteClick);
        // The lock sprite and chat background are not UIButtons, so clicks go through
        // UIEventListener. Its onClick is assigned, which replaces any earlier handler rather than
        // adding to it.
        UIEventListener.Get(mRoomLockBtn.gameObject).onClick = OnSendLockRoomMessage;
        UIEventListener.Get(mChatInfoBg).onClick = OnShowChatWindow;
    }



    #endregion

    #region BindBtnClick

    /// <summary>
    /// Redraws only the first slot whose stored user id matches state.u_userid, using the room
    /// entry at that slot's index. Id 0 marks an empty seat and never matches.
    /// </summary>
    private void RefreshUserItemState(CMD_PVPServer.CMD_PVP_S_UserState state)
    {
        for (int i = 0; i < mUserInfoList.Count; i++)
        {
            UIRogueLikeUserItem item = mUserInfoList[i];
            if (item.mUserState != null && item.mUserState.u_userid != 0 && state.u_userid == item.mUserState.u_userid)
            {
                PublicMessage.msgUserBriefInfo userInfo = Singleton<UIRogueLikeMgr>.Instance.mRoomInfo.m_userinfo[i];
                int index = i;
                item.RefreshRoomInfo(userInfo, index);
                break;
            }
        }
    }

    /// <summary>
    /// Redraws every slot from the room entry at the same position, so seat order in m_userinfo
    /// decides which slot shows which member.
    /// </summary>
    private void RefreshUserItemInfo()
    {
        for (int i = 0; i < mUserInfoList.Count; i++)
        {
            UIRogueLikeUserItem item = mUserInfoList[i];
            int index = i;
            item.RefreshRoomInfo(mRoomInfo.m_userinfo[index], index);
        }
    }

    /// <summary>
    /// Marks the chat manager's current room as RogueLike before opening the window;
    /// OnPreDestroyGUI puts it back to None.
    /// </summary>
    private void OnShowChatWindow(GameObject go)
    {
        MainCtroller._instance.chatManager.curChatRoom = GUIChatWindow.States.RogueLike;
        InitChatWindow();
    }
    private void InitChatWindow()
    {
        GUIChatWindow.ChatTypeItem item = new GUIChatWindow.ChatTypeItem();
        item.chatType = GUIChatWindow.ChatType.Team;
        GUIPopupManager.Instance.CreatePopup<GUIChatWindow>(null, item);
    }

    /// <summary>
    /// Only the captain may toggle; IsRoomCaptain shows the alert for everyone else. Unlock is sent
    /// as lock_in and lock_in as Unlock, while any other current value sends the initial 0. The
    /// icon is not changed here; it waits for the lock event.
    /// </summary>
    private void OnSendLockRoomMessage(GameObject go)
    {
        if (IsRoomCaptain())
        {
            uint isLock = 0;
            switch (mRoomInfo.u_islock)
            {
                case (uint)RoomLockState.Unlock:
                    isLock = (uint)RoomLockState.lock_in;
                    break;
                case (uint)RoomLockState.lock_in:
                    isLock = (uint)RoomLockState.Unlock;
                    break;
                default:
                    break;
            }
            Singleton<UIRogueLikeMgr>.Instance.RequestLockRoom(isLock);
        }

    }

    /// <summary>
    /// Any state other than the two known ones leaves the current sprite in place.
    /// </summary>
    private void RefreshRoomLockState(uint typeState)
    {
        switch (typeState)
        {
            case (uint)RoomLockState.Unlock:
                mRoomLockBtn.spriteName = "74__2_0007";
                break;
            case (uint)RoomLockState.lock_in:
                mRoomLockBtn.spriteName = "74__0006";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Linear search over the seats. Returns null when no occupied seat has this id, and id 0 never
    /// matches.
    /// </summary>
    private PublicMessage.msgUserBriefInfo GetUserInfo(uint userID)
    {
        PublicMessage.msgUserBriefInfo info = null;
        for (int i = 0; i < mRoomInfo.m_userinfo.Count; i++)
        {
            if (mRoomInfo.m_userinfo[i] != null && mRoomInfo.m_userinfo[i].user_id != 0 && mRoomInfo.m_userinfo[i].user_id == userID)
            {
                info = mRoomInfo.m_userinfo[i];
                break;
            }
        }
        return info;
    }

    /// <summary>
    /// Used for non-captains. Default and SelectHero get the ready prompt, Ready gets the cancel
    /// prompt, and NotReady, Invalid or unknown states keep whatever text is already there.
    /// </summary>
    private void RefreshRoomBtnState(uint userId)
    {
        uint state = Singleton<UIRogueLikeMgr>.Instance.GetUserState(userId);
        switch (state)
        {
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Default:
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero:
                mStartBtnLabel.text = "准备";
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready:
                mStartBtnLabel.text = "取消准备";
                break;
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.NotReady:
            case (uint)StaticValue.UITeamMode.RogueLikeUserState.Invalid:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The captain always sees the start text; everyone else gets the text for their own state.
    /// Nothing changes while there is no room record.
    /// </summary>
    private void RefreshBtnState()
    {
        if (mRoomInfo != null)
        {
            if (mUserID == mRoomInfo.u_userid)
            {
                mStartBtnLabel.text = "开始";
            }
            else
            {
                RefreshRoomBtnState(mUserID);
            }
        }
    }

    /// <summary>
    /// One button serves three roles. The captain starts combat only when every occupied seat has a
    /// hero with a nonzero u_heroid. Otherwise the captain gets an alert: RogueLikeReady if their
    /// own seat lacks a hero, else RogueLikeStartCombat. Other members toggle their ready state
    /// instead.
    /// </summary>
    private void OnStartORPrepareORCancelCopyClick()
    {
        if (mUserID == mRoomInfo.u_userid)
        {
            bool canStartCopy = true;
            for (int i = 0; i < mRoomInfo.m_userinfo.Count; i++)
            {
                if (mRoomInfo.m_userinfo[i] != null && mRoomInfo.m_userinfo[i].user_id != 0)
                {
                    // m_heroinfo runs parallel to m_userinfo, so seat i's hero is at
                    // m_heroinfo[i]. For example, with seats 0 and 2 occupied and
                    // m_heroinfo[2].u_heroid equal to 0, canStartCopy becomes false and the loop
                    // stops.
                    if (mRoomInfo.m_heroinfo[i] == null || (mRoomInfo.m_heroinfo[i] != null && mRoomInfo.m_heroinfo[i].u_heroid == 0))
                    {
                        canStartCopy = false;
                        break;
                    }
                }
            }
            if (canStartCopy)
            {
                Singleton<UIRogueLikeMgr>.Instance.RequestStartCombat();
            }
            else
            {
                // When the captain's own seat index is not found (a negative result), the generic
                // start-combat alert is shown instead.
                int index = Singleton<UIRogueLikeMgr>.Instance.GetUserInfoIndex(mUserID);
                if (index >= 0)
                {
                    if (mRoomInfo.m_heroinfo[index] == null || (mRoomInfo.m_heroinfo[index] != null && mRoomInfo.m_heroinfo[index].u_heroid == 0))
                    {
                        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeReady"), 1.5f);
                    }
                    else
                    {
                        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeStartCombat"), 1.5f);
                    }
                }
                else
                {
                    Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeStartCombat"), 1.5f);
                }
            }
        }
        else
        {
            // Non-captain path. In Default or SelectHero, a Ready request goes out only if the
            // user's own seat already has a hero with a nonzero u_heroid; otherwise an alert is
            // shown. In Ready, a Cancel request is sent. Every other state does nothing.
            uint state = Singleton<UIRogueLikeMgr>.Instance.GetUserState(mUserID);
            bool isSelect = false;
            if (state == (uint)StaticValue.UITeamMode.RogueLikeUserState.Default || state == (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero)
            {
                int index = Singleton<UIRogueLikeMgr>.Instance.GetUserInfoIndex(mUserID);
                if (index >= 0)
                {
                    if (mRoomInfo.m_heroinfo[index] != null && mRoomInfo.m_heroinfo[index].u_heroid != 0)
                    {
                        isSelect = true;
                    }
                }
            }
            switch (state)
            {
                case (uint)StaticValue.UITeamMode.RogueLikeUserState.Default:
                case (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero:
                    {
                        if (isSelect)
                        {
                            Singleton<UIRogueLikeMgr>.Instance.RequestUserReady((uint)RogueLikeUserReadyState.Ready);
                        }
                        else
                        {
                            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeReady"), 1.5f);
                        }


                        break;
                    }
                case (uint)StaticValue.UITeamMode.RogueLikeUserState.Ready:
                    Singleton<UIRogueLikeMgr>.Instance.RequestUserReady((uint)RogueLikeUserReadyState.Cancel);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Has a side effect: for anyone but the captain it shows the lock-room error alert. Callers
    /// rely on this and show no message of their own.
    /// </summary>
    private bool IsRoomCaptain()
    {
        if (mRoomInfo.u_userid == mUserID)
        {
            return true;
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeLockRoomError_0"), 1.5f);
            return false;
        }
    }

    /// <summary>
    /// Guild invite with a cooldown, captain only. The first click (mDateTime still default) always
    /// sends and stamps the server time. Later clicks send, and re-stamp, only after waitTime
    /// minutes have passed; otherwise the remaining whole minutes are shown.
    /// </summary>
    private void OnUnionInviteClick()
    {
        if (IsRoomCaptain())
        {
            bool shareAble = false;
            double sharetime = 0;
            if (mDateTime == new DateTime())
            {
                shareAble = true;
                mDateTime = GameUtils.GetDateTime(GameUtils.GetNowServerTime());
            }
            else
            {
                sharetime = (GameUtils.GetDateTime(GameUtils.GetNowServerTime()) - mDateTime).TotalMinutes;
                if (sharetime >= waitTime)
                {
                    mDateTime = GameUtils.GetDateTime(GameUtils.GetNowServerTime());
                    shareAble = true;
                }
            }

            if (shareAble)
            {
                // The invite payload is "roomid:mapid" text. It relies on the map row loaded in
                // OnPostLoadGUI.
                string param = string.Format("{0}:{1}", mRoomInfo.u_roomid, mRogueLikeInfo.id);
                MainCtroller._instance.chatManager.RequestChat(CMD_GameServer.EChatType.GuildChat, null, param, 3, 0, delegate
                {
                    Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeRoomChatHint"), 1.5f);
                });
            }
            else
            {
                // Elapsed minutes are truncated before subtracting. For example, 2.7 minutes
                // elapsed gives (int)2.7 = 2, and 5 − 2 = 3 minutes are reported.
                int time = waitTime - (int)sharetime;
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeLockRoomError_2",time), 1.5f);
            }

        }
    }

    private void OnFriendInviteClick()
    {
        if (IsRoomCaptain())
        {
            GUIPopupManager.Instance.CreatePopup<UIRogueInviteFriendPopup>(null, null, false, true);
        }
    }

    /// <summary>
    /// Only sends the leave request; this handler does not close the panel itself.
    /// </summary>
    private void OnCloseClick()
    {
        Singleton<UIRogueLikeMgr>.Instance.RequestLeaveRoom();
    }

    private void OnHelpClick()
    {
        Singleton<HelpManager>.Instance.ShowRogueLikeHelp();
    }
    #endregion

    /// <summary>
    /// Resets the chat manager's current room when the panel goes away. It then unregisters, by
    /// event id, the three ids subscribed in OnPostLoadGUI.
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        if (MainCtroller._instance.chatManager.curChatRoom != GUIChatWindow.States.None)
        {
            MainCtroller._instance.chatManager.curChatRoom = GUIChatWindow.States.None;
        }
        Singleton<EventManager>.Instance.RemoveEventListener(new EventId[]{EventId.RefreshRogueLikeUserInfo,EventId.RefreshRogueLikeRoomLockState, EventId.RefreshRogueLikeChatInfo});
    }
}

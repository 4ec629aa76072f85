using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;
using CMD_PVPServer;
using PublicMessage;

/// <summary>
/// Client side of the rogue-like rooms and runs: the room the player is in, the state of each
/// member, the map of a run and the fight that the rogue-like scene replays. Requests go to the
/// PVP server on main 304; the handlers update the state and raise the room screen's events.
/// A room has five slots: m_userinfo[i] and m_heroinfo[i] belong to slot i, and an empty slot
/// holds a user with id 0.
/// </summary>
public class UIRogueLikeMgr : Singleton<UIRogueLikeMgr>
{
    // Main 304, sub codes: 1 create room, 2 room info (the answer to create, enter and a match),
    // 3 enter room, 4 a user entered, 5 auto-match, 6 cancel the match, 7 leave, 8/9 lock,
    // 10/11 kick (11 also tells that a user left), 12/13 give captain, 14/15 select hero,
    // 16/17 ready and user state, 18/19 start, 20/21 move, 22 buff, 23 fight end, 24 award,
    // 25 hp, 26 error.
    private const int MainCmd = 304;

    #region Public Variable
    public CMD_PVP_S_RoomInfo mRoomInfo;
    /// <summary>
    /// When each friend was last invited, by user id; the invite rows keep it across popups.
    /// </summary>
    public Dictionary<uint, DateTime> mInviteUserTimeDic = new Dictionary<uint, DateTime>();

    /// <summary>
    /// The fight that RogueLikeScene replays: its events, both teams, and the attackers' HP before
    /// the fight, in team order. The team always attacks.
    /// </summary>
    public List<msgFightInfo> mFightInfo = new List<msgFightInfo>();
    public List<msgFightHero> mAtkHeroTeam;
    public List<msgFightHero> mDefHeroTeam;
    public List<double> OldheroHpList = new List<double>();
    public bool isAttacker;

    public GridMap mGridMap = new GridMap();
    #endregion

    /// <summary>
    /// Member states (StaticValue.UITeamMode.RogueLikeUserState) by user id.
    /// </summary>
    private Dictionary<uint, uint> mUserStateDic = new Dictionary<uint, uint>();
    /// <summary>
    /// Runs once when the room info of a create, enter or match request arrives.
    /// </summary>
    private Action mRoomCallBack;
    private bool mIsMatching;
    private bool mIsLeaving;
    private bool mIsReceivingFight;

    // The run: the map's rows of cell types, the team's cell (row, column) and its heroes' HP.
    public List<msgRowInfo> mRowInfo;
    public int mRow;
    public int mCol;
    private List<double> mHeroHpList = new List<double>();

    public UIRogueLikeMgr()
    {
        Register();
    }

    private void Register()
    {
        Globals.Instance.CliSession.Register(MainCmd, 2, HandleRoomInfo);
        Globals.Instance.CliSession.Register(MainCmd, 4, HandleUserEnter);
        Globals.Instance.CliSession.Register(MainCmd, 9, HandleLockRoom);
        Globals.Instance.CliSession.Register(MainCmd, 11, HandleKickUser);
        Globals.Instance.CliSession.Register(MainCmd, 13, HandleGiveMaster);
        Globals.Instance.CliSession.Register(MainCmd, 15, HandleSelectHero);
        Globals.Instance.CliSession.Register(MainCmd, 17, HandleUserState);
        Globals.Instance.CliSession.Register(MainCmd, 19, HandleStart);
        Globals.Instance.CliSession.Register(MainCmd, 21, HandleMove);
        Globals.Instance.CliSession.Register(MainCmd, 22, HandleBuff);
        Globals.Instance.CliSession.Register(MainCmd, 23, HandleFightEnd);
        Globals.Instance.CliSession.Register(MainCmd, 24, HandleAward);
        Globals.Instance.CliSession.Register(MainCmd, 25, HandleUpdateHp);
        Globals.Instance.CliSession.Register(MainCmd, 26, HandleRogueError);
    }

    #region Query
    /// <summary>
    /// 1 when the cell in column x of row y is one the team can move to: a cell of the row after
    /// the team's, in the team's column or a neighbouring one, that is not empty. 0 otherwise, and
    /// always 0 before a run has started.
    /// </summary>
    public int GetMapGridWay(int x, int y)
    {
        if (mRowInfo == null || y != mRow + 1 || y >= mRowInfo.Count)
        {
            return 0;
        }
        List<uint> cells = mRowInfo[y].u_cell;
        if (x < 0 || x >= cells.Count || cells[x] == (uint)CellType.Zero_Invalid)
        {
            return 0;
        }
        return Math.Abs(x - mCol) <= 1 ? 1 : 0;
    }

    /// <summary>
    /// A member's state. A member the server has said nothing about yet counts as Default, a user
    /// who is not in the room as Invalid.
    /// </summary>
    public uint GetUserState(uint userId)
    {
        uint state;
        if (mUserStateDic.TryGetValue(userId, out state))
        {
            return state;
        }
        if (GetUserInfoIndex(userId) >= 0)
        {
            return (uint)StaticValue.UITeamMode.RogueLikeUserState.Default;
        }
        return (uint)StaticValue.UITeamMode.RogueLikeUserState.Invalid;
    }

    /// <summary>
    /// The slot of a user in the room, or -1 when the user is not in it (or there is no room).
    /// </summary>
    public int GetUserInfoIndex(uint userId)
    {
        if (mRoomInfo == null || userId == 0)
        {
            return -1;
        }
        for (int i = 0; i < mRoomInfo.m_userinfo.Count; i++)
        {
            if (mRoomInfo.m_userinfo[i] != null && mRoomInfo.m_userinfo[i].user_id == userId)
            {
                return i;
            }
        }
        return -1;
    }
    #endregion

    #region Request
    /// <summary>
    /// 建立房间. callBack runs when the new room's info has arrived.
    /// </summary>
    public void RequestCreateRoom(uint copyId, Action callBack = null)
    {
        mRoomCallBack = callBack;
        CMD_PVP_C_CreateRoom msg = new CMD_PVP_C_CreateRoom();
        msg.u_copyid = copyId;
        Globals.Instance.CliSession.SendPacket(MainCmd, 1, msg);
    }

    /// <summary>
    /// 自动匹配. callBack runs when a room has been found and its info has arrived. While no room
    /// is found the server answers with an error, and the match is asked for again a second later
    /// (StartRogueLikeMatch, which the match popup answers).
    /// </summary>
    public void RequestStartAutoMatch(uint copyId, Action callBack)
    {
        mIsMatching = true;
        mRoomCallBack = callBack;
        CMD_PVP_C_AutoMatch msg = new CMD_PVP_C_AutoMatch();
        msg.u_copyid = copyId;
        Globals.Instance.CliSession.SendPacket(MainCmd, 5, msg);
    }

    /// <summary>
    /// 取消匹配
    /// </summary>
    public void RequestCancelAutoMatch()
    {
        mIsMatching = false;
        mRoomCallBack = null;
        Globals.Instance.CliSession.SendPacket(MainCmd, 6);
    }

    /// <summary>
    /// Joins the room of an invite. callBack runs when the room's info has arrived.
    /// </summary>
    public void RequestInviteFriend(uint roomId, Action callBack)
    {
        mRoomCallBack = callBack;
        CMD_PVP_C_EnterRoom msg = new CMD_PVP_C_EnterRoom();
        msg.u_roomid = roomId;
        Globals.Instance.CliSession.SendPacket(MainCmd, 3, msg);
    }

    /// <summary>
    /// 离开房间. The server answers as to a kick of the player; then the room screen closes.
    /// </summary>
    public void RequestLeaveRoom()
    {
        if (mRoomInfo == null)
        {
            CloseRoomPanel();
            return;
        }
        mIsLeaving = true;
        Globals.Instance.CliSession.SendPacket(MainCmd, 7);
    }

    public void RequestLockRoom(uint isLock)
    {
        CMD_PVP_C_LockRoom msg = new CMD_PVP_C_LockRoom();
        msg.u_islock = isLock;
        Globals.Instance.CliSession.SendPacket(MainCmd, 8, msg);
    }

    public void RequestKickUser(uint userId)
    {
        CMD_PVP_C_KickUser msg = new CMD_PVP_C_KickUser();
        msg.u_kickuserid = userId;
        Globals.Instance.CliSession.SendPacket(MainCmd, 10, msg);
    }

    public void RequestGiveCaptain(uint userId)
    {
        CMD_PVP_C_GiveMaster msg = new CMD_PVP_C_GiveMaster();
        msg.u_giveuserid = userId;
        Globals.Instance.CliSession.SendPacket(MainCmd, 12, msg);
    }

    /// <summary>
    /// Brings the hero with this unique id to the player's slot.
    /// </summary>
    public void RequestSelectHeroInfo(ulong heroUid)
    {
        CMD_PVP_C_SelectHero msg = new CMD_PVP_C_SelectHero();
        msg.u_herouid = heroUid;
        Globals.Instance.CliSession.SendPacket(MainCmd, 14, msg);
    }

    /// <summary>
    /// ready is a RogueLikeUserReadyState.
    /// </summary>
    public void RequestUserReady(uint ready)
    {
        CMD_PVP_C_Ready msg = new CMD_PVP_C_Ready();
        msg.u_ready = ready;
        Globals.Instance.CliSession.SendPacket(MainCmd, 16, msg);
    }

    /// <summary>
    /// The leader starts the run for the whole room.
    /// </summary>
    public void RequestStartCombat()
    {
        Globals.Instance.CliSession.SendPacket(MainCmd, 18);
    }

    /// <summary>
    /// Moves the team to the cell in column col of row row of the run's map.
    /// </summary>
    public void RequestMove(int row, int col)
    {
        CMD_PVP_C_Move msg = new CMD_PVP_C_Move();
        msg.u_row = (uint)row;
        msg.u_col = (uint)col;
        Globals.Instance.CliSession.SendPacket(MainCmd, 20, msg);
    }

    /// <summary>
    /// Once a fight of the run has loaded, every member's state goes back to the one of a member
    /// who has (or has not) brought a hero, so the next step asks each of them again.
    /// </summary>
    public void ClearUserMoveState()
    {
        ResetUserStates();
    }
    #endregion

    #region Handle
    private void HandleRoomInfo(MemoryStream stream)
    {
        CMD_PVP_S_RoomInfo msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_RoomInfo), stream) as CMD_PVP_S_RoomInfo;
        mRoomInfo = msg;
        mIsMatching = false;
        mIsLeaving = false;
        ResetUserStates();
        if (mRoomCallBack != null)
        {
            Action callBack = mRoomCallBack;
            mRoomCallBack = null;
            callBack();
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeRoomLockState, mRoomInfo.u_islock);
    }

    /// <summary>
    /// The new member takes the first empty slot, with no hero yet.
    /// </summary>
    private void HandleUserEnter(MemoryStream stream)
    {
        CMD_PVP_S_UserEnter msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_UserEnter), stream) as CMD_PVP_S_UserEnter;
        if (mRoomInfo == null || msg.m_userinfo == null)
        {
            return;
        }
        int index = GetUserInfoIndex(msg.m_userinfo.user_id);
        if (index < 0)
        {
            index = mRoomInfo.m_userinfo.FindIndex(info => info == null || info.user_id == 0);
        }
        if (index < 0)
        {
            mRoomInfo.m_userinfo.Add(msg.m_userinfo);
            index = mRoomInfo.m_userinfo.Count - 1;
        }
        else
        {
            mRoomInfo.m_userinfo[index] = msg.m_userinfo;
        }
        SetSlotHero(index, new msgHeroBriefInfo());
        mUserStateDic[msg.m_userinfo.user_id] = (uint)StaticValue.UITeamMode.RogueLikeUserState.Default;
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
    }

    private void HandleLockRoom(MemoryStream stream)
    {
        CMD_PVP_S_LockRoom msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_LockRoom), stream) as CMD_PVP_S_LockRoom;
        if (mRoomInfo == null)
        {
            return;
        }
        mRoomInfo.u_islock = msg.u_islock;
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeRoomLockState, msg.u_islock);
    }

    /// <summary>
    /// A member left or was removed. When it is the player, the room is gone for them: the room
    /// screen closes, with a notice unless the player asked to leave.
    /// </summary>
    private void HandleKickUser(MemoryStream stream)
    {
        CMD_PVP_S_KickUser msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_KickUser), stream) as CMD_PVP_S_KickUser;
        if (mRoomInfo == null)
        {
            return;
        }
        if (msg.u_kickuserid == MainCtroller._instance.m_UserInfo.u_userid)
        {
            bool isLeaving = mIsLeaving;
            mIsLeaving = false;
            mRoomInfo = null;
            mUserStateDic.Clear();
            mRowInfo = null;
            if (!isLeaving)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RogueLikeKickOut"), 1.5f);
            }
            CloseRoomPanel();
            return;
        }
        int index = GetUserInfoIndex(msg.u_kickuserid);
        if (index >= 0)
        {
            mRoomInfo.m_userinfo[index] = new msgUserBriefInfo();
            SetSlotHero(index, new msgHeroBriefInfo());
        }
        mUserStateDic.Remove(msg.u_kickuserid);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
    }

    private void HandleGiveMaster(MemoryStream stream)
    {
        CMD_PVP_S_GiveMaster msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_GiveMaster), stream) as CMD_PVP_S_GiveMaster;
        if (mRoomInfo == null)
        {
            return;
        }
        mRoomInfo.u_userid = msg.u_masteruserid;
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
    }

    /// <summary>
    /// A member brought a hero: it goes to the member's slot, and a member in the Default state
    /// moves on to SelectHero.
    /// </summary>
    private void HandleSelectHero(MemoryStream stream)
    {
        CMD_PVP_S_SelectHero msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_SelectHero), stream) as CMD_PVP_S_SelectHero;
        int index = GetUserInfoIndex(msg.u_userid);
        if (index < 0)
        {
            return;
        }
        SetSlotHero(index, msg.m_heroinfo != null ? msg.m_heroinfo : new msgHeroBriefInfo());
        if (GetUserState(msg.u_userid) == (uint)StaticValue.UITeamMode.RogueLikeUserState.Default)
        {
            mUserStateDic[msg.u_userid] = (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero;
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
    }

    private void HandleUserState(MemoryStream stream)
    {
        CMD_PVP_S_UserState msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_UserState), stream) as CMD_PVP_S_UserState;
        mUserStateDic[msg.u_userid] = msg.u_state;
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeUserInfo);
    }

    /// <summary>
    /// The run has started: the map, the team's cell and its heroes' HP. The map screen takes the
    /// room screen's place.
    /// </summary>
    private void HandleStart(MemoryStream stream)
    {
        CMD_PVP_S_Start msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_Start), stream) as CMD_PVP_S_Start;
        mRowInfo = msg.m_rowinfo;
        mRow = (int)msg.u_row;
        mCol = (int)msg.u_col;
        mHeroHpList = new List<double>(msg.d_herohp);
        mIsReceivingFight = false;
        GameUIManager.mInstance.ChangeSession<GUIRouGeLikeCombatSelectPanel>(null, false);
    }

    private void HandleMove(MemoryStream stream)
    {
        CMD_PVP_S_Move msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_Move), stream) as CMD_PVP_S_Move;
        mRow = (int)msg.u_row;
        mCol = (int)msg.u_col;
        GUIRouGeLikeCombatSelectPanel map = GameUIManager.mInstance.CurUISession as GUIRouGeLikeCombatSelectPanel;
        if (map != null)
        {
            map.Refresh();
        }
    }

    private void HandleBuff(MemoryStream stream)
    {
        CMD_PVP_S_Buff msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_Buff), stream) as CMD_PVP_S_Buff;
        GUIPopupManager.Instance.CreatePopup<GUICommonAlertPopUp>(null, msg);
    }

    /// <summary>
    /// A fight of the run, sent in parts until u_issendover: the first part takes the heroes' HP
    /// before the fight, every part adds its events, and the last one loads the rogue-like scene.
    /// d_herohp is the HP after the fight.
    /// </summary>
    private void HandleFightEnd(MemoryStream stream)
    {
        CMD_PVP_S_FightEnd msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_FightEnd), stream) as CMD_PVP_S_FightEnd;
        if (!mIsReceivingFight)
        {
            mIsReceivingFight = true;
            mFightInfo = new List<msgFightInfo>();
            mAtkHeroTeam = new List<msgFightHero>();
            mDefHeroTeam = new List<msgFightHero>();
            OldheroHpList = new List<double>(mHeroHpList);
        }
        if (msg.m_fightdata != null)
        {
            mAtkHeroTeam.AddRange(msg.m_fightdata.m_atkhero);
            mDefHeroTeam.AddRange(msg.m_fightdata.m_defhero);
            mFightInfo.AddRange(msg.m_fightdata.m_fightinfo);
        }
        if (msg.d_herohp.Count > 0)
        {
            mHeroHpList = new List<double>(msg.d_herohp);
        }
        if (msg.u_issendover == 1)
        {
            mIsReceivingFight = false;
            // A hero the run has no HP for yet starts the fight with the HP the fight gives it.
            for (int i = OldheroHpList.Count; i < mAtkHeroTeam.Count; i++)
            {
                OldheroHpList.Add(mAtkHeroTeam[i].d_hp);
            }
            isAttacker = true;
            Globals.Instance.ActorMgr.DoLoadScene(null, BaseScene.SceneType.RogueLike);
        }
    }

    /// <summary>
    /// The common reward popup shows the award and credits it.
    /// </summary>
    private void HandleAward(MemoryStream stream)
    {
        CMD_PVP_S_Award msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_Award), stream) as CMD_PVP_S_Award;
        if (msg.m_mapaward == null)
        {
            return;
        }
        CMD_PB_S_CommonAwardNotify awardNotify = new CMD_PB_S_CommonAwardNotify();
        awardNotify.m_award = msg.m_mapaward;
        GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, awardNotify, false, true, 0);
    }

    private void HandleUpdateHp(MemoryStream stream)
    {
        CMD_PVP_S_UpdateHp msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_UpdateHp), stream) as CMD_PVP_S_UpdateHp;
        mHeroHpList = new List<double>(msg.d_herohp);
    }

    /// <summary>
    /// While matching, an error means no room was free: the match is asked for again a second
    /// later. Any other error is shown, and the request waiting for a room is dropped.
    /// </summary>
    private void HandleRogueError(MemoryStream stream)
    {
        CMD_PVP_S_RogueError msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_RogueError), stream) as CMD_PVP_S_RogueError;
        if (mIsMatching)
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                if (mIsMatching)
                {
                    Singleton<EventManager>.Instance.DispachEvent(EventId.StartRogueLikeMatch);
                }
            }, 1f);
            return;
        }
        mRoomCallBack = null;
        mIsLeaving = false;
        Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f);
    }
    #endregion

    /// <summary>
    /// Puts a hero in a slot, growing the hero list to the slot first.
    /// </summary>
    private void SetSlotHero(int index, msgHeroBriefInfo heroInfo)
    {
        while (mRoomInfo.m_heroinfo.Count <= index)
        {
            mRoomInfo.m_heroinfo.Add(new msgHeroBriefInfo());
        }
        mRoomInfo.m_heroinfo[index] = heroInfo;
    }

    /// <summary>
    /// Every member is SelectHero when their slot has a hero, Default otherwise.
    /// </summary>
    private void ResetUserStates()
    {
        mUserStateDic.Clear();
        if (mRoomInfo == null)
        {
            return;
        }
        for (int i = 0; i < mRoomInfo.m_userinfo.Count; i++)
        {
            msgUserBriefInfo info = mRoomInfo.m_userinfo[i];
            if (info == null || info.user_id == 0)
            {
                continue;
            }
            bool hasHero = i < mRoomInfo.m_heroinfo.Count && mRoomInfo.m_heroinfo[i] != null && mRoomInfo.m_heroinfo[i].u_uniqueid != 0;
            mUserStateDic[info.user_id] = hasHero ? (uint)StaticValue.UITeamMode.RogueLikeUserState.SelectHero : (uint)StaticValue.UITeamMode.RogueLikeUserState.Default;
        }
    }

    /// <summary>
    /// Leaves the room screen for the one before it, and takes it out of the way back.
    /// </summary>
    private void CloseRoomPanel()
    {
        if (GameUIManager.mInstance.CurUISession is UIRogueLikeRoomPanel)
        {
            GameUIManager.mInstance.RemoveSession(typeof(UIRogueLikeRoomPanel));
            if (GameUIManager.mInstance.GoBackSession() == null)
            {
                GameUIManager.mInstance.ChangeSession<UIRogueLikePanel>(null, false);
            }
        }
        else
        {
            GameUIManager.mInstance.RemoveSession(typeof(UIRogueLikeRoomPanel));
        }
    }

    /// <summary>
    /// The road sprites of the run's map, each loaded once.
    /// </summary>
    public class GridMap
    {
        private Dictionary<string, Sprite> mWayTextures = new Dictionary<string, Sprite>();

        public Sprite GetWayTexture(string path)
        {
            Sprite sprite;
            if (!mWayTextures.TryGetValue(path, out sprite) || sprite == null)
            {
                sprite = ResourcesLoader.Load<Sprite>(path);
                mWayTextures[path] = sprite;
            }
            return sprite;
        }
    }
}

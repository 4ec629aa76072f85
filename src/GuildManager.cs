using System;
using System.Collections.Generic;
using System.IO;
using CMD_PVPServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The player's guild. Requests go on main 232, sub codes in the order of the union messages,
/// request then reply; a query without a message class is sent without a message:
/// info 1 → 2 CMD_PVP_S_UnionInfo (also after creating or joining), guild list 3 → 4
/// CMD_PVP_S_UnionList, create 5 CMD_PVP_C_CreateUnion → 2 (the new guild) or 62, join 7
/// CMD_PVP_C_JoinUnion → 8 CMD_PVP_S_OperateResult, applications
/// 9 → 10 CMD_PVP_S_QueryJoinList, player card 11/12 CMD_PVP_*_QueryUserBrief, answer an
/// application 13/14 CMD_PVP_*_JoinOperate, tasks 23 → 24 CMD_PVP_S_QueryUnionTask, select tasks
/// 25/26, claim a task 27/28, boss 29 → 30 CMD_PVP_S_QueryUnionBoss, boss fight 31/32, its end
/// 33/34 CMD_PVP_*_UnionBossEnd, skills 35 → 36 CMD_PVP_S_QueryUnionSkill, raise a skill 37/38
/// CMD_PVP_*_UpgradeUnionSkill, copies 39 → 40 CMD_PVP_S_QueryUnionCopy, copy fight 41/42, its
/// end 43/44 CMD_PVP_*_UnionCopyFightEnd, buff 49/50, invest 51/52, building upgrade 53/54,
/// search 60 CMD_PVP_C_SearchUnion → 4; pushed by the server: 55 CMD_PVP_S_UnionExpNotify,
/// 61 CMD_PVP_S_UnionTaskFinish, 62 CMD_PVP_S_UnionError (the text of a refused request),
/// 63 PublicMessage.CMD_PB_S_CommonAwardNotify (the award of a guild fight, sent just before the
/// fight's end reply, 34 or 44).
/// guildInfo is null while the player is in no guild. Ranks (msgUnionMember.u_grade): 1 master,
/// 2 sub-master, 3 manager, 4 member; 0 is no member. What a sub-master or a manager may do is
/// a bit per authority in msgUnionInfo.u_submasterauth / u_managerauth; the master may do all.
/// </summary>
public class GuildManager
{
    private const int MainGuild = 232;
    private const int SubQueryInfoReq = 1;
    private const int SubUnionInfo = 2;
    private const int SubQueryListReq = 3;
    private const int SubUnionList = 4;
    private const int SubCreateReq = 5;
    private const int SubJoinReq = 7;
    private const int SubJoinAck = 8;
    private const int SubQueryJoinListReq = 9;
    private const int SubQueryJoinListAck = 10;
    private const int SubQueryUserBriefReq = 11;
    private const int SubQueryUserBriefAck = 12;
    private const int SubJoinOperateReq = 13;
    private const int SubJoinOperateAck = 14;
    private const int SubQueryTaskReq = 23;
    private const int SubQueryTaskAck = 24;
    private const int SubSelectTaskReq = 25;
    private const int SubSelectTaskAck = 26;
    private const int SubAwardTaskReq = 27;
    private const int SubAwardTaskAck = 28;
    private const int SubQueryBossReq = 29;
    private const int SubQueryBossAck = 30;
    private const int SubBossStartReq = 31;
    private const int SubBossStartAck = 32;
    private const int SubBossEndReq = 33;
    private const int SubBossEndAck = 34;
    private const int SubQuerySkillReq = 35;
    private const int SubQuerySkillAck = 36;
    private const int SubUpgradeSkillReq = 37;
    private const int SubUpgradeSkillAck = 38;
    private const int SubQueryCopyReq = 39;
    private const int SubQueryCopyAck = 40;
    private const int SubCopyStartReq = 41;
    private const int SubCopyStartAck = 42;
    private const int SubCopyEndReq = 43;
    private const int SubCopyEndAck = 44;
    private const int SubBuffOperateReq = 49;
    private const int SubBuffOperateAck = 50;
    private const int SubInvestReq = 51;
    private const int SubInvestAck = 52;
    private const int SubBuildingUpgradeReq = 53;
    private const int SubBuildingUpgradeAck = 54;
    private const int SubExpNotify = 55;
    private const int SubSearchReq = 60;
    private const int SubTaskFinish = 61;
    private const int SubUnionError = 62;
    private const int SubFightAward = 63;

    private const uint GradeMaster = 1;
    private const uint GradeSubMaster = 2;
    private const uint GradeManager = 3;

    public msgUnionInfo guildInfo;
    /// <summary>
    /// The player's own entry among the guild's members; null without a guild.
    /// </summary>
    public msgUnionMember selfMemberInfo;
    /// <summary>
    /// Level of each guild skill (property), by the order of the GUILDPROPERTY table; they raise
    /// the heroes' attributes.
    /// </summary>
    public List<uint> guildPropertyLevel = new List<uint>();
    /// <summary>
    /// The last answer about the guild boss (its HP, the damage ranking, the player's fights);
    /// GUIGuildBossPanel shows it again when it is come back to without data.
    /// </summary>
    public CMD_PVP_S_QueryUnionBoss guildBossInfo;
    /// <summary>
    /// The guild copies as last answered, each copy's entry replaced after a fight in it;
    /// GUIGuildCopyPanel shows it again when it is come back to without data.
    /// </summary>
    public List<msgUnionCopyInfo> guildCopyList = new List<msgUnionCopyInfo>();

    private List<msgUnionTask> mTaskList = new List<msgUnionTask>();
    private bool mOpenGuildPanel;
    private bool mOpenSkillPopup;
    private Action mJoinCallBack;
    /// <summary>
    /// Runs when the server refuses the pending task selection.
    /// </summary>
    private Action mSelectTaskFail;
    /// <summary>
    /// The copy of the fight asked for: the start reply doesn't name it.
    /// </summary>
    private uint mCopyMapID;
    /// <summary>
    /// The award of the guild fight that is ending, kept until its end reply.
    /// </summary>
    private PublicMessage.CMD_PB_S_CommonAwardNotify mFightAward;

    public GuildManager()
    {
        ClientSession session = Globals.Instance.CliSession;
        session.Register(MainGuild, SubUnionInfo, HandleGuildInfo);
        session.Register(MainGuild, SubUnionList, HandleGuildList);
        session.Register(MainGuild, SubJoinAck, HandleJoinGuild);
        session.Register(MainGuild, SubQueryJoinListAck, HandleJoinList);
        session.Register(MainGuild, SubQueryUserBriefAck, HandleQueryUserBrief);
        session.Register(MainGuild, SubJoinOperateAck, HandleJoinOperate);
        session.Register(MainGuild, SubQueryTaskAck, HandleGuildTask);
        session.Register(MainGuild, SubSelectTaskAck, HandleSelectGuildTask);
        session.Register(MainGuild, SubAwardTaskAck, HandleGuildTaskAward);
        session.Register(MainGuild, SubQueryBossAck, HandleGuildBoss);
        session.Register(MainGuild, SubBossStartAck, HandleGuildBossStart);
        session.Register(MainGuild, SubBossEndAck, HandleGuildBossEnd);
        session.Register(MainGuild, SubQuerySkillAck, HandleGuildSkill);
        session.Register(MainGuild, SubUpgradeSkillAck, HandleUpgradeGuildSkill);
        session.Register(MainGuild, SubQueryCopyAck, HandleGuildCopy);
        session.Register(MainGuild, SubCopyStartAck, HandleGuildCopyStart);
        session.Register(MainGuild, SubCopyEndAck, HandleGuildCopyEnd);
        session.Register(MainGuild, SubBuffOperateAck, HandleGuildBuffOperate);
        session.Register(MainGuild, SubInvestAck, HandleGuildInvest);
        session.Register(MainGuild, SubBuildingUpgradeAck, HandleBuildingUpgrade);
        session.Register(MainGuild, SubExpNotify, HandleGuildExp);
        session.Register(MainGuild, SubTaskFinish, HandleGuildTaskFinish);
        session.Register(MainGuild, SubUnionError, HandleGuildError);
        session.Register(MainGuild, SubFightAward, HandleGuildFightAward);
    }

    #region 公会信息
    /// <summary>
    /// Fetches the player's guild. With isOpenPanel the reply opens the guild screen, or, for a
    /// player without a guild, the list of guilds to join; without it (at login) the reply is only
    /// kept.
    /// </summary>
    public void RequestQueryGuildInfo(bool isOpenPanel = true)
    {
        mOpenGuildPanel = isOpenPanel;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryInfoReq);
    }

    private void HandleGuildInfo(MemoryStream stream)
    {
        CMD_PVP_S_UnionInfo reply = Serializer.Deserialize<CMD_PVP_S_UnionInfo>(stream);
        SetGuildInfo(reply.m_info);
        bool open = mOpenGuildPanel;
        mOpenGuildPanel = false;
        if (open)
        {
            if (guildInfo != null)
            {
                GameUIManager.mInstance.ChangeSession<UIGuildPanel>(null, true, guildInfo);
            }
            else
            {
                Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryListReq);
            }
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildMember);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildExp);
    }

    private void SetGuildInfo(msgUnionInfo info)
    {
        guildInfo = info;
        selfMemberInfo = null;
        if (info != null)
        {
            uint userID = Globals.Instance.CliSession.userid;
            selfMemberInfo = info.m_member.Find(m => m.u_userid == userID);
        }
        else
        {
            guildPropertyLevel.Clear();
            mTaskList.Clear();
            guildBossInfo = null;
            guildCopyList = new List<msgUnionCopyInfo>();
        }
    }

    /// <summary>
    /// The guilds to join: the list opens in UIJoinInGuildPopup, or refreshes it when it is open
    /// (EventId.RefreshGuildList with the list).
    /// </summary>
    private void HandleGuildList(MemoryStream stream)
    {
        CMD_PVP_S_UnionList reply = Serializer.Deserialize<CMD_PVP_S_UnionList>(stream);
        if (GUIPopupManager.Instance.ExistsPopUp<UIJoinInGuildPopup>("UIJoinInGuildPopup"))
        {
            Singleton<EventManager>.Instance.DispachEvent<List<msgUnionListInfo>>(EventId.RefreshGuildList, reply.m_info);
        }
        else
        {
            GUIPopupManager.Instance.CreatePopup<UIJoinInGuildPopup>(null, reply.m_info);
        }
    }

    /// <summary>
    /// Looks for guilds whose name or id holds text; an empty text asks for the list of guilds to
    /// join again. The answer refreshes UIJoinInGuildPopup.
    /// </summary>
    public void RequestSearchGuild(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryListReq);
            return;
        }
        CMD_PVP_C_SearchUnion request = new CMD_PVP_C_SearchUnion();
        request.s_str = text;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubSearchReq, request);
    }

    /// <summary>
    /// Founds a guild with the player as its master. The server answers with the new guild's info
    /// (UIJoinInGuildPopup then gives way to the guild screen) or refuses with an error (name
    /// taken, price not met).
    /// </summary>
    public void RequestCreateGuild(string name, uint iconID, string notice)
    {
        CMD_PVP_C_CreateUnion request = new CMD_PVP_C_CreateUnion();
        request.s_unionname = name;
        request.u_iconid = iconID;
        request.s_notice = notice;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubCreateReq, request);
    }

    /// <summary>
    /// Whether the player's rank may do what authority names (a bit number of the sub-master's
    /// and manager's authority masks of msgUnionInfo). The master may do everything, a member
    /// nothing.
    /// </summary>
    public bool HaveGrade(uint authority)
    {
        if (guildInfo == null || selfMemberInfo == null)
        {
            return false;
        }
        uint mask;
        switch (selfMemberInfo.u_grade)
        {
            case GradeMaster:
                return true;
            case GradeSubMaster:
                mask = guildInfo.u_submasterauth;
                break;
            case GradeManager:
                mask = guildInfo.u_managerauth;
                break;
            default:
                return false;
        }
        return authority < 32 && ((mask >> (int)authority) & 1u) != 0;
    }
    #endregion

    #region 成员
    /// <summary>
    /// Shows the card of the player userID (CommonUserBrief) once the server answers.
    /// </summary>
    public void RequestQueryUserBrief(uint userID)
    {
        CMD_PVP_C_QueryUserBrief request = new CMD_PVP_C_QueryUserBrief();
        request.u_userid = userID;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryUserBriefReq, request);
    }

    private void HandleQueryUserBrief(MemoryStream stream)
    {
        CMD_PVP_S_QueryUserBrief reply = Serializer.Deserialize<CMD_PVP_S_QueryUserBrief>(stream);
        if (reply.m_userinfo == null)
        {
            return;
        }
        // One card at a time: a card already open gives way to the new one.
        GUIPopupManager.Instance.ClosePopUp<CommonUserBrief>("CommonUserBrief");
        GUIPopupManager.Instance.CreatePopup<CommonUserBrief>(null, reply.m_userinfo, false, true);
    }

    /// <summary>
    /// Asks to join the guild unionID; callBack runs when the server has taken the application
    /// (a guild that lets players in at once also sends the new guild info).
    /// </summary>
    public void RequestJoinGuild(uint unionID, Action callBack)
    {
        CMD_PVP_C_JoinUnion request = new CMD_PVP_C_JoinUnion();
        request.u_unionid = unionID;
        if (Globals.Instance.CliSession.SendPacket(MainGuild, SubJoinReq, request))
        {
            mJoinCallBack = callBack;
        }
    }

    private void HandleJoinGuild(MemoryStream stream)
    {
        CMD_PVP_S_OperateResult reply = Serializer.Deserialize<CMD_PVP_S_OperateResult>(stream);
        Action callBack = mJoinCallBack;
        mJoinCallBack = null;
        if (reply.u_errorcode != 0)
        {
            ShowError(reply.u_errorcode);
            return;
        }
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// Fetches the players asking to join the guild; the reply opens UIGuildApplyPopUP with them.
    /// </summary>
    public void RequestQueryJoinList()
    {
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryJoinListReq);
    }

    private void HandleJoinList(MemoryStream stream)
    {
        CMD_PVP_S_QueryJoinList reply = Serializer.Deserialize<CMD_PVP_S_QueryJoinList>(stream);
        GUIPopupManager.Instance.CreatePopup<UIGuildApplyPopUP>(null, reply.m_member);
    }

    /// <summary>
    /// Answers the application of userID: operate 1 takes the player in, 0 refuses.
    /// </summary>
    public void RequestJoinOperate(uint userID, uint operate)
    {
        CMD_PVP_C_JoinOperate request = new CMD_PVP_C_JoinOperate();
        request.u_userid = userID;
        request.u_operate = operate;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubJoinOperateReq, request);
    }

    /// <summary>
    /// The answered application leaves the list (EventId.RefreshApplyMember with the player); a
    /// player taken in (m_member) joins the members (EventId.RefreshGuildMember).
    /// </summary>
    private void HandleJoinOperate(MemoryStream stream)
    {
        CMD_PVP_S_JoinOperate reply = Serializer.Deserialize<CMD_PVP_S_JoinOperate>(stream);
        if (reply.u_operate == 1 && reply.m_member != null && guildInfo != null)
        {
            guildInfo.m_member.RemoveAll(m => m.u_userid == reply.m_member.u_userid);
            guildInfo.m_member.Add(reply.m_member);
            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildMember);
        }
        Singleton<EventManager>.Instance.DispachEvent<uint>(EventId.RefreshApplyMember, reply.u_userid);
    }
    #endregion

    #region 公会任务
    /// <summary>
    /// Fetches the guild's tasks; they open in UIGuildTaskPopUp, or refresh it when it is open
    /// (EventId.RefreshGuildTask with the tasks).
    /// </summary>
    public void RequestQueryGuildTask()
    {
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryTaskReq);
    }

    private void HandleGuildTask(MemoryStream stream)
    {
        CMD_PVP_S_QueryUnionTask reply = Serializer.Deserialize<CMD_PVP_S_QueryUnionTask>(stream);
        mTaskList = reply.m_task;
        if (GUIPopupManager.Instance.ExistsPopUp<UIGuildTaskPopUp>("UIGuildTaskPopUp"))
        {
            Singleton<EventManager>.Instance.DispachEvent<List<msgUnionTask>>(EventId.RefreshGuildTask, mTaskList);
        }
        else
        {
            GUIPopupManager.Instance.CreatePopup<UIGuildTaskPopUp>(null, mTaskList);
        }
    }

    /// <summary>
    /// Adds taskID to the tasks the guild works on (select) or takes it off. onFail runs when the
    /// change is refused: no guild, or the server's answer (rank, too many tasks).
    /// </summary>
    public void SelectGuildTask(uint taskID, bool select, Action onFail)
    {
        if (guildInfo == null)
        {
            if (onFail != null)
            {
                onFail();
            }
            return;
        }
        CMD_PVP_C_SelectUnionTask request = new CMD_PVP_C_SelectUnionTask();
        request.u_taskid.AddRange(guildInfo.u_taskid);
        request.u_taskid.Remove(taskID);
        if (select)
        {
            request.u_taskid.Add(taskID);
        }
        if (Globals.Instance.CliSession.SendPacket(MainGuild, SubSelectTaskReq, request))
        {
            mSelectTaskFail = onFail;
        }
    }

    private void HandleSelectGuildTask(MemoryStream stream)
    {
        CMD_PVP_S_SelectUnionTask reply = Serializer.Deserialize<CMD_PVP_S_SelectUnionTask>(stream);
        mSelectTaskFail = null;
        if (guildInfo != null)
        {
            guildInfo.u_taskid.Clear();
            guildInfo.u_taskid.AddRange(reply.u_taskid);
        }
        Singleton<EventManager>.Instance.DispachEvent<List<msgUnionTask>>(EventId.RefreshGuildTask, mTaskList);
    }

    /// <summary>
    /// Claims the reward of the finished task taskID.
    /// </summary>
    public void RequestGuildTaskAward(uint taskID)
    {
        CMD_PVP_C_AwardUnionTask request = new CMD_PVP_C_AwardUnionTask();
        request.u_taskid = taskID;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubAwardTaskReq, request);
    }

    /// <summary>
    /// u_awardstate holds the claimed flag of each task, in the order of the task list.
    /// </summary>
    private void HandleGuildTaskAward(MemoryStream stream)
    {
        CMD_PVP_S_AwardUnionTask reply = Serializer.Deserialize<CMD_PVP_S_AwardUnionTask>(stream);
        for (int i = 0; i < reply.u_awardstate.Count && i < mTaskList.Count; i++)
        {
            mTaskList[i].u_isaward = reply.u_awardstate[i];
        }
        Singleton<EventManager>.Instance.DispachEvent<List<msgUnionTask>>(EventId.RefreshGuildTask, mTaskList);
    }

    private void HandleGuildTaskFinish(MemoryStream stream)
    {
        CMD_PVP_S_UnionTaskFinish reply = Serializer.Deserialize<CMD_PVP_S_UnionTaskFinish>(stream);
        Singleton<AlertManager>.Instance.GuildTaskAlert(reply.u_taskid);
    }
    #endregion

    #region 公会Boss
    /// <summary>
    /// Fetches the guild boss; the reply opens GUIGuildBossPanel with it.
    /// </summary>
    public void RequestQueryGuildBoss()
    {
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryBossReq);
    }

    private void HandleGuildBoss(MemoryStream stream)
    {
        CMD_PVP_S_QueryUnionBoss reply = Serializer.Deserialize<CMD_PVP_S_QueryUnionBoss>(stream);
        if (guildInfo != null)
        {
            guildInfo.u_bossid = reply.u_bossid;
            guildInfo.d_bosslefthp = reply.d_lefthp;
        }
        guildBossInfo = reply;
        GameUIManager.mInstance.ChangeSession<GUIGuildBossPanel>(null, true, reply);
    }

    /// <summary>
    /// Starts a fight against the guild boss with the heroes heroUIDs.
    /// </summary>
    public void RequestGuildBossStart(List<ulong> heroUIDs)
    {
        CMD_PVP_C_UnionBossStart request = new CMD_PVP_C_UnionBossStart();
        request.u_herouid.AddRange(heroUIDs);
        Globals.Instance.CliSession.SendPacket(MainGuild, SubBossStartReq, request);
    }

    private void HandleGuildBossStart(MemoryStream stream)
    {
        CMD_PVP_S_UnionBossStart reply = Serializer.Deserialize<CMD_PVP_S_UnionBossStart>(stream);
        if (guildBossInfo != null)
        {
            guildBossInfo.u_fightcount = reply.u_fightcount;
        }
        StartFight(reply.m_heroinfo, reply.u_physicalpower, reply.u_physicalpowertime, BaseScene.SceneType.GuildBoss);
    }

    /// <summary>
    /// The fight against the boss is over: damage is the HP it lost.
    /// </summary>
    public void RequestGuildBossEnd(double damage)
    {
        CMD_PVP_C_UnionBossEnd request = new CMD_PVP_C_UnionBossEnd();
        request.d_damage = damage;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubBossEndReq, request);
    }

    /// <summary>
    /// The boss keeps the HP the server reports. A boss brought down opens GUIGuildBossSuccess
    /// with the fight's award, otherwise the failure screen opens (it leads back to the boss).
    /// </summary>
    private void HandleGuildBossEnd(MemoryStream stream)
    {
        CMD_PVP_S_UnionBossEnd reply = Serializer.Deserialize<CMD_PVP_S_UnionBossEnd>(stream);
        if (guildInfo != null)
        {
            guildInfo.d_bosslefthp = reply.d_bosslefthp;
        }
        if (guildBossInfo != null)
        {
            guildBossInfo.d_lefthp = reply.d_bosslefthp;
        }
        PublicMessage.CMD_PB_S_CommonAwardNotify award = TakeFightAward();
        if (Globals.Instance.ActorMgr.win)
        {
            GameUIManager.mInstance.ChangeSession<GUIGuildBossSuccess>(null, false, award);
        }
        else
        {
            RefreshMoney(award);
            GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>(null, false, reply);
        }
    }

    /// <summary>
    /// Takes the stamina left, makes the heroes the server confirmed the combat team and loads
    /// the fight.
    /// </summary>
    private void StartFight(List<PublicMessage.msgHeroInfo> heroes, uint physicalPower, ulong physicalPowerTime, BaseScene.SceneType sceneType)
    {
        MainCtroller._instance.userManager.RefeshPhysicalPower(physicalPower);
        MainCtroller._instance.m_UserInfo.u_physicalpowertime = physicalPowerTime;
        MainCtroller._instance.CombatTeam.Clear();
        for (int i = 0; i < heroes.Count; i++)
        {
            MainCtroller._instance.CombatTeam.Add(heroes[i].u_uniqueid);
        }
        mFightAward = null;
        Globals.Instance.ActorMgr.DoLoadScene(heroes, sceneType);
    }

    /// <summary>
    /// Keeps the award of the guild fight that is ending and adds to the player what the result
    /// screens don't: experience, rune chips, equipment coins, guild coins and contribution (gold
    /// and diamonds the result screen sets itself).
    /// </summary>
    private void HandleGuildFightAward(MemoryStream stream)
    {
        PublicMessage.CMD_PB_S_CommonAwardNotify notify = Serializer.Deserialize<PublicMessage.CMD_PB_S_CommonAwardNotify>(stream);
        mFightAward = notify;
        UserManager userManager = MainCtroller._instance.userManager;
        if (notify.m_award != null)
        {
            if (notify.m_award.u_addexp != 0)
            {
                userManager.AddUserExp(notify.m_award.u_addexp);
            }
            if (notify.m_award.u_addrunechip != 0)
            {
                userManager.AddRuneChip(notify.m_award.u_addrunechip);
            }
            if (notify.m_award.u_addequipcoin != 0)
            {
                userManager.AddEquipCoin(notify.m_award.u_addequipcoin);
            }
        }
        if (notify.u_unioncoin != 0)
        {
            userManager.RefreshGuildCoin(notify.u_unioncoin);
        }
        if (notify.u_contribution != 0 && selfMemberInfo != null)
        {
            selfMemberInfo.u_contribution = notify.u_contribution;
        }
    }

    /// <summary>
    /// The award kept for the fight's end, or an empty one when none came.
    /// </summary>
    private PublicMessage.CMD_PB_S_CommonAwardNotify TakeFightAward()
    {
        PublicMessage.CMD_PB_S_CommonAwardNotify award = mFightAward;
        mFightAward = null;
        if (award == null)
        {
            award = new PublicMessage.CMD_PB_S_CommonAwardNotify();
        }
        if (award.m_award == null)
        {
            award.m_award = new PublicMessage.msgMapAward();
        }
        return award;
    }

    /// <summary>
    /// Gold and diamonds of an award that no result screen shows.
    /// </summary>
    private void RefreshMoney(PublicMessage.CMD_PB_S_CommonAwardNotify award)
    {
        if (award.u_gold != 0)
        {
            MainCtroller._instance.userManager.RefeshGold(award.u_gold);
        }
        if (award.u_diamond != 0)
        {
            MainCtroller._instance.userManager.RefeshDiamond(award.u_diamond);
        }
    }
    #endregion

    #region 公会副本
    /// <summary>
    /// Fetches the guild copies; the reply opens GUIGuildCopyPanel with them.
    /// </summary>
    public void RequestQueryGuildCopy()
    {
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQueryCopyReq);
    }

    private void HandleGuildCopy(MemoryStream stream)
    {
        CMD_PVP_S_QueryUnionCopy reply = Serializer.Deserialize<CMD_PVP_S_QueryUnionCopy>(stream);
        guildCopyList = reply.m_copyinfo;
        GameUIManager.mInstance.ChangeSession<GUIGuildCopyPanel>(null, true, reply.m_copyinfo);
    }

    /// <summary>
    /// Starts a fight in the guild copy mapID with the heroes heroUIDs.
    /// </summary>
    public void RequestGuildCopyStart(uint mapID, List<ulong> heroUIDs)
    {
        CMD_PVP_C_UnionCopyFightStart request = new CMD_PVP_C_UnionCopyFightStart();
        request.u_mapid = mapID;
        request.u_herouid.AddRange(heroUIDs);
        if (Globals.Instance.CliSession.SendPacket(MainGuild, SubCopyStartReq, request))
        {
            mCopyMapID = mapID;
        }
    }

    private void HandleGuildCopyStart(MemoryStream stream)
    {
        CMD_PVP_S_UnionCopyFightStart reply = Serializer.Deserialize<CMD_PVP_S_UnionCopyFightStart>(stream);
        StartFight(reply.m_heroinfo, reply.u_physicalpower, reply.u_physicalpowertime, BaseScene.SceneType.GuildCopy);
        // The scene reads its map (GUILDMAP) once its heroes stand, after this.
        Globals.Instance.ActorMgr.CurScene.GetSceneInfo().SetGuildCopySceneInfo(ExcelReadManager.Instance.GetGuildMapInfoById(mCopyMapID));
    }

    /// <summary>
    /// The fight in the copy mapID is over, with the HP each hero has left.
    /// </summary>
    public void RequestGuildCopyEnd(uint mapID, List<double> heroHP)
    {
        CMD_PVP_C_UnionCopyFightEnd request = new CMD_PVP_C_UnionCopyFightEnd();
        // A copy missing from the table gives the scene no map id: the fight's own one stands in.
        request.u_mapid = mapID != 0 ? mapID : mCopyMapID;
        request.d_herohp.AddRange(heroHP);
        Globals.Instance.CliSession.SendPacket(MainGuild, SubCopyEndReq, request);
    }

    /// <summary>
    /// The copy's new state (stars, fights) replaces its entry. A won fight opens
    /// GUIGuildCopySuccess with the fight's award, a lost one the failure screen (it leads back to
    /// the copies).
    /// </summary>
    private void HandleGuildCopyEnd(MemoryStream stream)
    {
        CMD_PVP_S_UnionCopyFightEnd reply = Serializer.Deserialize<CMD_PVP_S_UnionCopyFightEnd>(stream);
        if (reply.m_copyinfo != null)
        {
            int index = guildCopyList.FindIndex(c => c.u_mapid == reply.m_copyinfo.u_mapid);
            if (index >= 0)
            {
                guildCopyList[index] = reply.m_copyinfo;
            }
            else
            {
                guildCopyList.Add(reply.m_copyinfo);
            }
        }
        PublicMessage.CMD_PB_S_CommonAwardNotify award = TakeFightAward();
        if (reply.u_iswin != 0)
        {
            GameUIManager.mInstance.ChangeSession<GUIGuildCopySuccess>(null, false, award);
        }
        else
        {
            RefreshMoney(award);
            GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>(null, false, reply);
        }
    }
    #endregion

    #region 公会技能
    /// <summary>
    /// Fetches the levels of the guild skills into guildPropertyLevel. With isOpenPopup the reply
    /// opens UIGuildPropertyPopUp; without it only the fighting power is worked out again.
    /// </summary>
    public void RequestQueryGuildSkill(bool isOpenPopup)
    {
        mOpenSkillPopup = isOpenPopup;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubQuerySkillReq);
    }

    private void HandleGuildSkill(MemoryStream stream)
    {
        CMD_PVP_S_QueryUnionSkill reply = Serializer.Deserialize<CMD_PVP_S_QueryUnionSkill>(stream);
        guildPropertyLevel = new List<uint>(reply.u_level);
        bool open = mOpenSkillPopup;
        mOpenSkillPopup = false;
        if (open)
        {
            GUIPopupManager.Instance.CreatePopup<UIGuildPropertyPopUp>(null, guildPropertyLevel);
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildProperty);
        Singleton<EventManager>.Instance.DispachEvent(EventId.FightRefresh);
    }

    /// <summary>
    /// Raises the guild skill skillID (GUILDPROPERTY id) a level, paid with guild coins.
    /// </summary>
    public void RequestUpgradeGuildSkill(uint skillID)
    {
        CMD_PVP_C_UpgradeUnionSkill request = new CMD_PVP_C_UpgradeUnionSkill();
        request.u_skillid = skillID;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubUpgradeSkillReq, request);
    }

    /// <summary>
    /// Every skill's level and the guild coins left; the skills' screen and the fighting power
    /// follow (EventId.RefreshGuildProperty, EventId.FightRefresh).
    /// </summary>
    private void HandleUpgradeGuildSkill(MemoryStream stream)
    {
        CMD_PVP_S_UpgradeUnionSkill reply = Serializer.Deserialize<CMD_PVP_S_UpgradeUnionSkill>(stream);
        guildPropertyLevel = new List<uint>(reply.u_level);
        MainCtroller._instance.userManager.RefreshGuildCoin(reply.u_unioncoin);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildProperty);
        Singleton<EventManager>.Instance.DispachEvent(EventId.FightRefresh);
    }
    #endregion

    #region 公会建筑
    /// <summary>
    /// Switches the guild buff buffID on (operate 1).
    /// </summary>
    public void RequestGuildBuffOperate(uint buffID, uint operate)
    {
        CMD_PVP_C_UnionBuffOperate request = new CMD_PVP_C_UnionBuffOperate();
        request.u_buffid = buffID;
        request.u_operate = operate;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubBuffOperateReq, request);
    }

    /// <summary>
    /// The guild's buffs after the change (EventId.RefreshGuildBuffItem with them).
    /// </summary>
    private void HandleGuildBuffOperate(MemoryStream stream)
    {
        CMD_PVP_S_UnionBuffOperate reply = Serializer.Deserialize<CMD_PVP_S_UnionBuffOperate>(stream);
        if (guildInfo != null)
        {
            guildInfo.m_buff.Clear();
            guildInfo.m_buff.AddRange(reply.m_buff);
        }
        Singleton<EventManager>.Instance.DispachEvent<List<msgUnionBuff>>(EventId.RefreshGuildBuffItem, reply.m_buff);
    }

    /// <summary>
    /// Invests in the building buildingID at the price costID (GUILDBUILDCOST); the building's
    /// experience comes back in CMD_PVP_S_UnionExpNotify.
    /// </summary>
    public void RequestGuildInvest(uint buildingID, uint costID)
    {
        CMD_PVP_C_BuildingInvest request = new CMD_PVP_C_BuildingInvest();
        request.u_buildingid = buildingID;
        request.u_costid = costID;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubInvestReq, request);
    }

    /// <summary>
    /// The player's gold and diamonds after paying.
    /// </summary>
    private void HandleGuildInvest(MemoryStream stream)
    {
        CMD_PVP_S_BuildingInvest reply = Serializer.Deserialize<CMD_PVP_S_BuildingInvest>(stream);
        MainCtroller._instance.userManager.RefeshGold(reply.u_gold);
        MainCtroller._instance.userManager.RefeshDiamond(reply.u_diamond);
    }

    /// <summary>
    /// Raises the building buildingID (1-based: 5 the buff hall, 6 the shop) a level with its
    /// experience.
    /// </summary>
    public void RequestBuildingUpgrade(uint buildingID)
    {
        CMD_PVP_C_BuildingUpgrade request = new CMD_PVP_C_BuildingUpgrade();
        request.u_buildingid = buildingID;
        Globals.Instance.CliSession.SendPacket(MainGuild, SubBuildingUpgradeReq, request);
    }

    private void HandleBuildingUpgrade(MemoryStream stream)
    {
        CMD_PVP_S_BuildingUpgrade reply = Serializer.Deserialize<CMD_PVP_S_BuildingUpgrade>(stream);
        if (guildInfo != null)
        {
            guildInfo.u_buildinglevel.Clear();
            guildInfo.u_buildinglevel.AddRange(reply.u_buildinglevel);
            guildInfo.u_buildingexp.Clear();
            guildInfo.u_buildingexp.AddRange(reply.u_buildingexp);
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildExp);
    }

    /// <summary>
    /// The guild's level and experience and the buildings' experience changed.
    /// </summary>
    private void HandleGuildExp(MemoryStream stream)
    {
        CMD_PVP_S_UnionExpNotify reply = Serializer.Deserialize<CMD_PVP_S_UnionExpNotify>(stream);
        if (guildInfo != null)
        {
            guildInfo.u_unionlevel = reply.u_unionlevel;
            guildInfo.u_unionexp = reply.u_unionexp;
            if (reply.u_buildingexp.Count > 0)
            {
                guildInfo.u_buildingexp.Clear();
                guildInfo.u_buildingexp.AddRange(reply.u_buildingexp);
            }
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGuildExp);
    }
    #endregion

    /// <summary>
    /// A guild request was refused: its text shows, and a task selection waiting for its answer
    /// is undone.
    /// </summary>
    private void HandleGuildError(MemoryStream stream)
    {
        CMD_PVP_S_UnionError reply = Serializer.Deserialize<CMD_PVP_S_UnionError>(stream);
        ShowError(reply.u_errorcode);
        Action onFail = mSelectTaskFail;
        mSelectTaskFail = null;
        if (onFail != null)
        {
            onFail();
        }
    }

    private void ShowError(uint errorCode)
    {
        Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(errorCode), 1.5f, UILayerType.Alert);
    }
}

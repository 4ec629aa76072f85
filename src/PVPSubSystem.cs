using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using CMD_PVPServer;

/// <summary>
/// The arena on the PVP server (main 302, each reply on the sub after its request): the player's
/// arena info, the attack on an opponent, whose fight the PVP scene replays, the defence team, new
/// opponents, the ranking, the fight records and their replays, bought fights and the wait between
/// fights.
/// </summary>
public class PVPSubSystem
{
    private const int MainCmd = 302;

    /// <summary>
    /// Rank, fights used and bought, the next fight time and the opponents.
    /// </summary>
    public msgArenaInfo mPVPInfo;

    /// <summary>
    /// The fight that PVPScene replays: its events and both teams. isAttacker is whether the
    /// player's side is the attacking one.
    /// </summary>
    public List<msgFightInfo> mFightInfo = new List<msgFightInfo>();
    public List<msgFightHero> mAtkHeroTeam;
    public List<msgFightHero> mDefHeroTeam;
    public bool isAttacker;

    /// <summary>
    /// The arena's best players, best rank first, as the last ranking query gave them.
    /// </summary>
    public List<msgArenaUserInfo> mRankList = new List<msgArenaUserInfo>();

    /// <summary>
    /// Raised when mPVPInfo changed (new opponents, fights bought, the wait cleared); the arena
    /// screen redraws.
    /// </summary>
    public Action PVPInfoRefresh;
    /// <summary>
    /// Raised when a ranking query has filled mRankList.
    /// </summary>
    public Action ArenaRankRefresh;

    /// <summary>
    /// Whether the arena screen is to open when the asked-for info arrives.
    /// </summary>
    private bool mIsShowPanel;
    private bool mIsReceivingFight;
    /// <summary>
    /// Whether the player attacked in the fight a replay was asked for.
    /// </summary>
    private bool mReplayIsAttacker;

    internal void Init()
    {
        // Sub codes: 1/2 arena info, 3/4 attack, 5/6 defence team, 7/8 new opponents, 9/10 ranking,
        // 11/12 fight records, 13/14 a recorded fight, 15/16 buy fights, 17/18 clear the wait.
        Globals.Instance.CliSession.Register(MainCmd, 2, HandleQueryArenaInfo);
        Globals.Instance.CliSession.Register(MainCmd, 4, HandleAttackArenaUser);
        Globals.Instance.CliSession.Register(MainCmd, 6, HandleChangeArenaDef);
        Globals.Instance.CliSession.Register(MainCmd, 8, HandleRefreshArenaUser);
        Globals.Instance.CliSession.Register(MainCmd, 10, HandleQueryArenaRank);
        Globals.Instance.CliSession.Register(MainCmd, 12, HandleQueryFightRecord);
        Globals.Instance.CliSession.Register(MainCmd, 14, HandleQueryFightInfo);
        Globals.Instance.CliSession.Register(MainCmd, 16, HandleBuyArenaFight);
        Globals.Instance.CliSession.Register(MainCmd, 18, HandleRefreshAttackTime);
    }

    /// <summary>
    /// 查询竞技场信息. With isShowPanel the arena screen opens on the reply.
    /// </summary>
    public void RequestQueryPVPInfo(bool isShowPanel)
    {
        mIsShowPanel = isShowPanel;
        CMD_PVP_C_QueryArenaInfo msg = new CMD_PVP_C_QueryArenaInfo();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        Globals.Instance.CliSession.SendPacket(MainCmd, 1, msg);
    }

    /// <summary>
    /// 挑战: attacks the opponent at that rank with these heroes (unique ids).
    /// </summary>
    public void RequestPVPAttackUser(uint rank, List<ulong> heroUids)
    {
        CMD_PVP_C_AttackArenaUser msg = new CMD_PVP_C_AttackArenaUser();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_attackrank = rank;
        msg.u_herouid.AddRange(heroUids);
        mIsReceivingFight = false;
        Globals.Instance.CliSession.SendPacket(MainCmd, 3, msg);
    }

    /// <summary>
    /// 设置防守阵容
    /// </summary>
    public void RequestChangePVPDef(List<ulong> heroUids)
    {
        CMD_PVP_C_ChangeArenaDef msg = new CMD_PVP_C_ChangeArenaDef();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_herouid.AddRange(heroUids);
        Globals.Instance.CliSession.SendPacket(MainCmd, 5, msg);
    }

    /// <summary>
    /// 换一批对手
    /// </summary>
    public void RequestRefreshArenaUser()
    {
        CMD_PVP_C_RefreshArenaUser msg = new CMD_PVP_C_RefreshArenaUser();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        Globals.Instance.CliSession.SendPacket(MainCmd, 7, msg);
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    public void RequestQueryArenaRank()
    {
        CMD_PVP_C_QueryArenaRank msg = new CMD_PVP_C_QueryArenaRank();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        Globals.Instance.CliSession.SendPacket(MainCmd, 9, msg);
    }

    /// <summary>
    /// 战斗记录: the records open in their popup.
    /// </summary>
    public void RequestQueryFightRecord()
    {
        CMD_PVP_C_QueryArenaFightRecord msg = new CMD_PVP_C_QueryArenaFightRecord();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        Globals.Instance.CliSession.SendPacket(MainCmd, 11, msg);
    }

    /// <summary>
    /// 回放: the recorded fight, which the PVP scene replays from the player's side (isAttacker
    /// when the player attacked in it).
    /// </summary>
    public void RequestQueryFightInfo(ulong recordId, bool isAttacker)
    {
        CMD_PVP_C_QueryArenaFightInfo msg = new CMD_PVP_C_QueryArenaFightInfo();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_recordid = recordId;
        mReplayIsAttacker = isAttacker;
        mIsReceivingFight = false;
        Globals.Instance.CliSession.SendPacket(MainCmd, 13, msg);
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public void RequestBuyArenaFight(uint count)
    {
        CMD_PVP_C_BuyArenaFight msg = new CMD_PVP_C_BuyArenaFight();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_buycount = count;
        Globals.Instance.CliSession.SendPacket(MainCmd, 15, msg);
    }

    /// <summary>
    /// 清除挑战冷却
    /// </summary>
    public void RequestRefreshAttackTime()
    {
        CMD_PVP_C_RefreshAttackTime msg = new CMD_PVP_C_RefreshAttackTime();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        Globals.Instance.CliSession.SendPacket(MainCmd, 17, msg);
    }

    /// <summary>
    /// Keeps the arena info; the arena screen opens when the request asked for it, or redraws.
    /// </summary>
    private void HandleQueryArenaInfo(MemoryStream stream)
    {
        CMD_PVP_S_QueryArenaInfo msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_QueryArenaInfo), stream) as CMD_PVP_S_QueryArenaInfo;
        bool isShowPanel = mIsShowPanel;
        mIsShowPanel = false;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        mPVPInfo = msg.m_arenainfo;
        if (isShowPanel)
        {
            GameUIManager.mInstance.ChangeSession<GUIPVPPanel>();
        }
        else if (PVPInfoRefresh != null)
        {
            PVPInfoRefresh();
        }
    }

    /// <summary>
    /// The fight comes in parts until u_issendover: the first part starts a new fight, every part
    /// adds its teams and events, and the last one loads the PVP scene. A part that carries arena
    /// info (the new rank) replaces mPVPInfo.
    /// </summary>
    private void HandleAttackArenaUser(MemoryStream stream)
    {
        CMD_PVP_S_AttackArenaUser msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_AttackArenaUser), stream) as CMD_PVP_S_AttackArenaUser;
        if (msg.u_errorcode != 0)
        {
            mIsReceivingFight = false;
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        if (msg.m_arenainfo != null)
        {
            mPVPInfo = msg.m_arenainfo;
        }
        ReceiveFight(msg.m_fightdata, msg.u_issendover, true);
    }

    /// <summary>
    /// A part of a fight to replay; the first starts a new fight and the last loads the PVP scene.
    /// </summary>
    private void ReceiveFight(msgFightData fightData, uint isSendOver, bool attacker)
    {
        if (!mIsReceivingFight)
        {
            mIsReceivingFight = true;
            mFightInfo = new List<msgFightInfo>();
            mAtkHeroTeam = new List<msgFightHero>();
            mDefHeroTeam = new List<msgFightHero>();
        }
        if (fightData != null)
        {
            mAtkHeroTeam.AddRange(fightData.m_atkhero);
            mDefHeroTeam.AddRange(fightData.m_defhero);
            mFightInfo.AddRange(fightData.m_fightinfo);
        }
        if (isSendOver == 1)
        {
            mIsReceivingFight = false;
            isAttacker = attacker;
            Globals.Instance.ActorMgr.DoLoadScene(null, BaseScene.SceneType.PVPScene);
        }
    }

    /// <summary>
    /// The defence team is what the server kept; then the arena is shown again.
    /// </summary>
    private void HandleChangeArenaDef(MemoryStream stream)
    {
        CMD_PVP_S_ChangeArenaDef msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_ChangeArenaDef), stream) as CMD_PVP_S_ChangeArenaDef;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        MainCtroller._instance.SetPVPDefCombatList(msg.u_herouid);
        RequestQueryPVPInfo(true);
    }

    private void HandleRefreshArenaUser(MemoryStream stream)
    {
        CMD_PVP_S_RefreshArenaUser msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_RefreshArenaUser), stream) as CMD_PVP_S_RefreshArenaUser;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        if (mPVPInfo != null)
        {
            mPVPInfo.m_arenauserinfo.Clear();
            mPVPInfo.m_arenauserinfo.AddRange(msg.m_arenauserinfo);
        }
        if (PVPInfoRefresh != null)
        {
            PVPInfoRefresh();
        }
    }

    private void HandleQueryArenaRank(MemoryStream stream)
    {
        CMD_PVP_S_QueryArenaRank msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_QueryArenaRank), stream) as CMD_PVP_S_QueryArenaRank;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        mRankList = msg.m_arenauserinfo;
        mRankList.Sort((a, b) => a.u_rank.CompareTo(b.u_rank));
        if (ArenaRankRefresh != null)
        {
            ArenaRankRefresh();
        }
    }

    private void HandleQueryFightRecord(MemoryStream stream)
    {
        CMD_PVP_S_QueryArenaFightRecord msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_QueryArenaFightRecord), stream) as CMD_PVP_S_QueryArenaFightRecord;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        GUIPopupManager.Instance.CreatePopup<GUIPVPRecordPopUp>(null, msg.m_fightrecord);
    }

    private void HandleQueryFightInfo(MemoryStream stream)
    {
        CMD_PVP_S_QueryArenaFightInfo msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_QueryArenaFightInfo), stream) as CMD_PVP_S_QueryArenaFightInfo;
        if (msg.u_errorcode != 0)
        {
            mIsReceivingFight = false;
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        ReceiveFight(msg.m_fightdata, msg.u_issendover, mReplayIsAttacker);
    }

    /// <summary>
    /// u_buycount is the fights bought today; u_diamond the diamonds they cost.
    /// </summary>
    private void HandleBuyArenaFight(MemoryStream stream)
    {
        CMD_PVP_S_BuyArenaFight msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_BuyArenaFight), stream) as CMD_PVP_S_BuyArenaFight;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        mPVPInfo.u_buycount = msg.u_buycount;
        MainCtroller._instance.userManager.ExpendDiamond(msg.u_diamond);
        if (PVPInfoRefresh != null)
        {
            PVPInfoRefresh();
        }
    }

    /// <summary>
    /// u_fighttime is when the next fight may start; u_diamond what clearing the wait cost.
    /// </summary>
    private void HandleRefreshAttackTime(MemoryStream stream)
    {
        CMD_PVP_S_RefreshAttackTime msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_RefreshAttackTime), stream) as CMD_PVP_S_RefreshAttackTime;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        mPVPInfo.u_fighttime = msg.u_fighttime;
        MainCtroller._instance.userManager.ExpendDiamond(msg.u_diamond);
        if (PVPInfoRefresh != null)
        {
            PVPInfoRefresh();
        }
    }
}

using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using CMD_PVPServer;

/// <summary>
/// The arena on the PVP server (main 302, each reply on the sub after its request): the player's
/// arena info, the attack on an opponent, whose fight the PVP scene replays, and the defence team.
/// </summary>
public class PVPSubSystem
{
    private const int MainCmd = 302;

    /// <summary>
    /// Rank, fights used and bought, the next fight time and the opponents.
    /// </summary>
    public msgArenaInfo mPVPInfo;

    /// <summary>
    /// The fight that PVPScene replays: its events and both teams. The player is the attacker.
    /// </summary>
    public List<msgFightInfo> mFightInfo = new List<msgFightInfo>();
    public List<msgFightHero> mAtkHeroTeam;
    public List<msgFightHero> mDefHeroTeam;
    public bool isAttacker;

    /// <summary>
    /// Whether the arena screen is to open when the asked-for info arrives.
    /// </summary>
    private bool mIsShowPanel;
    private bool mIsReceivingFight;

    internal void Init()
    {
        // Sub codes: 1/2 arena info, 3/4 attack, 5/6 defence team.
        Globals.Instance.CliSession.Register(MainCmd, 2, HandleQueryArenaInfo);
        Globals.Instance.CliSession.Register(MainCmd, 4, HandleAttackArenaUser);
        Globals.Instance.CliSession.Register(MainCmd, 6, HandleChangeArenaDef);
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
    /// Keeps the arena info. When the request asked for it, the arena screen is to open here; that
    /// screen (GUIPVPPanel, which shows mPVPInfo) is not in the game yet, so nothing opens for now.
    /// </summary>
    private void HandleQueryArenaInfo(MemoryStream stream)
    {
        CMD_PVP_S_QueryArenaInfo msg = Serializer.NonGeneric.Deserialize(typeof(CMD_PVP_S_QueryArenaInfo), stream) as CMD_PVP_S_QueryArenaInfo;
        mIsShowPanel = false;
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode), 1.5f, 20);
            return;
        }
        mPVPInfo = msg.m_arenainfo;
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
        if (!mIsReceivingFight)
        {
            mIsReceivingFight = true;
            mFightInfo = new List<msgFightInfo>();
            mAtkHeroTeam = new List<msgFightHero>();
            mDefHeroTeam = new List<msgFightHero>();
        }
        if (msg.m_arenainfo != null)
        {
            mPVPInfo = msg.m_arenainfo;
        }
        if (msg.m_fightdata != null)
        {
            mAtkHeroTeam.AddRange(msg.m_fightdata.m_atkhero);
            mDefHeroTeam.AddRange(msg.m_fightdata.m_defhero);
            mFightInfo.AddRange(msg.m_fightdata.m_fightinfo);
        }
        if (msg.u_issendover == 1)
        {
            mIsReceivingFight = false;
            isAttacker = true;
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
}

using System.Collections;
using cylemex;

/// <summary>
/// The guild boss (GuildManager.guildInfo.u_bossid, a GUILDBOSS row whose position1 is the boss):
/// the team against the boss, which keeps the HP the guild has left it (d_bosslefthp), for three
/// minutes. At the end the damage done goes to the server (GuildManager.RequestGuildBossEnd),
/// whose reply opens the result screen.
/// </summary>
public class GuildScene : LocalFightScene
{
    private GUILDBOSS bossInfo;
    private int startHP;

    public GuildScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        base.Init();
        CMD_PVPServer.msgUnionInfo guild = MainCtroller._instance.guildManager.guildInfo;
        bossInfo = guild != null ? Singleton<ExcelReadManager>.Instance.GetGuildBossInfoById(guild.u_bossid) : null;
        if (bossInfo == null)
        {
            bossInfo = new GUILDBOSS();
        }
        sceneInfo.SetGuildBossSceneInfo(bossInfo);
    }

    /// <summary>
    /// The heroes, then the boss with the HP the guild left it, and the effects, each a loading
    /// step.
    /// </summary>
    public override IEnumerator LoadRespawnInfo()
    {
        yield return actorMgr.SpawnHeroes(ModelSizeType.Combat);
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        actorMgr.SpawnMonsters(this, new uint[] { bossInfo.position1 }, ModelSizeType.Combat);
        IActorController boss = bossActor;
        if (boss == null && actorMgr.Actors.Count > 5)
        {
            boss = actorMgr.Actors[5];
        }
        if (boss != null)
        {
            CMD_PVPServer.msgUnionInfo guild = MainCtroller._instance.guildManager.guildInfo;
            if (guild != null && guild.d_bosslefthp > 0 && guild.d_bosslefthp < boss.MaxHP)
            {
                boss.CurHP = (int)guild.d_bosslefthp;
            }
            startHP = boss.CurHP;
            bossActor = boss;
        }
        yield return actorMgr.SetEffect();
        actorMgr.AddRaceSkill();
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
    }

    protected override void SendFightEnd()
    {
        double damage = bossActor != null ? startHP - System.Math.Max(0, bossActor.CurHP) : 0;
        MainCtroller._instance.guildManager.RequestGuildBossEnd(damage);
    }
}

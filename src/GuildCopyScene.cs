using System.Collections;
using cylemex;

/// <summary>
/// A guild copy: the team against the monsters of the copy's map (the GUILDMAP row the guild sets
/// on the scene info after DoLoadScene; MAP_INFO of the same id) for three minutes. At the end
/// the heroes' HP goes to the server (GuildManager.RequestGuildCopyEnd), whose reply opens the
/// result screen.
/// </summary>
public class GuildCopyScene : LocalFightScene
{
    private MAP_INFO mapInfo = new MAP_INFO();
    private uint mapID;

    public GuildCopyScene(ActorManager actorManager) : base(actorManager)
    {
    }

    /// <summary>
    /// The heroes, then the monsters and the effects, each a loading step. The copy's map is read
    /// once the heroes stand, so the guild has set it by then.
    /// </summary>
    public override IEnumerator LoadRespawnInfo()
    {
        yield return actorMgr.SpawnHeroes(ModelSizeType.Combat);
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        if (sceneInfo.guildCopyInfo != null)
        {
            mapID = sceneInfo.guildCopyInfo.mapid;
            mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(mapID) ?? new MAP_INFO();
            actorMgr.SetCombatBG(mapInfo.BGname);
        }
        actorMgr.SpawnMonsters(this, new uint[] { mapInfo.position1, mapInfo.position2, mapInfo.position3, mapInfo.position4, mapInfo.position5 }, ModelSizeType.Combat);
        yield return actorMgr.SetEffect();
        actorMgr.AddRaceSkill();
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
    }

    protected override void SendFightEnd()
    {
        MainCtroller._instance.guildManager.RequestGuildCopyEnd(mapID, actorMgr.HeroHPList());
    }
}

using System.Collections;
using cylemex;

/// <summary>
/// A copy (CopySubSystem.currentActiveMapInfo): the team against the monsters of the copy's map
/// (MAP_INFO of the same id) for three minutes. At the end the heroes' HP and the percent of HP
/// the boss lost (all enemies', without a boss) go to the server (RequestCopyFightEnd), whose
/// reply opens the result screen.
/// </summary>
public class CopyScene : LocalFightScene
{
    private ACTIVEMAP activeMapInfo;
    private MAP_INFO mapInfo;

    public CopyScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        base.Init();
        activeMapInfo = LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo ?? new ACTIVEMAP();
        sceneInfo.SetCopySceneInfo(activeMapInfo);
        mapInfo = (activeMapInfo.mapid != 0 ? Singleton<ExcelReadManager>.Instance.GetMapInfoByID(activeMapInfo.mapid) : null) ?? new MAP_INFO();
        actorMgr.SetCombatBG(mapInfo.BGname);
    }

    public override IEnumerator LoadRespawnInfo()
    {
        return LoadFighters(new uint[] { mapInfo.position1, mapInfo.position2, mapInfo.position3, mapInfo.position4, mapInfo.position5 }, ModelSizeType.Combat);
    }

    protected override void SendFightEnd()
    {
        LocalPlayer.mInstance.mCopySubSystem.RequestCopyFightEnd(actorMgr.HeroHPList(), actorMgr.EnemyDamagePercent(bossActor));
    }
}

using System.Collections;
using cylemex;

/// <summary>
/// A level of the chapter maps (MainCtroller.m_ChallengeLevel): the team against the map's
/// monsters (position1 to position5) for three minutes. At the end the heroes' HP goes to the
/// server (RequestMapFightEnd), whose reply opens the result screen.
/// </summary>
public class WorldScene : LocalFightScene
{
    private MAP_INFO mapInfo;

    public WorldScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        base.Init();
        mapInfo = MainCtroller._instance.m_ChallengeLevel ?? new MAP_INFO();
        sceneInfo.SetWorldSceneInfo(mapInfo);
        actorMgr.SetCombatBG(mapInfo.BGname);
    }

    public override IEnumerator LoadRespawnInfo()
    {
        return LoadFighters(new uint[] { mapInfo.position1, mapInfo.position2, mapInfo.position3, mapInfo.position4, mapInfo.position5 }, ModelSizeType.Combat);
    }

    protected override void SendFightEnd()
    {
        LocalPlayer.mInstance.mSceneCombatSubSystem.RequestMapFightEnd(mapInfo.mapid, actorMgr.HeroHPList());
    }
}

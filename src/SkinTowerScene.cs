using System.Collections;
using cylemex;

/// <summary>
/// A floor of the skin tower (SkinTowerSubSystem.mCurrentFloorInfo): the team against the floor's
/// monsters for three minutes. At the end the heroes' HP and the seconds the fight took go to the
/// server (RequestTowerFightEnd), whose reply opens the result screen.
/// </summary>
public class SkinTowerScene : LocalFightScene
{
    private FLOOR floorInfo;

    public SkinTowerScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        base.Init();
        floorInfo = LocalPlayer.mInstance.mSkinTowerSubSystem.mCurrentFloorInfo ?? new FLOOR();
        sceneInfo.SetSkinTowerSceneInfo(floorInfo);
    }

    public override IEnumerator LoadRespawnInfo()
    {
        return LoadFighters(new uint[] { floorInfo.position1, floorInfo.position2, floorInfo.position3, floorInfo.position4, floorInfo.position5 }, ModelSizeType.SkinTower);
    }

    protected override void SendFightEnd()
    {
        uint useTime = (uint)(maxCombatTimer - GetCombatTimer());
        LocalPlayer.mInstance.mSkinTowerSubSystem.RequestTowerFightEnd(actorMgr.HeroHPList(), useTime);
    }
}

using System.Collections;
using cylemex;

/// <summary>
/// A floor of the skin tower (SkinTowerSubSystem.mCurrentFloorInfo): the team against the floor's
/// monsters for three minutes. At the end the heroes' HP and the seconds the fight took go to the
/// server (RequestTowerFightEnd), whose reply opens the result screen.
/// </summary>
public class SkinTowerScene : BaseScene
{
    private FLOOR floorInfo;

    public SkinTowerScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        status = (int)ESceneStatus.ESS_Init;
        maxCombatTimer = 180f;
        combatTimer = maxCombatTimer;
        stopTimer = false;
        floorInfo = LocalPlayer.mInstance.mSkinTowerSubSystem.mCurrentFloorInfo ?? new FLOOR();
        sceneInfo.SetSkinTowerSceneInfo(floorInfo);
    }

    /// <summary>
    /// The heroes, then the monsters and the effects, each a loading step.
    /// </summary>
    public override IEnumerator LoadRespawnInfo()
    {
        yield return actorMgr.SpawnHeroes(ModelSizeType.SkinTower);
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        actorMgr.SpawnMonsters(this, new uint[] { floorInfo.position1, floorInfo.position2, floorInfo.position3, floorInfo.position4, floorInfo.position5 }, ModelSizeType.SkinTower);
        yield return actorMgr.SetEffect();
        actorMgr.AddRaceSkill();
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
    }

    public override void ChangeStateToGame()
    {
        status = (int)ESceneStatus.ESS_Gaming;
        actorMgr.UnlockAllActorAI();
    }

    /// <summary>
    /// While the fight runs the clock goes down and the fight is judged; two seconds after its end
    /// the result goes to the server.
    /// </summary>
    public override void Update(float elapse)
    {
        if (status == (int)ESceneStatus.ESS_Gaming)
        {
            if (!stopTimer)
            {
                combatTimer -= elapse;
            }
            ESceneStatus result = actorMgr.JudgeFight(combatTimer);
            if (result != ESceneStatus.ESS_Gaming)
            {
                status = (int)result;
                stopTimer = true;
                timer = 2f;
            }
        }
        else if (status == (int)ESceneStatus.ESS_Win || status == (int)ESceneStatus.ESS_Dead || status == (int)ESceneStatus.ESS_TimeUp)
        {
            timer -= elapse;
            if (timer <= 0f)
            {
                status = (int)ESceneStatus.ESS_None;
                actorMgr.EndCombatClearPool();
                uint useTime = (uint)(maxCombatTimer - GetCombatTimer());
                LocalPlayer.mInstance.mSkinTowerSubSystem.RequestTowerFightEnd(actorMgr.HeroHPList(), useTime);
            }
        }
    }
}

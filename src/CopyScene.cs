using System.Collections;
using cylemex;

/// <summary>
/// A copy (CopySubSystem.currentActiveMapInfo): the team against the monsters of the copy's map
/// (MAP_INFO of the same id) for three minutes. At the end the heroes' HP and the percent of HP
/// the boss lost (all enemies', without a boss) go to the server (RequestCopyFightEnd), whose
/// reply opens the result screen.
/// </summary>
public class CopyScene : BaseScene
{
    private ACTIVEMAP activeMapInfo;
    private MAP_INFO mapInfo;

    public CopyScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        status = (int)ESceneStatus.ESS_Init;
        maxCombatTimer = 180f;
        combatTimer = maxCombatTimer;
        stopTimer = false;
        activeMapInfo = LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo ?? new ACTIVEMAP();
        sceneInfo.SetCopySceneInfo(activeMapInfo);
        mapInfo = (activeMapInfo.mapid != 0 ? Singleton<ExcelReadManager>.Instance.GetMapInfoByID(activeMapInfo.mapid) : null) ?? new MAP_INFO();
        actorMgr.SetCombatBG(mapInfo.BGname);
    }

    /// <summary>
    /// The heroes, then the monsters and the effects, each a loading step.
    /// </summary>
    public override IEnumerator LoadRespawnInfo()
    {
        yield return actorMgr.SpawnHeroes(ModelSizeType.Combat);
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        actorMgr.SpawnMonsters(this, new uint[] { mapInfo.position1, mapInfo.position2, mapInfo.position3, mapInfo.position4, mapInfo.position5 }, ModelSizeType.Combat);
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
                LocalPlayer.mInstance.mCopySubSystem.RequestCopyFightEnd(actorMgr.HeroHPList(), actorMgr.EnemyDamagePercent(bossActor));
            }
        }
    }
}

using System.Collections;
using cylemex;

/// <summary>
/// A level of the chapter maps (MainCtroller.m_ChallengeLevel): the team against the map's
/// monsters (position1 to position5) for three minutes. At the end the heroes' HP goes to the
/// server (RequestMapFightEnd), whose reply opens the result screen.
/// </summary>
public class WorldScene : BaseScene
{
    private MAP_INFO mapInfo;

    public WorldScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        status = (int)ESceneStatus.ESS_Init;
        maxCombatTimer = 180f;
        combatTimer = maxCombatTimer;
        stopTimer = false;
        mapInfo = MainCtroller._instance.m_ChallengeLevel ?? new MAP_INFO();
        sceneInfo.SetWorldSceneInfo(mapInfo);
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
                LocalPlayer.mInstance.mSceneCombatSubSystem.RequestMapFightEnd(mapInfo.mapid, actorMgr.HeroHPList());
            }
        }
    }
}

using System.Collections;
using cylemex;

/// <summary>
/// What the fights judged here share (CopyScene, GuildCopyScene, GuildScene, SkinTowerScene,
/// WorldScene): three minutes against up to five monsters; while the fight runs the clock goes
/// down and the fight is judged, and two seconds after its end the result goes to the server
/// (SendFightEnd).
/// </summary>
public abstract class LocalFightScene : BaseScene
{
    protected LocalFightScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        status = (int)ESceneStatus.ESS_Init;
        maxCombatTimer = 180f;
        combatTimer = maxCombatTimer;
        stopTimer = false;
    }

    /// <summary>
    /// The heroes, then the monsters and the effects, each a loading step.
    /// </summary>
    protected IEnumerator LoadFighters(uint[] positions, ModelSizeType sizeType)
    {
        yield return actorMgr.SpawnHeroes(sizeType);
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        actorMgr.SpawnMonsters(this, positions, sizeType);
        yield return actorMgr.SetEffect();
        actorMgr.AddRaceSkill();
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
    }

    public override void ChangeStateToGame()
    {
        status = (int)ESceneStatus.ESS_Gaming;
        actorMgr.UnlockAllActorAI();
    }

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
                SendFightEnd();
            }
        }
    }

    protected abstract void SendFightEnd();
}

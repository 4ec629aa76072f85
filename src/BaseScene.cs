/*
 * Abstract base for a game scene: it holds the scene's config object, boss references, a status
 * code and combat timers, and offers virtual hooks that subclasses override for init, per-frame
 * update, win, death and failure. Two pieces of shared combat-start flow live here.
 * CheckStartCombat raises ActorMgr.IsShowDialog once every actor has arrived.
 * EnterCpmbatDialogFinish then fires each living actor's race skill, clears the current scene's
 * bossID and turns on skill cooldowns. Both go through Globals.Instance.ActorMgr, not the actorMgr
 * passed to the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseScene
{
    protected ActorManager actorMgr;
    protected BaseSceneInfo sceneInfo;
    // 与当前博斯血量发生变化的回调
    public System.Action<IActorController> UpdateBossHP;
    public IActorController bossActor;
    public uint bossID;

    public bool isOnlyBoss;

    public BaseScene(ActorManager actorManager)
    {
        actorMgr = actorManager;
    }

    public int CurStatus { get { return status; } }

    protected int status;
    protected float timer;
    protected float combatTimer;
    protected bool stopTimer;  //停止计时
    protected double combatValue;
    protected float maxCombatTimer = 180;
    public enum ESceneStatus
    {
        ESS_None,
        ESS_Init,
        ESS_Gaming,
        ESS_Win,
        ESS_Dead,
        ESS_TimeUp,
        ESS_BossSkill
    }

    public enum SceneType     //使用SceneType进行区分
    {
        WorldScene = 0,//普通地图
        SkinTowerScene = 1,//皮肤试炼
        CopyScene = 2,//福利本
        PVPScene = 3,//1v1
        StartScene = 4,//登录
        GuildBoss = 5,//帮派Boss
        GuildCopy = 6,//帮派副本
        RogueLike = 7 //肉鸽
    }

    public void SetSceneInfo(BaseSceneInfo info)
    {
        sceneInfo = info;
    }

    public BaseSceneInfo GetSceneInfo ()
    {
        return sceneInfo;
    }

    public virtual void Init()
    {
    }
    protected float oldTimeScale = 1f;

    /// <summary>
    /// Transform.Find with a plain name searches only the direct children of uiRoot. If no child
    /// named BG exists, nothing happens; ShowNGUIBG below behaves the same way.
    /// </summary>
    public void HideNGUIBG()
    {
        Transform back = GameUIManager.mInstance.uiRoot.transform.Find("BG");
        if (back != null)
        {
            back.gameObject.SetActive(false);
        }
    }

    public void ShowNGUIBG()
    {
        Transform back = GameUIManager.mInstance.uiRoot.transform.Find("BG");
        if (back != null)
        {
            back.gameObject.SetActive(true);
        }
    }

    public virtual void Update(float elapse)
    {
    }

    public virtual void Destroy()
    {
    }

    public virtual void OnPlayWinOver()
    {
    }

    public virtual void OnPlayerDead()
    {
    }

    public virtual void OnAllMonsterDead()
    {
    }

    /// <summary>
    /// The default coroutine yields once and ends, so a caller can always run it even when a scene
    /// has no respawn data.
    /// </summary>
    public virtual IEnumerator LoadRespawnInfo()
    {
        yield return null;
    }

    public virtual void ChangeStateToGame()
    {
    }

    public virtual void OnFailed()
    { }

    /// <summary>
    /// A timer that has run below zero, for example -0.3, is reported as 0. Any other value is
    /// returned unchanged.
    /// </summary>
    public virtual float GetCombatTimer()
    {
        if (combatTimer < 0)
        {
            return 0;
        }
        return combatTimer;
    }
    /// <summary>
    /// Rounds half away from zero. (d*10+5)/10 equals d+0.5, and the int cast truncates toward
    /// zero, so 2.5 gives 3, 2.4 gives 2, -2.5 gives -3 and -2.4 gives -2.
    /// </summary>
    public int DoubleToInt(double d)
    {
        int i = 0;
        if (d > 0)
        {
            i = (int)((d * 10 + 5) / 10.0);
        }
        else if (d < 0)
        {
            i = (int)((d * 10 - 5) / 10.0);
        }
        else
        {
            i = 0;
        }
        return i;
    }

    /// <summary>
    /// 检测是否开始战斗
    /// </summary>
    internal virtual void CheckStartCombat()
    {
        // An empty actor list, or one holding only null entries, counts as all arrived. The scan
        // stops at the first actor still moving, and this method only ever raises the flag.
        bool FinishAllActorMoving = true;
        for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
        {
            if(Globals.Instance.ActorMgr.Actors[i] != null && !Globals.Instance.ActorMgr.Actors[i].AiCtrler.isArrivePos)
            {
                FinishAllActorMoving = false;
                break;
            }
        }
        if(FinishAllActorMoving && !Globals.Instance.ActorMgr.IsShowDialog)
        {
            //等待动画播放完成后再开始战斗吧
            Globals.Instance.ActorMgr.IsShowDialog = true;
        }
    }

    public virtual void EnterCpmbatDialogFinish()
    {
        // Count is read once for the first loop, while the second loop re-reads it on every pass.
        // The cast lets a null entry through but throws for an IActorController that is not an
        // ActorController.
        List<IActorController> allActor = Globals.Instance.ActorMgr.Actors;
        int count = allActor.Count;
        for (int i = 0; i < count; i++)
        {
            ActorController actor = (ActorController)(allActor[i]);
            if (actor != null && !actor.IsDead)
            {
                actor.TryCastRaceSkill();
            }
        }

        // This clears bossID on ActorMgr.CurScene rather than on this instance.
        if (Globals.Instance.ActorMgr.CurScene.bossID != 0)
        {
            Globals.Instance.ActorMgr.CurScene.bossID = 0;
        }

        // Cooldowns are switched on only after race skills were tried above, for every non-null
        // actor whether dead or alive.
        for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
        {
            if (Globals.Instance.ActorMgr.Actors[i] != null)
            {
                Globals.Instance.ActorMgr.Actors[i].AiCtrler.isStartSkillCoolDown = true;
            }
        }
    }

    protected bool IsCastRaceSkill = false;
    public bool isShowDialog;

    public virtual void PlaySkillAttack()
    {
    }

    public virtual void RemoveFirstCombatHeroModel()
    {
    }
}

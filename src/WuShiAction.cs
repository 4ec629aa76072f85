/*
 * Runs a chained-slash skill as a timed state machine. The caster plays a start animation, then
 * jumps beside a target, slashes it and leaves a mark effect, and keeps jumping to hostile actors
 * it has not struck yet for as long as the caster's check allows. Afterwards it returns to where
 * it started, detonates the marks and applies effect and damage to the targets still alive.
 * UpdateAction counts startTimer down each frame and handles one step whenever the timer drops
 * below zero; each step sets the next step and, where it needs a pause, a new delay. attackTarget
 * and wuShiTarget are filled together, so index i in both refers to the same struck actor.
 */
using System.Collections.Generic;
using UnityEngine;

public class WuShiAction : ActionBase
{
    /// <summary>
    /// Snapshot of a struck actor's position, rotation and base order layer taken when the caster
    /// jumps to it. Detonation reads it when the actor has died or become null, because its live
    /// transform can no longer be used.
    /// </summary>
    public class WuShiTarget
    {
        public Vector3  pos;
        public Quaternion rotation;
        public int      baseLayer;

        public WuShiTarget(Vector3 pos, Quaternion rotation, int baseLayer)
        {
            this.pos        = pos;
            this.rotation   = rotation;
            this.baseLayer  = baseLayer;
        }
    }
    /// <summary>
    /// States of UpdateAction in the order they normally run. StepDelayNext loops back to
    /// StepMoveAnim for each chained target. StepMAX has no case of its own, so it falls to the
    /// default case, which calls Finish.
    /// </summary>
    enum AnimStep
    {
        StepStartAnim,
        StepMoveAnim,
        StepKanSha,
        StepDelayNext,
        StepEndAnim,
        StepDelayDamage,
        StepDelayLock,
        StepMAX,
    }

    [Header("播放起始动作名称")]
    public string startMoveAnim;
    [Header("播放起始动作延迟")]
    public float startAnimTime = 0;

    [Header("起始动作特效生命周期")]
    public float explodeStartLifeTime = 1.0f;
    [Header("起始动作特效持续时间")]
    public float StartDelayTime = 1.0f;
    [Header("播放起始动作特效")]
    public GameObject StartFxPrefab = null;
    [Header("移动到两人之间距离")]
    public float overlayBound = 0;
    [Header("移动动作特效生命周期")]
    public float MoveFxLifeTime = 1.0f;
    [Header("移动特效")]
    public GameObject MoveFxPrefab = null;
    [Header("砍杀动作特效延迟")]
    public float kanShaFxDelayTime = 0.2f;
    [Header("砍杀动作特效生命周期")]
    public float kanShaFxLifeTime = 1.0f;
    [Header("砍杀动作特效持续时间")]
    public float kanShaDelayTime = 1.0f;
    [Header("砍杀特效")]
    public GameObject kanShaFxPrefab = null;
    [Header("砍杀特效X偏移")]
    public float kanShaFxPrefabOffsetX = 0;
    [Header("砍杀特效Y偏移")]
    public float kanShaFxPrefabOffsetY = 0;
    [Header("标记特效")]
    public GameObject biaoJiFxPrefab = null;
    [Header("标记特效X偏移")]
    public float biaoJiFxPrefabOffsetX = 0;
    [Header("标记特效Y偏移")]
    public float biaoJiFxPrefabOffsetY = 0;
    [Header("播放砍杀动作名称")]
    public string kanShaAnim;
    [Header("标记爆炸特效1")]
    public GameObject biaoJiExplodPrefab= null;
    [Header("标记爆炸特效X偏移")]
    public float biaoJiExplodPrefabOffsetX = 0;
    [Header("标记爆炸特效Y偏移")]
    public float biaoJiExplodPrefabOffsetY = 0;
    [Header("标记爆炸特效2")]
    public GameObject biaoJiExplodPrefab2 = null;
    [Header("标记爆炸特效2X偏移")]
    public float biaoJiExplodPrefab2OffsetX = 0;
    [Header("标记爆炸特效2Y偏移")]
    public float biaoJiExplodPrefab2OffsetY = 0;
    [Header("结束动作持续时间")]
    public float EndDelayTime = 1.0f;
    [Header("播放结束动作名称")]
    public string endAnim;
    [Header("屏幕特效")]
    public List<GameObject> mCameraPrefabs = new List<GameObject>();

    public int slot;

    //记录动态参数
    private Vector3                 startPos;
    /// <summary>
    /// Current target of the chain, replaced in StepKanSha by the next hostile actor found; null
    /// once no further target exists.
    /// </summary>
    private IActorController                target;
    /// <summary>
    /// Every actor struck so far, in strike order; used to skip already-hit actors and to detonate
    /// marks at the end.
    /// </summary>
    private List<IActorController>  attackTarget = new List<IActorController>();
    private List<WuShiTarget>       wuShiTarget  = new List<WuShiTarget>();
    /// <summary>
    /// Mark effect instances spawned per slash, kept so StepDelayDamage can return them to the pool
    /// before their 60-second despawn.
    /// </summary>
    private List<Transform>         biaoJiList   = new List<Transform>();

    private float   startTimer;
    AnimStep        step;

    void Awake()
    {
        // The first step waits startAnimTime; later steps set their own delays.
        startTimer = startAnimTime;
        step = AnimStep.StepStartAnim;
        attackTarget.Clear();
        wuShiTarget.Clear();
        biaoJiList.Clear();
        interrupt = true;
        slot = 0;
    }

    /// <summary>
    /// Resets the state machine to its first step and starts the caster's locking; the matching
    /// OnLockingStop comes in the first StepMoveAnim.
    /// </summary>
    protected override void DoAction()
    {
        step = AnimStep.StepStartAnim;
        variables.skillCaster.OnLockingStart(false, false, variables.skillData);		
    }

    protected override void UpdateAction(float elapse)
    {
        // Without variables or once interrupted, the action ends at once and skips the remaining
        // steps, including restoring the caster's position.
        if (variables == null || variables.IsInterrupted())
        {
            Finish();
            return;
        }

        startTimer -= elapse;
        // Only one step is handled per update. Steps that do not set startTimer (StepDelayNext,
        // StepDelayDamage, StepDelayLock) leave it negative, so the following step runs on the
        // very next update.
        if(startTimer < 0)
        {
            switch (step)
            {
                case AnimStep.StepStartAnim:             
                    {
                        // Each effect here and below is spawned from the pool, given a
                        // CombatRenderLayer if it has none, so AddLayer can lift it onto a base
                        // order layer, and scheduled for despawn after its lifetime.
                        if (StartFxPrefab != null)
                        {
                            Transform fx = PoolMgr.SpawnParticleSystem(StartFxPrefab.transform, variables.skillCaster.transform.position, variables.skillCaster.transform.rotation);
                            CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            if (layers.Length == 0)
                            {
                                fx.gameObject.AddComponent<CombatRenderLayer>();
                                layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            }

                            for (int i = 0; i < layers.Length; ++i)
                            {
                                layers[i].AddLayer(variables.skillCaster.BaseOrderLayer);
                            }
                            PoolMgr.spawnPool.Despawn(fx, explodeStartLifeTime);
                        }

                        // Recorded before any movement, so it is the caster's true origin for the
                        // whole chain.
                        startPos = variables.skillCaster.transform.position;
                        
                        PlayAnimationAction.PlayAnimation(variables, startMoveAnim);
                        step = AnimStep.StepMoveAnim;
                        startTimer = StartDelayTime;
                       
                        // If the skill has no target, target keeps its earlier value; when that is
                        // null, StepMoveAnim will not advance.
                        if (variables.skillTarget != null)
                        {
                            target = variables.skillTarget;
                        }
                    }
                    break;
                case AnimStep.StepMoveAnim:
                    {
                        // Runs on every pass through this step, once for each chained target.
                        variables.skillCaster.OnLockingStop(variables.skillCaster);

                        // Only when a big-skill ID is active, it equals this skill's ID and the
                        // caster is a pet: other actors are paused and the big-skill IDs are
                        // cleared, so later passes skip this.
                        if (Globals.Instance.ActorMgr.PlayingBigSkillID != 0 && Globals.Instance.ActorMgr.PlayingBigSkillID == variables.skillData.Info.ID && variables.skillCaster.ActorType == IActorController.EActorType.EPet)
                        {
                            Globals.Instance.ActorMgr.PauseOtherActor(variables.skillCaster);
                            Globals.Instance.ActorMgr.PlayingBigSkillID = 0;
                            Globals.Instance.ActorMgr.PlayingBigSkillHeroID = 0;
                        }
                        
                        // With a null target nothing changes and the step stays StepMoveAnim, so
                        // this case runs again on every later update.
                        if (target != null)
                        {
                            attackTarget.Add(target);
                            // Added in the same order as attackTarget so the snapshot at index i
                            // belongs to attackTarget[i].
                            wuShiTarget.Add(new WuShiTarget(target.transform.position, target.transform.rotation, target.BaseOrderLayer));

                            // The offset points from the target toward the caster's origin. x is
                            // forced to -1 or 1 (0 counts as 1), while y and z keep their
                            // normalized values. Example: origin (0,0,0) and target (4,3,0) give
                            // (-0.8,-0.6,0), then (-1,-0.6,0); with overlayBound 2 the caster
                            // lands at (2,1.8,0).
                            var v = Vector3.Normalize(startPos- target.transform.position);
                            v.x = v.x <0  ?-1:1;
                            variables.skillCaster.transform.position = target.transform.position+ v * overlayBound;

                            if (MoveFxPrefab != null)
                            {
                                Transform fx = PoolMgr.SpawnParticleSystem(MoveFxPrefab.transform, variables.skillCaster.transform.position, variables.skillCaster.transform.rotation);
                                CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                if (layers.Length == 0)
                                {
                                    fx.gameObject.AddComponent<CombatRenderLayer>();
                                    layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                }
                                for (int i = 0; i < layers.Length; ++i)
                                {
                                    layers[i].AddLayer(variables.skillCaster.BaseOrderLayer);
                                }
                                PoolMgr.spawnPool.Despawn(fx, MoveFxLifeTime);
                            }

                            PlayAnimationAction.PlayAnimation(variables, kanShaAnim);
                            step = AnimStep.StepKanSha;
                            // The slash effects wait kanShaFxDelayTime after the slash animation
                            // starts.
                            startTimer = kanShaFxDelayTime;
                        }
                    }
                    break;
                case AnimStep.StepKanSha:
                    {
                        // The slash effect is offset from the caster's position in x and y only,
                        // and is layered using the skill's original target, not the current
                        // chained one.
                        if (kanShaFxPrefab != null)
                        {
                            Vector3 offsetPos = variables.skillCaster.transform.position;
                            offsetPos.x += kanShaFxPrefabOffsetX;
                            offsetPos.y += kanShaFxPrefabOffsetY;

                            Transform fx = PoolMgr.SpawnParticleSystem(kanShaFxPrefab.transform, offsetPos, variables.skillCaster.transform.rotation);
                            CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            if (layers.Length == 0)
                            {
                                fx.gameObject.AddComponent<CombatRenderLayer>();
                                layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            }
                            for (int i = 0; i < layers.Length; ++i)
                            {
                                layers[i].AddLayer(variables.skillTarget.BaseOrderLayer);
                            }
                            PoolMgr.spawnPool.Despawn(fx, kanShaFxLifeTime);
                        }

                        if (biaoJiFxPrefab != null)
                        {
                            // The mark sits at the current target's hit point. It is despawned
                            // after 60 seconds unless StepDelayDamage returns it earlier.
                            Vector3 offsetPos = target.HitPosition.position;
                            offsetPos.x += biaoJiFxPrefabOffsetX;
                            offsetPos.y += biaoJiFxPrefabOffsetY;

                            Transform fx = PoolMgr.SpawnParticleSystem(biaoJiFxPrefab.transform, offsetPos, target.HitPosition.rotation);
                            CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            if (layers.Length == 0)
                            {
                                fx.gameObject.AddComponent<CombatRenderLayer>();
                                layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                            }
                            for (int i = 0; i < layers.Length; ++i)
                            {
                                layers[i].AddLayer(variables.skillTarget.BaseOrderLayer);
                            }
                            PoolMgr.spawnPool.Despawn(fx, 60);
                            biaoJiList.Add(fx);
                        }

                        bool bShouldNextAttack = true;
                        // The initial true is always replaced; the caster's check alone decides
                        // whether the chain continues.
                        bShouldNextAttack = variables.skillCaster.CheckZhanShaDead(variables.skillData, variables.skillTarget);

                        if (bShouldNextAttack)
                        {
                            bool nextTargetFinded = false;
                            // Takes the first non-null actor in ActorMgr order that is hostile to
                            // the caster and has not yet been struck, so each actor is hit at most
                            // once per cast.
                            for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; ++i)
                            {
                                IActorController actor = Globals.Instance.ActorMgr.Actors[i];
                                if (actor == null) continue;

                                if (variables.skillCaster.IsHostileTo(actor) && !attackTarget.Contains(Globals.Instance.ActorMgr.Actors[i]))
                                {
                                    target = Globals.Instance.ActorMgr.Actors[i];
                                    nextTargetFinded = true;
                                    break;
                                }
                            }

                            if(nextTargetFinded)
                            {
                                step = AnimStep.StepDelayNext;
                            }
                            else
                            {
                                // Clearing target here makes StepDelayNext end the chain even if
                                // it is reached again.
                                step = AnimStep.StepEndAnim;
                                target = null;
                            }
                        }
                        else
                        {
                            step = AnimStep.StepEndAnim;
                        }

                        // Set for both outcomes, so the slash holds for kanShaDelayTime before the
                        // next jump or the end.
                        startTimer = kanShaDelayTime;
                    }
                    break;
                // Adds no delay of its own: startTimer is still negative, so the jump happens on
                // the next update.
                case AnimStep.StepDelayNext:
                    {
                        if (target != null)
                        {
                            step = AnimStep.StepMoveAnim;
                        }
                        else
                        {
                            step = AnimStep.StepEndAnim;
                        }
                    }
                    break;
                case AnimStep.StepEndAnim:
                    {
                        // Moves the caster straight back to its origin before the end animation;
                        // there is no tween.
                        variables.skillCaster.transform.position = startPos;
                        PlayAnimationAction.PlayAnimation(variables, endAnim);

                        step = AnimStep.StepDelayDamage;
                        // Detonation waits EndDelayTime after the end animation starts.
                        startTimer = EndDelayTime;
                    }
                    break;
                case AnimStep.StepDelayDamage:
                    {
                        // Everything in this block depends on the first explosion prefab. Without
                        // it, no marks are despawned, no effect or damage is applied and no camera
                        // effect plays, but the step still moves on.
                        if (biaoJiExplodPrefab != null)
                        {
                            for (int i = 0; i < biaoJiList.Count; ++i)
                            {
                                if (biaoJiList[i] != null)
                                {
                                    PoolMgr.spawnPool.Despawn(biaoJiList[i]);
                                }
                            }

                            // Both branches spawn the two explosions with their own x/y offsets;
                            // the first is despawned after 1.5 seconds and the second after 0.7.
                            for (int i = 0; i < attackTarget.Count; ++i)
                            {
                                // Dead or null targets only get the explosion effects, placed at
                                // the snapshot taken when the caster jumped to them, and receive
                                // no effect or damage.
                                if (attackTarget[i] == null || attackTarget[i].IsDead)
                                {
                                    //target死亡,播放一次特效
                                    Vector3  targetPos      = wuShiTarget[i].pos;
                                    Quaternion rotation     = wuShiTarget[i].rotation;
                                    int baseLayer           = wuShiTarget[i].baseLayer;

                                    Vector3 offsetPos = targetPos;
                                    offsetPos.x += biaoJiExplodPrefabOffsetX;
                                    offsetPos.y += biaoJiExplodPrefabOffsetY;

                                    Transform fx = PoolMgr.SpawnParticleSystem(biaoJiExplodPrefab.transform, offsetPos, rotation);
                                    CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                    if (layers.Length == 0)
                                    {
                                        fx.gameObject.AddComponent<CombatRenderLayer>();
                                        layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                    }
                                    for (int j = 0; j < layers.Length; ++j)
                                    {
                                        layers[j].AddLayer(variables.skillTarget.BaseOrderLayer);
                                    }
                                    PoolMgr.spawnPool.Despawn(fx, 1.5f);

                                    // The second offset is computed before the null check on the
                                    // second prefab, so it is simply discarded when that prefab is
                                    // missing.
                                    offsetPos = targetPos;
                                    offsetPos.x += biaoJiExplodPrefab2OffsetX;
                                    offsetPos.y += biaoJiExplodPrefab2OffsetY;

                                    if (biaoJiExplodPrefab2 != null)
                                    {
                                        Transform fx2 = PoolMgr.SpawnParticleSystem(biaoJiExplodPrefab2.transform, offsetPos, rotation);
                                        CombatRenderLayer[] layers2 = fx2.GetComponentsInChildren<CombatRenderLayer>();
                                        if (layers2.Length == 0)
                                        {
                                            fx2.gameObject.AddComponent<CombatRenderLayer>();
                                            layers2 = fx2.GetComponentsInChildren<CombatRenderLayer>();
                                        }
                                        for (int j = 0; j < layers2.Length; ++j)
                                        {
                                            layers2[j].AddLayer(variables.skillTarget.BaseOrderLayer);
                                        }
                                        PoolMgr.spawnPool.Despawn(fx2, 0.7f);
                                    }
                                }
                                else
                                {
                                    // Living targets get the explosions at their current
                                    // transform, then the skill effect and the damage effect, in
                                    // that order.
                                    Vector3 offsetPos = attackTarget[i].transform.position;
                                    offsetPos.x += biaoJiExplodPrefabOffsetX;
                                    offsetPos.y += biaoJiExplodPrefabOffsetY;

                                    Transform fx = PoolMgr.SpawnParticleSystem(biaoJiExplodPrefab.transform, offsetPos, attackTarget[i].transform.rotation);
                                    CombatRenderLayer[] layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                    if (layers.Length == 0)
                                    {
                                        fx.gameObject.AddComponent<CombatRenderLayer>();
                                        layers = fx.GetComponentsInChildren<CombatRenderLayer>();
                                    }
                                    for (int j = 0; j < layers.Length; ++j)
                                    {
                                        layers[j].AddLayer(variables.skillTarget.BaseOrderLayer);
                                    }
                                    PoolMgr.spawnPool.Despawn(fx, 1.5f);

                                    offsetPos = attackTarget[i].transform.position;
                                    offsetPos.x += biaoJiExplodPrefab2OffsetX;
                                    offsetPos.y += biaoJiExplodPrefab2OffsetY;

                                    if (biaoJiExplodPrefab2 != null)
                                    {
                                        Transform fx2 = PoolMgr.SpawnParticleSystem(biaoJiExplodPrefab2.transform, offsetPos, attackTarget[i].transform.rotation);
                                        CombatRenderLayer[] layers2 = fx2.GetComponentsInChildren<CombatRenderLayer>();
                                        if (layers2.Length == 0)
                                        {
                                            fx2.gameObject.AddComponent<CombatRenderLayer>();
                                            layers2 = fx2.GetComponentsInChildren<CombatRenderLayer>();
                                        }
                                        for (int j = 0; j < layers2.Length; ++j)
                                        {
                                            layers2[j].AddLayer(variables.skillTarget.BaseOrderLayer);
                                        }
                                        PoolMgr.spawnPool.Despawn(fx2, 0.7f);
                                    }

                                    variables.skillCaster.DoEffectOnTarget(variables.skillData, attackTarget[i]);

							        variables.skillCaster.PlayDamageEffect(variables.skillData, attackTarget[i]);
                                }
                            }

                            // Plays once after all targets, with the whole list of screen effect
                            // prefabs.
                            Globals.Instance.mCameraManager.PlayCameraEffect(mCameraPrefabs);
                        }

                        step = AnimStep.StepDelayLock;
                    }
                    break;
                case AnimStep.StepDelayLock:
                    {
                        // Releases the caster from skill play and restarts its skill timer from
                        // the skill's ready_skill value. The action itself ends one update later,
                        // through the default case.
                        variables.skillCaster.isPlayingSkill = false;
                        variables.skillCaster.skillTimer = variables.skillData.Info.ready_skill;

                        step = AnimStep.StepMAX;
                    }
                    break;
                // Reached only from StepMAX; ends the action.
                default:
                    {
                        Finish();
                    }
                    break;
            }
        }
    }
}

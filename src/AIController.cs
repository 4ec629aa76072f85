/*
 * Drives one actor's combat behaviour each frame. Update optionally moves the actor, picks the
 * nearest hostile target on a 0.3 second timer, and for non-hero actors runs UpdateAttack.
 * UpdateAttack tries, in order, a full-energy skill for monsters, the slotted skills from index 1
 * upward, and then slot 0. Casting is gated by CheckSkillCanCast, which gathers candidate actors,
 * narrows them to an area in CheckCastSkillRange and tests a configured condition in
 * CheckCastSkillValue. Every search walks the shared Globals.Instance.ActorMgr.Actors list, and
 * every DistanceSquared2D overload returns only an absolute x difference, so all ranges are
 * measured along x. Init must run before Update, since Update returns while actorCtrler is null.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds the actor's controller plus its targeting and combat state; SetTarget is the single place
/// where a target change triggers chasing and the one-time monster cooldown setup.
/// </summary>
public class AIController : IAIController
{
    /// <summary>
    /// When false, SetTarget still records a new target but skips OnTargetChange, so the actor
    /// neither chases nor starts attacking by itself.
    /// </summary>
    public bool EnableAI = true;  // 是否启用AI，以控制上阵行为
    /// <summary>
    /// Concrete-type view of the controller passed to Init; every energy, skill and cast call in
    /// this class goes through it.
    /// </summary>
    private ActorController actorCtrler;
    public float FindEnemyDistance = 5f;

    /// <summary>
    /// Accumulates frame time in UpdateFindEnemy; a search runs once this passes 0.3 seconds while
    /// no skill is playing, and then it is reset to 0.
    /// </summary>
    private float findEnemyTimer = 0f;

    /// <summary>
    /// Set the first time a non-pet actor receives a non-null target, so InitMonsterSkillCD runs
    /// only once; nothing in this class sets it back to false.
    /// </summary>
    bool enterCombat = false; // 是否进入战斗状态

    private float delayTimer;
    private int delayIndex;
    private int delayCastType;
    /// <summary>
    /// Scratch count handed by ref through CheckCastSkillRange to CheckCastSkillValue, which writes
    /// a unit count or kill count into it; CheckSkillCanCast resets it to 0 on every call.
    /// </summary>
    private int TempNum;

    /// <summary>
    /// When true, Update skips UpdateMoveState; Init overwrites this with its IgnoreMove argument,
    /// which defaults to false.
    /// </summary>
    public bool isIgnoreMove = true;

    // 初始化参数
    public override void Init(IActorController actorController, bool IgnoreMove = false)
    {
        // The controller is kept both in the base-level field and, on the next line, as
        // ActorController; that cast throws InvalidCastException if another IActorController
        // implementation is passed.
        actorCtrler1 = actorController;
        actorCtrler = (ActorController)actorController;
        isIgnoreMove = IgnoreMove;
    }

    // 更新AI逻辑
    void Update()
    {
        // Dead actors do nothing at all, movement included.
        if (actorCtrler == null || actorCtrler.IsDead) return;
        // While Locked, the actor neither moves, searches nor attacks this frame.
        if (Locked) return;
        // 武侠跳过移动
        if (!isIgnoreMove)
        {
            // 移动到上阵目标
            UpdateMoveState(Time.deltaTime);
        }
        // Once the actor manager reports a win, movement above still runs, but target search and
        // attacks stop.
        if (Globals.Instance.ActorMgr.win) return;
        // 查找射击目标
        UpdateFindEnemy(Time.deltaTime);

        // Heroes only search for targets here; their attacks are not driven by this method.
        if (actorCtrler.ActorType == IActorController.EActorType.EHero)
        { }
        else
        {
            //更新攻击逻辑
            UpdateAttack(Time.deltaTime);
        }
    }

    /// <summary>
    /// Returns the average world position of targetActor and the scanned actors near it on x, for
    /// use as an area centre. The Enemy faction scans indices 5 to the end of ActorMgr.Actors; any
    /// other faction scans indices 0 to 4, so the list must hold at least five entries in that
    /// case. Example: target at x 0 and one scanned actor at x 2 (2 &lt; 6.25) gives the midpoint
    /// of their full positions; an actor at x 7 is left out.
    /// </summary>
    public static Vector3 GetPlayerAOEPos(ActorController targetActor, IActorController.EFactionType factionType)
    {
        Vector3 sumPos = targetActor.transform.position;
        // Starts at 1 because the target's own position is already in sumPos, so the divisor is
        // never zero.
        int actorNum = 1;

        //寻找离该敌人最近的单位
        List<IActorController> actorList = Globals.Instance.ActorMgr.Actors;
        // start and end bound the slice of Actors that is scanned; end is exclusive.
        int start = 0;
        int end = 0;
        if(factionType == IActorController.EFactionType.Enemy)
        {
            start = 5;
            end = actorList.Count;
        }
        else
        {
            start = 0;
            end = 5;
        }
        for (int i = start; i < end; i++)
        {
            if (actorList[i] == null) continue;
            // The target itself is excluded so it is not counted twice.
            if (actorList[i] != null && actorList[i] != targetActor)
            {
                // 6.25 is compared against the absolute x difference, not against a squared
                // distance.
                if (DistanceSquared2D(targetActor.transform.position, actorList[i].transform.position) < 6.25f)
                {
                    sumPos += actorList[i].transform.position;
                    actorNum++;
                }
            }
        }

        // All three components are averaged, so y and z are averaged as well as x.
        return sumPos / actorNum;
    }

    /// <summary>
    /// Keeps the current target for as long as it lives; only when it is null or dead does this
    /// look for a replacement, on the 0.3 second timer.
    /// </summary>
    void UpdateFindEnemy(float elapse)
    {
        // 武侠：如果已有锁定目标，则不需要再次寻找目标
        if (target != null && !target.IsDead) return;
        float findDis = FindEnemyDistance;
        findDis = float.MaxValue;

        // 一段时间查找一次
        findEnemyTimer += elapse;
        // The timer keeps growing while a skill plays, so a search fires on the first frame after
        // the skill ends. At 60 frames per second it takes about 19 frames to pass 0.3.
        if (findEnemyTimer > 0.3f && !actorCtrler.isPlayingSkill)
        {
            findEnemyTimer = 0f;

            // 查找最近的敌人
            IActorController targetEnemy = FindMinDistEnemy(actorCtrler, findDis);

            // 设置目标角色
            SetTarget(targetEnemy);
        }
    }
    /// <summary>
    /// Attempts casts in priority order: the full-energy skill for monsters, then slotted skills
    /// from index 1 upward, then slot 0. An attempt counts as done when TryCastSkill returns
    /// ECSR_Sucess or ECSR_Cache, which also raises SkillAttackNum or AttackNum;
    /// CheckCastSkillValue later sums those counters for trigger conditions. Some success paths
    /// return, but others only break or fall through, so more than one cast can be attempted in a
    /// single frame.
    /// </summary>
    void UpdateAttack(float elapse)
    {
        // Both target and Target must be alive, and Target must also be attackable.
        if (target == null || target.IsDead) return;

        // Holds the latest TryCastSkill result; the starting value only marks that nothing has
        // been cast yet.
        ECastSkillResult logicResult = ECastSkillResult.ECSR_NotCoolDown;
        

        if (Target == null || Target.IsDead || Target.Unattacked) return;

        // x-only distance from Target to this actor, with no 0.4 reduction, because the actor
        // overload of GetDistance2D is used.
        float distance = GetDistance2D(Target, actorCtrler.transform);
        // Out of range means the actor is still approaching, so nothing is cast.
        if (distance >= AttackDistance)
        {
            return;
        }
        
        // Runs once, on the first frame the actor comes within AttackDistance, and asks the
        // current scene to check whether combat should start.
        if (!isArrivePos)
        {
            isArrivePos = true;

            if (Globals.Instance.ActorMgr.CurScene != null)
            {
                Globals.Instance.ActorMgr.CurScene.CheckStartCombat();
            }
        }

        // 如果正在播放动作则先不发攻击
        if (actorCtrler.isPlayingSkill) return;
        // skillTimer must be negative before any new cast; zero or above means the previous
        // action's wait is still running.
        if (actorCtrler.skillTimer >= 0) return;

        // Only monsters with player skill data and energy at or above MaxEnergy try this skill,
        // and only while no big skill is playing anywhere (PlayingBigSkillID is 0).
        if (actorCtrler.GetPlayerSkillData() != null && actorCtrler.ActorType == IActorController.EActorType.EMonster && actorCtrler.CurEnergy >= actorCtrler.MaxEnergy)
        {
            ECastSkillResult ECR = ECastSkillResult.ECSR_NotCoolDown;
            if (Globals.Instance.ActorMgr.PlayingBigSkillID == 0)
            {
                // On ECSR_Sucess or ECSR_Cache, energy is spent and this frame's attack pass ends;
                // any other result falls through to the slotted skills.
                ECR = actorCtrler.PlaySkillAttack(actorCtrler.playerSkillData);

                if (ECR == ECastSkillResult.ECSR_Cache || ECR == ECastSkillResult.ECSR_Sucess)
                {
                    actorCtrler.SkillAttackNum += 1;
                    // Subtracting instead of zeroing keeps surplus energy: 130 energy with
                    // MaxEnergy 100 leaves 30.
                    actorCtrler.CurEnergy -= actorCtrler.MaxEnergy;
                    return;
                }
            }
        }

        // Slot 0 is skipped here and handled by the loop below. Each slot must have IsCooldown
        // true, must not be playing, and must pass its trigger condition.
        for (int i = 1; i < actorCtrler.Skills.Length; i++)
        {
            bool ifLight = false;

            SkillData skill = actorCtrler.Skills[i];
            if (skill == null || !skill.IsCooldown || skill.isPlaying) continue;

            // Skills without a trigger condition always pass; for the rest, the result depends on
            // nearby actors, as worked out in CheckSkillCanCast.
            ifLight = CheckSkillCanCast(skill.Info, actorCtrler);

            if (!ifLight) continue;

            // Self-targeted skills skip this block and are cast at the end of the loop body.
            if (skill.Info.target != (int)TacticalVar.ETargetType.TARGET_Self)
            {
                //单目标AOE
                if (skill.Info.range != 4 && Target != null && skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Enemy && skill.Info.triggering_area == 1)
                {
                    // An enemy-targeted skill with range other than 4 and triggering_area 1 goes
                    // straight at Target if the x distance is within the skill's AttackDistance
                    // plus AttackDistanceOffsetX; otherwise the next skill is tried.
                    float squaredDistanceToTarget = DistanceSquared2D(actorCtrler, Target);
                    if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) continue;
                    // If this cast fails, control falls through to the self-target check and then
                    // to the next skill.
                    logicResult = actorCtrler.TryCastSkill(i, Target);
                    if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                    {
                        actorCtrler.SkillAttackNum += 1;
                        return;
                    }
                }
                //施放友方、敌方技能
                else if (skill.Info.range != 4)
                {
                    // Other ranges except 4 choose among all living actors on the targeted side
                    // that are within reach, after sorting them by x distance.
                    List<IActorController> actorController = Globals.Instance.ActorMgr.Actors;
                    List<DistanceActorController> targets = new List<DistanceActorController>();
                    float squaredDistanceToTarget;
                    bool ifGet = false;

                    // A taunted actor using an enemy-targeted skill is tied to its current target
                    // before any wider search.
                    if (actorCtrler.IsChaofeng && skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Enemy && target != null && !target.IsDead)
                    {
                        squaredDistanceToTarget = DistanceSquared2D(actorCtrler, target);
                        // Out of reach here returns from UpdateAttack entirely, so no other skill
                        // is tried this frame.
                        if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) return;
                        logicResult = actorCtrler.TryCastSkill(i, target);
                        if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                        {
                            actorCtrler.SkillAttackNum += 1;
                            return;
                        }
                    }

                    // Collects every living actor within the skill's reach on the targeted side;
                    // any target type other than TARGET_Friend is treated as aimed at hostiles.
                    for (int target_i = 0; target_i < actorController.Count; target_i++)
                    {
                        if (actorController[target_i] == null || actorController[target_i].IsDead) continue;
                        if (ifGet) break;
                        if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Friend)
                        {
                            bool ifFriend = actorCtrler.IsFriendlyTo(actorController[target_i]);
                            if (!ifFriend) continue;
                        }
                        else
                        {
                            bool ifEnemy = actorCtrler.IsHostileTo(actorController[target_i]);
                            if (!ifEnemy) continue;
                        }
                        squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController[target_i]);

                        if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) continue;
                        targets.Add(new DistanceActorController(squaredDistanceToTarget, actorController[target_i]));
                    }
                    if (targets.Count > 0)
                    {
                        // Ascending x distance, so index 0 is the nearest candidate.
                        targets.Sort(SortByDistance);

                        // Range selects the nearest, middle or farthest candidate: with 4
                        // candidates the middle is index 2, and with 5 it is also index 2. Any
                        // other range value casts nothing here.
                        switch (skill.Info.range)
                        {
                            case (int)TacticalVar.ERangeType.ART_RangeMin:
                                logicResult = actorCtrler.TryCastSkill(i, targets[0].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.SkillAttackNum += 1;
                                    return;
                                }
                                break;
                            case (int)TacticalVar.ERangeType.ART_RangeMiddle:
                                logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count / 2].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.SkillAttackNum += 1;
                                    return;
                                }
                                break;
                            case (int)TacticalVar.ERangeType.ART_RangeMax:
                                logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count - 1].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.SkillAttackNum += 1;
                                    return;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Range 4 gathers every in-reach actor on the targeted side and then chooses
                    // one by the skill's select rule.
                    List<IActorController> actorController = Globals.Instance.ActorMgr.Actors;
                    List<DistanceActorController> targets = new List<DistanceActorController>();
                    for (int target_i = 0; target_i < actorController.Count; target_i++)
                    {
                        if (actorController[target_i] == null || actorController[target_i].IsDead) continue;
                        if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Friend)
                        {
                            bool ifFriend = actorCtrler.IsFriendlyTo(actorController[target_i]);
                            if (!ifFriend) continue;
                        }
                        else
                        {
                            bool ifEnemy = actorCtrler.IsHostileTo(actorController[target_i]);
                            if (!ifEnemy) continue;
                        }
                        float squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController[target_i]);
                        //距离太远直接跳过
                        if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) continue;

                        //距离最近和最远使用距离判断、最少血量最高血量使用前先处理加入的actor目标数组
                        if (actorCtrler.Skills[i].Info.select == (int)TacticalVar.ERuleType.RT_RangeMin || actorCtrler.Skills[i].Info.select == (int)TacticalVar.ERuleType.RT_RangeMax)
                        {
                            // For RT_RangeMin and RT_RangeMax, in-reach actors are tried in list
                            // order, not by distance. A success leaves only this scan, not
                            // UpdateAttack, so later skills can still be tried this frame.
                            logicResult = actorCtrler.TryCastSkill(i, actorController[target_i]);
                            if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                            {
                                actorCtrler.SkillAttackNum += 1;
                                break;
                            }
                        }

                        // Actors whose cast failed, and all in-reach actors under other select
                        // rules, are kept for the HP choice below.
                        targets.Add(new DistanceActorController(squaredDistanceToTarget, actorController[target_i]));
                    }

                    //分离出单体施法和AOE施法返回找到的数组个数是否大于某个数
                    if(skill.Info.select == (int)TacticalVar.ERuleType.RT_MinHP || skill.Info.select == (int)TacticalVar.ERuleType.MAX_HP)
                    {
                        // An empty list means no actor was in reach, so nothing is cast.
                        if (targets.Count > 0)
                        {
                            // SortByHP orders by CurHPPercent ascending, so index 0 is the weakest
                            // and the last index the healthiest; the distance stored in each entry
                            // plays no part.
                            targets.Sort(SortByHP);
                            switch (skill.Info.select)
                            {
                                case (int)TacticalVar.ERuleType.RT_MinHP:
                                    logicResult = actorCtrler.TryCastSkill(i, targets[0].mActorController);
                                    if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                    {
                                        // This success does not return, so later skills may also
                                        // be tried this frame.
                                        actorCtrler.SkillAttackNum += 1;
                                    }
                                    break;
                                case (int)TacticalVar.ERuleType.MAX_HP:
                                    logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count - 1].mActorController);
                                    if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                    {
                                        actorCtrler.SkillAttackNum += 1;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Self-targeted skills are cast on this actor with no range check.
            if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Self)
            {
                logicResult = actorCtrler.TryCastSkill(i, actorCtrler);
                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                {
                    actorCtrler.SkillAttackNum += 1;
                    return;
                }
            }
        }

        // Slot 0 runs only while isStartSkillCoolDown is set, and it skips CheckSkillCanCast, so
        // it has no trigger condition. Its successes add to AttackNum, except in the HP-select
        // branch, which adds to SkillAttackNum.
        for (int i = 0; i < 1; i++)
        {
            SkillData skill = actorCtrler.Skills[i];
            if (skill == null || !skill.IsCooldown || skill.isPlaying || !isStartSkillCoolDown) continue;

            if (skill.Info.target != (int)TacticalVar.ETargetType.TARGET_Self)
            {
                
                // Uses the same candidate collection and nearest, middle or farthest choice as the
                // higher slots, but without the taunt shortcut or the Target shortcut.
                if (skill.Info.range != 4)
                {
                    List<IActorController> actorController = Globals.Instance.ActorMgr.Actors;

                    List<DistanceActorController> targets = new List<DistanceActorController>();
                    float squaredDistanceToTarget;
                    bool ifGet = false;
                    
                    for (int target_i = 0; target_i < actorController.Count; target_i++)
                    {
                        if (actorController[target_i] == null || actorController[target_i].IsDead) continue;
                        if (ifGet) break;
                        if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Friend)
                        {
                            bool ifFriend = actorCtrler.IsFriendlyTo(actorController[target_i]);
                            if (!ifFriend) continue;
                        }
                        else
                        {
                            bool ifEnemy = actorCtrler.IsHostileTo(actorController[target_i]);
                            if (!ifEnemy) continue;
                        }
                        squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController[target_i]);

                        if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) continue;
                        targets.Add(new DistanceActorController(squaredDistanceToTarget, actorController[target_i]));
                    }
                    if (targets.Count > 0)
                    {
                        targets.Sort(SortByDistance);

                        switch (skill.Info.range)
                        {
                            case (int)TacticalVar.ERangeType.ART_RangeMin:
                                logicResult = actorCtrler.TryCastSkill(i, targets[0].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.AttackNum += 1;
                                    return;
                                }
                                break;
                            case (int)TacticalVar.ERangeType.ART_RangeMiddle:
                                logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count / 2].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.AttackNum += 1;
                                    return;
                                }
                                break;
                            case (int)TacticalVar.ERangeType.ART_RangeMax:
                                logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count - 1].mActorController);
                                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                {
                                    actorCtrler.AttackNum += 1;
                                    return;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    List<IActorController> actorController = Globals.Instance.ActorMgr.Actors;
                    List<DistanceActorController> targets = new List<DistanceActorController>();
                    for (int target_i = 0; target_i < actorController.Count; target_i++)
                    {
                        if (actorController[target_i] == null || actorController[target_i].IsDead) continue;
                        if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Friend)
                        {
                            bool ifFriend = actorCtrler.IsFriendlyTo(actorController[target_i]);
                            if (!ifFriend) continue;
                        }
                        else
                        {
                            bool ifEnemy = actorCtrler.IsHostileTo(actorController[target_i]);
                            if (!ifEnemy) continue;
                        }
                        // Under the range select rules, each in-reach actor is tried in list order
                        // and a success returns; under other rules only the reach check applies.
                        if (skill.Info.select == (int)TacticalVar.ERuleType.RT_RangeMin || skill.Info.select == (int)TacticalVar.ERuleType.RT_RangeMax)
                        {
                            float squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController[target_i]);
                            //距离太远直接跳过
                            if (squaredDistanceToTarget > actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX) continue;

                            logicResult = actorCtrler.TryCastSkill(i, actorController[target_i]);
                            if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                            {
                                actorCtrler.AttackNum += 1;
                                return;
                            }
                            // The entry's distance field holds CurHP here, but SortByHP reads
                            // CurHPPercent from the actor, so this stored value does not affect
                            // order.
                            targets.Add(new DistanceActorController(actorController[target_i].CurHP, actorController[target_i]));
                        }
                        else if (DistanceSquared2D(actorCtrler, actorController[target_i]) <= actorCtrler.Skills[i].AttackDistance + actorCtrler.AttackDistanceOffsetX)
                        {
                            targets.Add(new DistanceActorController(actorController[target_i].CurHP, actorController[target_i]));
                        }
                    }

                    // Only RT_MinHP and MAX_HP use the HP list; under the range select rules, a
                    // success has already returned above.
                    if (skill.Info.select == (int)TacticalVar.ERuleType.RT_MinHP || skill.Info.select == (int)TacticalVar.ERuleType.MAX_HP)
                    {
                        if (targets.Count > 0)
                        {
                            // Ascending HP percent: RT_MinHP takes the first entry and MAX_HP the
                            // last.
                            targets.Sort(SortByHP);
                            switch (skill.Info.select)
                            {
                                case (int)TacticalVar.ERuleType.RT_MinHP:
                                    logicResult = actorCtrler.TryCastSkill(i, targets[0].mActorController);
                                    if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                    {
                                        actorCtrler.SkillAttackNum += 1;
                                    }
                                    break;
                                case (int)TacticalVar.ERuleType.MAX_HP:
                                    logicResult = actorCtrler.TryCastSkill(i, targets[targets.Count - 1].mActorController);
                                    if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                                    {
                                        actorCtrler.SkillAttackNum += 1;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Slot 0 aimed at self goes at this actor with no range check, and a success returns.
            if (skill.Info.target == (int)TacticalVar.ETargetType.TARGET_Self)
            {
                logicResult = actorCtrler.TryCastSkill(i, actorCtrler);
                if (logicResult == ECastSkillResult.ECSR_Sucess || logicResult == ECastSkillResult.ECSR_Cache)
                {
                    actorCtrler.AttackNum += 1;
                    return;
                }
            }
        }

    }
    /// <summary>
    /// Returns true at once for skills whose if_triggering is not 1. Otherwise it gathers
    /// candidates by triggering_target (1 living friends, 2 living hostiles, 3 dead actors of
    /// either side, 4 this actor alone), sorts them by x distance and hands them to
    /// CheckCastSkillRange. An empty candidate list or an unknown triggering_target gives false.
    /// </summary>
    private bool CheckSkillCanCast(cylemex.SKILL_INFO skillinfo, ActorController actorController)
    {
        cylemex.SKILL_INFO skill_Info = skillinfo;
        bool ifLight = false;
        // Reset so that a count left by an earlier skill does not carry into this check.
        TempNum = 0;

        float squaredDistanceToTarget;

        List<DistanceActorController> targets = new List<DistanceActorController>();
        
#region 技能类型分支
        if (skill_Info.if_triggering == 1)
        {
            switch (skill_Info.triggering_target)
            {
                //友军血量
                case 1:
                    List<IActorController> actorController1 = Globals.Instance.ActorMgr.Actors;
                    for (int target_i = 0; target_i < actorController1.Count; target_i++)
                    {
                        if (actorController1[target_i] == null ) continue;
                        if (actorCtrler.IsFriendlyTo(actorController1[target_i]))
                        {
                            if (actorController1[target_i] != null && !actorController1[target_i].IsDead)
                            {
                                squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController1[target_i]);
                                targets.Add(new DistanceActorController(squaredDistanceToTarget, actorController1[target_i]));
                            }
                        }
                    }
                    // With no living friend, ifLight stays false.
                    if(targets.Count != 0)
                    {
                        targets.Sort(SortByDistance);
                        ifLight = CheckCastSkillRange(skill_Info, targets, actorCtrler, ref TempNum);
                    }
                    break;
                //敌军血量
                case 2:
                    List<IActorController> actorController2 = Globals.Instance.ActorMgr.Actors;
                    for (int target_i = 0; target_i < actorController2.Count; target_i++)
                    {
                        if (actorController2[target_i] == null) continue;
                        if (actorCtrler.IsHostileTo(actorController2[target_i]))
                        {
                            if (actorController2[target_i] != null && !actorController2[target_i].IsDead)
                            {
                                squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController2[target_i]);
                                targets.Add(new DistanceActorController(squaredDistanceToTarget, actorController2[target_i]));
                            }
                        }
                    }
                    if (targets.Count != 0)
                    {
                        targets.Sort(SortByDistance);
                        ifLight = CheckCastSkillRange(skill_Info, targets, actorCtrler, ref TempNum);
                    }
                    break;
                //死亡目标
                case 3:
                    // Dead actors are gathered whatever side they are on.
                    List<IActorController> actorController3 = Globals.Instance.ActorMgr.Actors;
                    for (int target_i = 0; target_i < actorController3.Count; target_i++)
                    {
                        if (actorController3[target_i] == null || !actorController3[target_i].IsDead) continue;
                        squaredDistanceToTarget = DistanceSquared2D(actorCtrler, actorController3[target_i]);
                        targets.Add(new DistanceActorController(squaredDistanceToTarget,actorController3[target_i]));
                    }
                    if (targets.Count != 0)
                    {
                        targets.Sort(SortByDistance);
                        ifLight = CheckCastSkillRange(skill_Info, targets, actorCtrler, ref TempNum);
                    }
                    break;
                //自己
                case 4:
                    // Distance 0, because the only candidate is this actor itself.
                    targets.Add(new DistanceActorController(0, actorCtrler));
                    ifLight = CheckCastSkillRange(skill_Info, targets, actorCtrler, ref TempNum);
                    break;
            }
        }
        else
        {
            //没有触发条件
            return true;
        }
#endregion

        return ifLight;
    }

    /// <summary>
    /// Narrows the sorted candidates to an area chosen by triggering_area. Areas 1, 2 and 3 take
    /// the nearest, middle or farthest candidate as a pivot and add every other candidate whose x
    /// distance to the pivot is within triggering_impact_area; area 4 takes them all. Example:
    /// candidates at x 1, 3 and 7 with area 2 and impact 2 give pivot x 3; x 1 is 2 away and joins,
    /// x 7 is 4 away and does not. An unknown area leaves the list empty.
    /// </summary>
    private bool CheckCastSkillRange(cylemex.SKILL_INFO skillInfo,List<DistanceActorController> targets, ActorController self, ref int tempNum)
    {
        bool ifLight = false;
        // No candidates means the condition is never met.
        if(targets.Count == 0) return ifLight;
        List<IActorController> actors = new List<IActorController>();
        switch (skillInfo.triggering_area)
        {
            //距离最近
            case 1:
                // The pivot is added first and then skipped in the loop, so it is not added twice.
                IActorController selectR = targets[0].mActorController;
                actors.Add(targets[0].mActorController);
                for (int actor = 0; actor < targets.Count; actor++)
                {
                    if (actor == 0) continue;
                    float squaredDistance = DistanceSquared2D(selectR , targets[actor].mActorController);
                    // triggering_impact_area is compared with the x difference measured from the
                    // pivot, not from this actor.
                    if(squaredDistance <= skillInfo.triggering_impact_area)
                    {
                        actors.Add(targets[actor].mActorController);
                    }
                }
                break;
            //距离中间
            case 2:
                selectR = targets[targets.Count / 2].mActorController;
                actors.Add(targets[targets.Count / 2].mActorController);
                for (int actor = 0; actor < targets.Count; actor++)
                {
                    if (actor == targets.Count / 2) continue;
                    float squaredDistance = DistanceSquared2D(selectR, targets[actor].mActorController);
                    if (squaredDistance <= skillInfo.triggering_impact_area)
                    {
                        actors.Add(targets[actor].mActorController);
                    }
                }
                break;
            //距离最远
            case 3:
                selectR = targets[targets.Count - 1].mActorController;
                actors.Add(targets[targets.Count - 1].mActorController);
                for (int actor = 0; actor < targets.Count; actor++)
                {
                    if (actor == targets.Count - 1) continue;
                    float squaredDistance = DistanceSquared2D(selectR, targets[actor].mActorController);
                    if (squaredDistance <= skillInfo.triggering_impact_area)
                    {
                        actors.Add(targets[actor].mActorController);
                    }
                }
                break;
            //全体
            case 4:
                for (int actor = 0; actor < targets.Count; actor++)
                {
                    actors.Add(targets[actor].mActorController);
                }
                break;
        }
        
        // tempNum is passed through so that a unit or kill count written by CheckCastSkillValue
        // reaches the caller.
        ifLight = CheckCastSkillValue(skillInfo, actors, actorCtrler, ref tempNum);
        return ifLight;
    }

    /// <summary>
    /// Tests one condition, chosen by triggering_nature, against the area's actors, comparing with
    /// triggering_value by triggering_relation (1 greater, 2 less, 3 equal). Returns true as soon
    /// as a comparison holds; otherwise it returns false, including for unknown nature or relation
    /// values.
    /// </summary>
    private bool CheckCastSkillValue(cylemex.SKILL_INFO skillInfo,List<IActorController> targets, ActorController self, ref int num)
    {
        switch (skillInfo.triggering_nature)
        {
            //血量(固定值和百分比)
            case 1:
                // HP is tested per actor, so one matching actor is enough. triggering_type 1
                // compares CurHP and 2 compares CurHPPercent; for example, relation 2 with type 2
                // passes if any actor's CurHPPercent is below triggering_value.
                for (int target = 0; target < targets.Count; target++)
                {
                    IActorController actor = targets[target];
                    switch (skillInfo.triggering_relation)
                    {
                        //大于
                        case 1:
                            switch (skillInfo.triggering_type)
                            {
                                case 1:
                                    if (actor.CurHP > skillInfo.triggering_value) return true;
                                    
                                    break;
                                case 2:
                                    if (actor.CurHPPercent > skillInfo.triggering_value) return true;
                                    break;
                            }
                            break;
                        //小于
                        case 2:
                            switch (skillInfo.triggering_type)
                            {
                                case 1:
                                    if (actor.CurHP < skillInfo.triggering_value) return true;
                                    break;
                                case 2:
                                    if (actor.CurHPPercent < skillInfo.triggering_value) return true;
                                    break;
                            }
                            break;
                        //等于
                        case 3:
                            switch (skillInfo.triggering_type)
                            {
                                case 1:
                                    if (actor.CurHP == skillInfo.triggering_value) return true;
                                    break;
                                case 2:
                                    if (actor.CurHPPercent == skillInfo.triggering_value) return true;
                                    break;
                            }
                            break;
                    }
                }
                break;
            //普攻次数
            case 2:
                // Counts are summed over the area before comparing, so the condition applies to
                // the group total, and triggering_type 1 and 2 compare the same total. Example:
                // two actors with AttackNum 3 and 4, relation 1 and value 6 give 7 > 6, so the
                // check passes.
                int totalAttackNum = 0;

                for (int target = 0; target < targets.Count; target++)
                {
                    totalAttackNum += targets[target].AttackNum;
                }
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalAttackNum > skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalAttackNum > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalAttackNum < skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalAttackNum < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalAttackNum == skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalAttackNum == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
            //大招次数
            case 3:
                // Same pattern, summing SkillAttackNum, which the cast paths in UpdateAttack
                // increment.
                int totalSkillAttackNum = 0;

                for (int target = 0; target < targets.Count; target++)
                {
                    totalSkillAttackNum += targets[target].SkillAttackNum;
                }
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalSkillAttackNum > skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalSkillAttackNum > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalSkillAttackNum < skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalSkillAttackNum < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalSkillAttackNum == skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalSkillAttackNum == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
            //必杀次数
            case 4:
                // Sums BaoJiAttackNum across the area.
                int totalBaojiAttackNum = 0;

                for (int target = 0; target < targets.Count; target++)
                {
                    totalBaojiAttackNum += targets[target].BaoJiAttackNum;
                }
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiAttackNum > skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiAttackNum > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiAttackNum < skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiAttackNum < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiAttackNum == skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiAttackNum == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
            //必杀触发使目标免疫
            case 5:
                // Also sums BaoJiAttackNum, so natures 4 and 5 test the same total.
                int totalBaojiBuffNum = 0;

                for (int target = 0; target < targets.Count; target++)
                {
                    totalBaojiBuffNum += targets[target].BaoJiAttackNum;
                }
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiBuffNum > skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiBuffNum > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiBuffNum < skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiBuffNum < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (totalBaojiBuffNum == skillInfo.triggering_value) return true;
                                break;
                            case 2:
                                if (totalBaojiBuffNum == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
            //单位数量
            case 6:
                // The area's actor count is written back through num; only triggering_type 1 is
                // compared, so any other type gives false.
                num = targets.Count;
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
            //敌方我方总击杀数
            case 7:
                // triggering_target 1 reads BlueKillNum, 2 reads RedKillNum and 3 their sum; any
                // other value leaves num as passed in, which is 0 when called from
                // CheckSkillCanCast. Only triggering_type 1 is compared.
                if(skillInfo.triggering_target == 1)
                {
                    num = Globals.Instance.ActorMgr.BlueKillNum;
                }
                else if (skillInfo.triggering_target == 2)
                {
                    num = Globals.Instance.ActorMgr.RedKillNum;
                }
                else if (skillInfo.triggering_target == 3)
                {
                    num = Globals.Instance.ActorMgr.BlueKillNum + Globals.Instance.ActorMgr.RedKillNum;
                }
                switch (skillInfo.triggering_relation)
                {
                    //大于
                    case 1:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num > skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //小于
                    case 2:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num < skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                    //等于
                    case 3:
                        switch (skillInfo.triggering_type)
                        {
                            case 1:
                                if (num == skillInfo.triggering_value) return true;
                                break;
                        }
                        break;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// 设置当前目标
    /// </summary>
    /// <param name="actor1"></param>
    public override void SetTarget(IActorController actor1)
    {
        // A null argument casts to null and clears the target; a non-null actor must be an
        // ActorController, or the cast throws.
        ActorController enemy = (ActorController)actor1;

        // Setting the same target again does nothing, so OnTargetChange fires only on a real
        // change.
        if (target == enemy) return;

        target = enemy;

        // Pets act on a new target only when EnableAI is true; clearing a pet's target may end its
        // current move state.
        if (actorCtrler.ActorType == IActorController.EActorType.EPet)
        {
            if (target != null)
            {
                // EnableAI != false 为触发行为
                if (EnableAI)
                {
                    OnTargetChange(target);
                }
            }
            else
            {
                // 当前为targetMove情况，则强制切换为下一个
                if (curSlot > 0 && curSlot <= 1 && moveStates[curSlot] == targetMove)
                {
                    // Reached only when curSlot is 1 and the move state in that slot is
                    // targetMove, with no target left to move toward.
                    Expired();
                }
            }
        }
        // 敌方寻路，并且进入战斗状态
        else
        {
            // For non-pet actors, clearing the target only stores null.
            if (target != null)
            {
                // The first target for a non-pet actor starts its monster skill cooldowns; later
                // targets do not.
                if (!enterCombat)
                {
                    enterCombat = true;
                    actorCtrler.InitMonsterSkillCD();
                }

                // EnableAI != false 为触发行为
                if (EnableAI)
                {
                    OnTargetChange(target);
                }
            }
        }
    }

    /// <summary>
    /// Picks the living, non-immune hostile actor whose local x is closest to a fixed line: x -8
    /// for pets and x 8 for monsters, not the searching actor's position. Ties keep the earlier
    /// actor in the list, because the comparison is strict. Example: a pet that sees enemies at
    /// local x -2 and 3 gets distances 6 and 11 and picks the one at -2. Returns null when actor is
    /// null or nothing qualifies.
    /// </summary>
    public IActorController FindMinDistEnemy(ActorController actor, float findDis)
    {
        if (actor == null)
        {
            return null;
        }
        List<IActorController> enemies = Globals.Instance.ActorMgr.Actors;

        IActorController enemy = null;
        IActorController minDistEnemy = null;
        float minDist = float.MaxValue;
        float curDist = 0f;

        // 查找距离最小的目标
        for (int i = 0; i < enemies.Count; i++)
        {
            enemy = enemies[i];
            // The implicit bool check on the reference skips missing entries before any member is
            // read.
            if (!enemy || enemy.IsDead) continue;
            if (enemy.IsImmunity) continue;
            if (!actor.IsHostileTo(enemy)) continue;

            switch (actor.ActorType)
            {
                case IActorController.EActorType.EPet:
                    curDist = DistanceSquared2D(enemy.transform.localPosition, -8);
                    break;
                case IActorController.EActorType.EMonster:
                    curDist = DistanceSquared2D(8, enemy.transform.localPosition);
                    break;
            }

            // With no boss (bossID 0) or in a boss-only scene, every candidate competes; otherwise
            // bosses are passed over.
            if (Globals.Instance.ActorMgr.CurScene != null && Globals.Instance.ActorMgr.CurScene.bossID == 0)
            {
                if (curDist < minDist)
                {
                    minDist = curDist;
                    minDistEnemy = enemy;
                }
            }
            else if (Globals.Instance.ActorMgr.CurScene != null && Globals.Instance.ActorMgr.CurScene.isOnlyBoss)
            {
                if (curDist < minDist)
                {
                    minDist = curDist;
                    minDistEnemy = enemy;
                }
            }
            else
            {
                if (curDist < minDist && (!enemy.IsBoss || Globals.Instance.ActorMgr.CurScene.bossID == 0))
                {
                    minDist = curDist;
                    minDistEnemy = enemy;
                }
            }
        }
        return minDistEnemy;
    }

    /// <summary>
    /// Returns up to num living friendly actors below full HP with the lowest CurHP/MaxHP
    /// fractions, unsorted. The first num found fill the list; each later one replaces the entry
    /// with the highest fraction if its own is lower. Example: num 2 with fractions 0.9, 0.5 and
    /// 0.3 in order gives 0.9 and 0.5 first, then 0.3 replaces 0.9. A num of 0 or less returns an
    /// empty list.
    /// </summary>
    public List<IActorController> FindHealTargetList(int num)
    {
        // percentList runs parallel to minPercent index for index, so entries are always removed
        // from and added to both together.
        List<float> percentList = new List<float>();
        float hpPercent = 0f;
        IActorController tempEnemy = null;

        List<IActorController> minPercent = new List<IActorController>();

        List<IActorController> enemies = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < enemies.Count; i++)
        {
            tempEnemy = enemies[i];
            if (!tempEnemy || tempEnemy.IsDead) continue;
            if (!actorCtrler.IsFriendlyTo(tempEnemy)) continue;
            // Actors at exactly full HP are skipped.
            if (tempEnemy.MaxHP == tempEnemy.CurHP) continue;

            if (minPercent.Count < num)
            {
                // The casts keep the division fractional even when HP values are integers.
                hpPercent = (float)tempEnemy.CurHP / (float)tempEnemy.MaxHP;
                percentList.Add(hpPercent);
                minPercent.Add(tempEnemy);
            }
            else
            {
                hpPercent = (float)tempEnemy.CurHP / (float)tempEnemy.MaxHP;
                int maxIndex = 0;
                // Linear scan for the current worst entry, meaning the highest fraction held.
                for (int j = 1; j < percentList.Count; j++)
                {
                    if (percentList[j] > percentList[maxIndex]) maxIndex = j;
                }
                if (percentList.Count > 0 && percentList[maxIndex] > hpPercent)
                {
                    percentList.RemoveAt(maxIndex);
                    minPercent.RemoveAt(maxIndex);
                    percentList.Add(hpPercent);
                    minPercent.Add(tempEnemy);
                }
            }
        }

        return minPercent;
    }

    /// <summary>
    /// Returns the living friendly actor below full HP with the lowest CurHP/MaxHP fraction, or
    /// null if there is none. Starting hpPercent at 1 means only fractions strictly below 1 can be
    /// chosen, and the strict comparison keeps the earlier actor on ties.
    /// </summary>
    public IActorController FindHealTarget()
    {
        float hpPercent = 1f;
        float minPercent = 0f;
        IActorController tempEnemy = null;
        IActorController minEnemy = null;
        List<IActorController> enemies = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < enemies.Count; i++)
        {
            tempEnemy = enemies[i];
            if (!tempEnemy || tempEnemy.IsDead) continue;
            if (!actorCtrler.IsFriendlyTo(tempEnemy)) continue;
            if (tempEnemy.MaxHP == tempEnemy.CurHP) continue;
            minPercent = (float)tempEnemy.CurHP / (float)tempEnemy.MaxHP;

            if (minPercent < hpPercent)
            {
                hpPercent = minPercent;
                minEnemy = tempEnemy;
            }
        }
        return minEnemy;
    }

    /// <summary>
    /// 目标变更时进行移动搜索
    /// </summary>
    public virtual void OnTargetChange(IActorController enemy)
    {
        // Movement toward the enemy is set up before the attack behaviour starts; subclasses can
        // override this whole reaction.
        Chase(enemy);
        StartAttack();  // 基础AI默认目标状态下设置为攻击行为
    }

    /// <summary>
    /// 获取到目标距离
    /// </summary>
    /// <returns></returns>
    public static float GetDistance2D(Vector3 targetPos, Transform self)
    {
        // The result is the x difference minus 0.4, floored at 0: positions 1.0 apart give 0.6,
        // and 0.3 apart give 0.
        float distance = AIController.DistanceSquared2D(targetPos, self.position);
        distance -= 0.4f;
        return distance > 0f ? distance : 0f;
    }
    public static float GetDistance2D(IActorController actor, Transform self)
    {
        // Unlike the Vector3 overload, there is no 0.4 reduction, and the x difference is already
        // never negative.
        float distance = AIController.DistanceSquared2D(actor.transform.position, self.position);
        return distance > 0f ? distance : 0f;
    }

    /// <summary>
    /// 获取2维距离
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static float Distance2D(Vector3 a, Vector3 b)
    {
        // Square root of the absolute x difference, so positions 4 apart on x give 2; y and z are
        // ignored.
        return Mathf.Sqrt(DistanceSquared2D(a, b));
    }

    /// <summary>
    /// 获取X轴上的距离
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static float DistanceSquared2D(Vector3 a, Vector3 b)
    {
        // Returns the plain absolute x difference, unsquared, whatever the name says; every
        // threshold passed in this class is compared against this x distance.
        return Mathf.Abs(a.x - b.x);
    }

    /// <summary>
    /// 使用Y轴判断距离
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static float DistanceSquared2DWithY(Vector3 a, Vector3 b)
    {
        // True squared distance in the x-y plane with z ignored: (0,0) to (3,4) gives 25.
        float dx = a.x - b.x;
        float dy = a.y - b.y;
        return dx * dx + dy * dy;
    }

    /// <summary>
    /// 与固定值比较距离
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static float DistanceSquared2D(Vector3 a, int b)
    {
        // Distance on x from a fixed x line given as an integer; FindMinDistEnemy uses these
        // overloads for the pet and monster lines.
        return Mathf.Abs(a.x - b);
    }

    public static float DistanceSquared2D(int a, Vector3 b)
    {
        return Mathf.Abs(a - b.x);
    }

    public static float DistanceSquared2D(IActorController a, IActorController b)
    {
        // Reads localPosition, while GetPlayerAOEPos and GetDistance2D pass world positions; the
        // results agree only when both actors sit under parents with the same placement.
        return Mathf.Abs(a.transform.localPosition.x - b.transform.localPosition.x);
    }

    /// <summary>
    /// Comparison for List.Sort giving ascending distance; List.Sort is not stable, so entries with
    /// equal distances may come out in either order.
    /// </summary>
    public static int SortByDistance(DistanceActorController x, DistanceActorController y)
    {
        if (x.distance > y.distance)
        {
            return 1;
        }
        else if (x.distance < y.distance)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Ascending CurHPPercent read from the actors themselves; the entry's stored distance is
    /// ignored.
    /// </summary>
    public static int SortByHP(DistanceActorController x, DistanceActorController y)
    {
        if (x.mActorController.CurHPPercent > y.mActorController.CurHPPercent)
        {
            return 1;
        }
        else if (x.mActorController.CurHPPercent < y.mActorController.CurHPPercent)
        {
            return -1;
        }
        return 0;
    }
}

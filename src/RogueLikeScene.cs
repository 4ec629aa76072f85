
/*
 * Replays a server-recorded rogue-like fight. LoadRespawnInfo spawns both teams, ChangeStateToGame
 * moves the scene to status 2, and Update then walks mFightInfo in time order, applying each
 * event's energy, skills, buffs, HUD numbers and HP to actors looked up by hero uid in Actors.
 * Actors, AtkActors and DefActors are filled at spawn time and again when an event brings in
 * monsters, and every actor is also added to ActorMgr.Actors. The replay clock only runs while
 * enablePVPUpdate is true, so a big skill halts the log until that flag is set again. After the
 * last event, or when the 120-second timer runs out, the scene moves to status 3, 4 or 5, and each
 * of these waits its own delay before opening the settlement panel.
 */
using System.Collections;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class RogueLikeScene : BaseScene
{
    #region Public Variable
    /// <summary>
    /// Red-faction actors: the defending team from LoadRespawnInfo plus monsters spawned with a
    /// u_side other than 1. Read at fight end when the local player is not the attacker.
    /// </summary>
    public List<RemoteActorController> DefActors = new List<RemoteActorController>();
    /// <summary>
    /// Blue-faction actors: the attacking team from LoadRespawnInfo plus monsters spawned with
    /// u_side 1. Read at fight end when UIRogueLikeMgr reports the local player as attacker.
    /// </summary>
    public List<RemoteActorController> AtkActors = new List<RemoteActorController>();
    /// <summary>
    /// Maps a hero uid from the fight log to its actor, and every event actor, target and spawned
    /// monster is resolved through it. Dictionary.Add throws on a uid already present, so uids must
    /// be unique across both teams and all spawned monsters.
    /// </summary>
    public Dictionary<ulong, RemoteActorController> Actors = new Dictionary<ulong, RemoteActorController>();
    /// <summary>
    /// Targets of the current big skill, cleared and rebuilt for each such event and handed to
    /// PauseOtherActor. It can hold null entries for uids that are not in Actors.
    /// </summary>
    public List<IActorController> targets = new List<IActorController>();
    /// <summary>
    /// Fight events taken from UIRogueLikeMgr in Init. u_time is in milliseconds of replay time and
    /// is compared against pvpTimer * 1000.
    /// </summary>
    List<CMD_PVPServer.msgFightInfo> mFightInfo;
    /// <summary>
    /// Replay clock in seconds. It advances only on frames past the one-second lead-in while
    /// enablePVPUpdate is true, so big skills stop it.
    /// </summary>
    float pvpTimer = 0;
    /// <summary>
    /// Time spent in status 2. While it is at or below 1 second no event is replayed and pvpTimer
    /// does not move, giving a lead-in before the log starts.
    /// </summary>
    float pvpUpdateTimer = 0;
    /// <summary>
    /// Gate for the replay. It is cleared when a type 1 or 7 skill event is read, and set by
    /// ChangeStateToGame or when a big skill has no cast action.
    /// </summary>
    public bool enablePVPUpdate = false;
    /// <summary>
    /// Index of the next unread event. It reaches mFightInfo.Count once the log is used up, which
    /// starts the end-of-fight check.
    /// </summary>
    int tempSlot = 0;//记录上次执行到第几个
    #endregion
    /// <summary>
    /// Delay in seconds between applying the last event and deciding the result, counted down only
    /// while tempSlot equals mFightInfo.Count. It is set here but not reset by Init.
    /// </summary>
    float mEndFightTimer = 1.5f;
    public RogueLikeScene(ActorManager actorManager) : base(actorManager)
    {
    }
    /// <summary>
    /// Resets the scene for a new fight. Status 1 is not handled by Update, so nothing runs until
    /// ChangeStateToGame sets status 2. The combat timer and the three replay cursors are reset so
    /// the log starts again from its first event.
    /// </summary>
    public override void Init()
    {
        Globals.Instance.ActorMgr.SetCombatBG("PVPCombat");
        status = 1;
        maxCombatTimer = 120;
        combatTimer = maxCombatTimer;
        stopTimer = false;
        mFightInfo = Singleton<UIRogueLikeMgr>.Instance.mFightInfo;
        pvpTimer = 0;
        tempSlot = 0;
        pvpUpdateTimer = 0;
    }
    /// <summary>
    /// Runs the scene as a state machine on status. Status 2 replays the log and picks the outcome,
    /// while 3 (win), 4 (loss) and 5 (timeout) each wait their timer and then show the settlement
    /// panel. Any other status does nothing.
    /// </summary>
    public override void Update(float elapse)
    {
        switch (status)
        {
            case 2:
                // stopTimer becomes true when a loss is chosen. This keeps case 2 idle even after
                // case 4 puts status back to 2.
                if (!stopTimer && combatTimer > 0)
                {
                    combatTimer -= elapse;
                    // On timeout the scene goes to status 5 with a 3-second wait. No return
                    // follows, so the replay code below still runs for the rest of this frame.
                    if (combatTimer <= 0)
                    {
                        actorMgr.LockAllActorAI();
                        status = 5;
                        timer = 3;
                    }
                    pvpUpdateTimer += elapse;
                    // Example with 0.02-second frames: the first 50 frames return here, and
                    // pvpTimer starts at frame 51. With no pauses, an event with u_time 500 fires
                    // when pvpTimer reaches 0.5, about 1.52 seconds after status 2 began.
                    if (pvpUpdateTimer <= 1)
                    {
                        return;
                    }
                    if (!enablePVPUpdate)
                    {
                        return;
                    }
                    pvpTimer += elapse;
                    // Applies, in order, every event from tempSlot whose time has come, and breaks
                    // at the first one still in the future. Because of that break, events are
                    // expected in rising u_time order; an earlier-timed event placed after a later
                    // one waits for it.
                    for (int i = tempSlot; i < mFightInfo.Count; i++)
                    {
                        if (mFightInfo[i].u_time <= (pvpTimer * 1000))
                        {
                            // The cursor moves past the event before the event is applied. So an
                            // event with an unknown actor, or one that hits the continue below, is
                            // consumed and never retried.
                            tempSlot = i + 1;

                            RemoteActorController mActor;
                            // An unknown uid leaves mActor null, and then nothing from this event
                            // is applied, including its monsters.
                            Actors.TryGetValue(mFightInfo[i].u_herouid, out mActor);
                            if (mActor != null)
                            {
                                // Energy is copied from the log, not worked out locally.
                                mActor.CurEnergy = mFightInfo[i].i_energy;

                                if (mFightInfo[i].u_skillid != 0)
                                {
                                    SKILL_INFO tempSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_skillid);

                                    // Types 1 and 7 are handled as big skills: they stop the
                                    // replay and, if the skill has a cast action, hand the fight
                                    // over to PauseOtherActor.
                                    if (tempSkillInfo.skl_type == 1 || tempSkillInfo.skl_type == 7)
                                    {
                                        // The replay gate closes here, but the loop keeps going,
                                        // so other events already due in this frame are still
                                        // applied.
                                        enablePVPUpdate = false;
                                        if (Globals.Instance.ActorMgr.PlayingBigSkillID != 0)
                                        {
                                            // Waiting on a big skill still in play: the loop
                                            // returns at once, so the i-- has no effect; tempSlot
                                            // is set back to this event so it is re-read when the
                                            // replay resumes. Taking elapse back off pvpTimer keeps
                                            // the replay clock still while the other big skill
                                            // finishes.
                                            tempSlot = i;
                                            i--;
                                            pvpTimer -= elapse;
                                            return;
                                        }
                                        targets.Clear();
                                        // Every target uid is added, including unknown ones, which
                                        // go in as null.
                                        for (int j = 0; j < mFightInfo[i].u_skilltarget.Count; j++)
                                        {
                                            RemoteActorController tempTarget;
                                            Actors.TryGetValue(mFightInfo[i].u_skilltarget[j], out tempTarget);
                                            targets.Add(tempTarget);
                                        }
                                        // With no cast action there is nothing to wait for, so the
                                        // replay opens again at once. Otherwise the skill and
                                        // caster are stored on ActorMgr; the PlayingBigSkillID
                                        // check above reads this for the next big skill. The
                                        // replay then stays stopped until enablePVPUpdate is set
                                        // true again.
                                        if (tempSkillInfo.cast_act == "0" || string.IsNullOrEmpty(tempSkillInfo.cast_act))
                                        {
                                            enablePVPUpdate = true;
                                        }
                                        else
                                        {
                                            Globals.Instance.ActorMgr.PlayingBigSkillID = tempSkillInfo.ID;
                                            Globals.Instance.ActorMgr.PlayingBigSkillHeroID = (uint)mActor.RemotePetData.heroData.u_herouid;
                                            Globals.Instance.ActorMgr.PauseOtherActor(mActor, targets, true);
                                        }
                                    }
                                    else if (tempSkillInfo.skl_type == 3 && mActor.Race == (uint)ERace.ERACE_mountain)
                                    {
                                        // This race cast needs a target. With an empty target
                                        // list, the continue skips the rest of this event (hit
                                        // actions, buffs, HUD, HP), and the event is not retried.
                                        if (mFightInfo[i].u_skilltarget.Count == 0)
                                        {
                                            Debug.LogError("u_skilltarget count is 0");
                                            continue;
                                        }
                                        RemoteActorController tempTarget;
                                        Actors.TryGetValue(mFightInfo[i].u_skilltarget[0], out tempTarget);
                                        if (tempTarget != null)
                                        {
                                            // Plays the actor's raceSkillData rather than the
                                            // logged skill, aimed at the first target's position.
                                            Singleton<ActionManager>.Instance.PlayCastAction(mActor, mActor.raceSkillData, tempTarget, tempTarget.transform.position);
                                        }
                                        else
                                        {
                                            // The first target uid was not found in Actors. The
                                            // event's time and index are logged, and the event
                                            // goes on to its other steps.
                                            Debug.LogError("mFightInfo[i] = " + mFightInfo[i].u_time + " i = " + i);
                                        }
                                    }
                                    else if (tempSkillInfo.skl_type == 5 && mActor.Race == (uint)ERace.ERACE_desertness)
                                    {
                                        // A type 5 skill on a desertness-race actor makes its
                                        // GameObject active again.
                                        mActor.gameObject.SetActive(true);
                                    }

                                    // Every skill event, big skills included, plays a level 1 cast
                                    // action of the logged skill from the actor onto each target
                                    // at Vector3.zero. tempTarget is null for uids missing from
                                    // Actors.
                                    for (int j = 0; j < mFightInfo[i].u_skilltarget.Count; j++)
                                    {
                                        RemoteActorController tempTarget;
                                        Actors.TryGetValue(mFightInfo[i].u_skilltarget[j], out tempTarget);
                                        //被攻击者播受击特效
                                        SkillData skillData1 = new SkillData(mFightInfo[i].u_skillid, 1);
                                        Singleton<ActionManager>.Instance.PlayCastAction(mActor, skillData1, tempTarget, Vector3.zero);
                                    }
                                }
                                if (mFightInfo[i].u_sufferskillid != 0)
                                {
                                    // The suffered skill is applied as a buff with mActor as both
                                    // source and holder. Its effect buff is added only when
                                    // u_suffereffectid is also nonzero.
                                    SkillData skillData = new SkillData(mFightInfo[i].u_sufferskillid, 1);
                                    mActor.HandleBuff(skillData, mActor, null);
                                    if (mFightInfo[i].u_suffereffectid != 0)
                                    {
                                        mActor.HandleEffectBuff(skillData, mActor, null);
                                    }
                                }

                                // A miss shows "miss" with style 3 when there is no suffered skill
                                // or the suffered skill is type 1, and with style 4 for any other
                                // suffered skill type.
                                if (mFightInfo[i].u_ismiss == 1)
                                {
                                    //miss
                                    if (mFightInfo[i].u_sufferskillid != 0)
                                    {
                                        SKILL_INFO tempsufferSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
                                        if (tempsufferSkillInfo.skl_type == 1)
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "miss", 3);
                                        }
                                        else
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "miss", 4);
                                        }
                                    }
                                    else
                                    {
                                        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "miss", 3);
                                    }
                                }
                                // Immunity is read from the actor's current state, not from the
                                // event, and shows "Tmy" using the same style 3 or 4 rule as the
                                // miss text.
                                if (mActor.IsImmunity)
                                {
                                    //免疫
                                    if (mFightInfo[i].u_sufferskillid != 0)
                                    {
                                        SKILL_INFO tempsufferSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
                                        if (tempsufferSkillInfo.skl_type == 1)
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "Tmy", 3);
                                        }
                                        else
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "Tmy", 4);
                                        }
                                    }
                                    else
                                    {
                                        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Text, 0, "Tmy", 3);
                                    }
                                }

                                // Picks the damage number style. An absorbing actor shows an
                                // absorb number, plus a shield-hit effect when the hit is
                                // critical. Otherwise, a type 1 suffered skill with hurt_times 1
                                // shows ZhongJie, any other hurt_times shows LianXu, and other
                                // types show plain damage. Each of these has a critical variant
                                // when u_iscrit is 1.
                                if (mFightInfo[i].i_damage != 0)
                                {
                                    //伤害值
                                    if (mFightInfo[i].u_iscrit == 1)
                                    {
                                        if (mActor.IsAbsorb)
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Absorb, mFightInfo[i].i_damage);
                                            //hud层表现
                                            mActor.CastHuDunBeAttack();
                                        }
                                        else
                                        {
                                            SKILL_INFO tempsufferSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
                                            if (tempsufferSkillInfo.skl_type == 1)
                                            {
                                                if (tempsufferSkillInfo.hurt_times == 1)
                                                {
                                                    Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_CriticalZhongJie, mFightInfo[i].i_damage);
                                                }
                                                else
                                                {
                                                    Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_CriticalLianXu, mFightInfo[i].i_damage);
                                                }
                                            }
                                            else
                                            {
                                                Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_CriticalDamage, mFightInfo[i].i_damage);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (mActor.IsAbsorb)
                                        {
                                            Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Absorb, mFightInfo[i].i_damage);
                                        }
                                        else
                                        {
                                            SKILL_INFO tempsufferSkillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(mFightInfo[i].u_sufferskillid);
                                            if (tempsufferSkillInfo.skl_type == 1)
                                            {
                                                if (tempsufferSkillInfo.hurt_times == 1)
                                                {
                                                    Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_ZhongJie, mFightInfo[i].i_damage);
                                                }
                                                else
                                                {
                                                    Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_LianXu, mFightInfo[i].i_damage);
                                                }
                                            }
                                            else
                                            {
                                                Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Damage, mFightInfo[i].i_damage);
                                            }

                                        }
                                    }
                                }

                                // Healing only shows a number (critical or normal). The actor's HP
                                // changes come from i_lefthp below.
                                if (mFightInfo[i].i_cure != 0)
                                {
                                    if (mFightInfo[i].u_iscrit == 1)
                                    {
                                        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_CriticalHeal, mFightInfo[i].i_cure);
                                    }
                                    else
                                    {
                                        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(mActor, EShowType.EST_Heal, mFightInfo[i].i_cure);
                                    }
                                }

                                // HP is updated only when the event carries a nonzero limit, and
                                // then current and max HP are both taken from the log. Example:
                                // i_lefthp 0 with i_hplimit 5000 sets CurHP to 0 and calls
                                // CheckDead.
                                if (mFightInfo[i].i_hplimit != 0)
                                {
                                    mActor.CurHP = mFightInfo[i].i_lefthp;
                                    mActor.MaxHP = mFightInfo[i].i_hplimit;
                                    // The boss bar is refreshed through the scene's UpdateBossHP
                                    // delegate when one is set. For a boss that is still alive,
                                    // this happens twice in the same event.
                                    if (mActor.IsBoss)
                                    {
                                        if (Globals.Instance.ActorMgr.CurScene.UpdateBossHP != null)
                                        {
                                            Globals.Instance.ActorMgr.CurScene.UpdateBossHP(mActor);
                                        }
                                    }
                                    if (mActor.CurHP <= 0)
                                    {
                                        mActor.CheckDead();
                                    }
                                    else
                                    {
                                        //更新血条
                                        if (mActor.mCombatSkillItem != null)
                                        {
                                            mActor.mCombatSkillItem.CutHP();
                                        }
                                        if (mActor.IsBoss)
                                        {
                                            if (Globals.Instance.ActorMgr.CurScene.UpdateBossHP != null)
                                            {
                                                Globals.Instance.ActorMgr.CurScene.UpdateBossHP(mActor);
                                            }
                                        }
                                    }
                                }

                                // Effect-buff and buff removals by id run last, after this event's
                                // buffs were added.
                                if (mFightInfo[i].u_diseffect != 0)
                                {
                                    mActor.RemoveEffectBuff(mFightInfo[i].u_diseffect);
                                }

                                if (mFightInfo[i].u_disskill != 0)
                                {
                                    mActor.RemoveBuff(mFightInfo[i].u_disskill);
                                }
                            }

                            // Monsters brought in by the event take x from d_pos and y and z from
                            // the acting actor's localPosition. u_side 1 spawns blue with no
                            // rotation; any other side spawns red, turned -180 like the defenders.
                            // Each monster goes into its side list, Actors and ActorMgr.Actors, so
                            // later events can find it.
                            if (mActor != null && mFightInfo[i].m_monster.Count != 0)
                            {
                                int listSize = mFightInfo[i].m_monster.Count;
                                for (int id = 0; id < listSize; id++)
                                {
                                    if (mFightInfo[i].m_monster[id].u_side == 1)
                                    {
                                        RemotePetDataEx tempRemotePetDataEx = new RemotePetDataEx(mFightInfo[i].m_monster[id], true);
                                        RemoteActorController mMonsterActor = Globals.Instance.ActorMgr.CreateRemoteActor(false, -1, new Vector3((float)mFightInfo[i].m_monster[id].d_pos, mActor.transform.localPosition.y, mActor.transform.localPosition.z), Quaternion.identity, IActorController.EFactionType.EBlue, tempRemotePetDataEx);
                                        AtkActors.Add(mMonsterActor);
                                        Actors.Add(mFightInfo[i].m_monster[id].u_herouid, mMonsterActor);
                                        Globals.Instance.ActorMgr.Actors.Add(mMonsterActor);
                                    }
                                    else
                                    {
                                        RemotePetDataEx tempRemotePetDataEx = new RemotePetDataEx(mFightInfo[i].m_monster[id], true);
                                        RemoteActorController mMonsterActor = Globals.Instance.ActorMgr.CreateRemoteActor(false, -1, new Vector3((float)mFightInfo[i].m_monster[id].d_pos, mActor.transform.localPosition.y, mActor.transform.localPosition.z),
                                            Quaternion.Euler(new Vector3(0, -180, 0)), IActorController.EFactionType.ERed, tempRemotePetDataEx);
                                        DefActors.Add(mMonsterActor);
                                        Actors.Add(mFightInfo[i].m_monster[id].u_herouid, mMonsterActor);
                                        Globals.Instance.ActorMgr.Actors.Add(mMonsterActor);
                                    }
                                }

                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Runs every frame once the log is used up. The 1.5-second wait lets the last
                    // effects play before the result is chosen.
                    if (tempSlot == mFightInfo.Count)
                    {
                        mEndFightTimer -= elapse;
                        if (mEndFightTimer <= 0)
                        {
                            tempSlot = mFightInfo.Count;
                            bool isAttackerAllDead = false;
                            bool isDefenderAllDead = false;
                            // Hides the head tips and strips all buffs and effect buffs from every
                            // registered actor before the result is shown.
                            for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
                            {
                                IActorController actor = Globals.Instance.ActorMgr.Actors[i];
                                if (actor != null)
                                {
                                    actor.PlayerheadTip.headTip.SetActive(false);
                                    actor.RemoveAllBuff();
                                    actor.RemoveAllEffectBuff();
                                }
                            }
                            // isAttackerAllDead becomes true as soon as any attacker is alive. If
                            // none is alive, or the list is empty, stopTimer is set and status 4
                            // (loss) waits 1 second. Otherwise status 3 (win) waits 2 seconds.
                            if (Singleton<UIRogueLikeMgr>.Instance.isAttacker)
                            {
                                for (int i = 0; i < AtkActors.Count; i++)
                                {
                                    if (!AtkActors[i].IsDead)
                                    {
                                        isAttackerAllDead = true;
                                    }
                                }
                                if (!isAttackerAllDead)
                                {
                                    stopTimer = true;
                                    status = 4;
                                    timer = 1;
                                }
                                else
                                {
                                    status = 3;
                                    timer = 2;
                                }
                            }
                            else
                            {
                                // Same rule for the defending side, using DefActors and
                                // isDefenderAllDead.
                                for (int i = 0; i < DefActors.Count; i++)
                                {
                                    if (!DefActors[i].IsDead)
                                    {
                                        isDefenderAllDead = true;
                                    }
                                }
                                if (!isDefenderAllDead)
                                {
                                    stopTimer = true;
                                    status = 4;
                                    timer = 1;
                                }
                                else
                                {
                                    status = 3;
                                    timer = 2;
                                }
                            }
                        }
                    }
                }
                break;
            //胜利条件满足
            case 3:
                // After 2 seconds: clears the pool, locks AI and opens the settlement panel with
                // true as the last argument. Status stays 3 with timer at or below 0, so later
                // frames do nothing.
                if (timer > 0)
                {
                    timer -= elapse;
                    if (timer <= 0)
                    {
                        actorMgr.EndCombatClearPool();
                        actorMgr.LockAllActorAI();
                        GameUIManager.mInstance.ChangeSession<GUIRougeLikeJieSuanPanel>(null, false, true);
                    }
                }
                break;
            // After 1 second, opens the settlement panel with false and puts status back to 2.
            // There, stopTimer being true keeps case 2 idle.
            case 4:
                //失败
                if (timer > 0)
                {
                    timer -= elapse;
                    if (timer <= 0)
                    {
                        actorMgr.EndCombatClearPool();
                        actorMgr.LockAllActorAI();
                        GameUIManager.mInstance.ChangeSession<GUIRougeLikeJieSuanPanel>(null, false, false);
                        status = 2;
                    }
                }
                break;
            // Reached from the combat timeout in case 2 after a 3-second wait. Head tips are
            // hidden here but buffs are not removed, and the settlement panel opens with false.
            case 5:
                //结算5回合失败
                if (timer > 0)
                {
                    timer -= elapse;
                    if (timer <= 0)
                    {
                        actorMgr.EndCombatClearPool();
                        actorMgr.LockAllActorAI();
                        for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
                        {
                            IActorController actor = Globals.Instance.ActorMgr.Actors[i];
                            if (actor != null)
                            {
                                actor.PlayerheadTip.headTip.SetActive(false);
                            }
                        }
                        GameUIManager.mInstance.ChangeSession<GUIRougeLikeJieSuanPanel>(null, false, false);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Coroutine that spawns one actor every 0.1 seconds. Attackers come in slot order at
    /// HeroBornPosition[i], blue and unrotated, with HP from OldheroHpList[i]; both lists need at
    /// least as many entries as the team. A null attacker team stops before the actor maps are
    /// cleared.
    /// </summary>
    public override IEnumerator LoadRespawnInfo()
    {
        List<CMD_PVPServer.msgFightHero> AtkTeam = Singleton<UIRogueLikeMgr>.Instance.mAtkHeroTeam;
        if (AtkTeam == null)
        {
            yield break;
        }
        int atkCount = AtkTeam.Count;
        // The maps and side lists are emptied before spawning, so leftovers from an earlier load
        // are dropped. A uid still present would make Actors.Add throw.
        Actors.Clear();
        DefActors.Clear();
        AtkActors.Clear();
        Quaternion TempQ = Quaternion.Euler(new Vector3(0, -180, 0));
        for (int i = 0; i < atkCount; i++)
        {
            RemotePetDataEx tempEx = new RemotePetDataEx(AtkTeam[i], false);
            RemoteActorController temp = Globals.Instance.ActorMgr.CreateRemoteActor(false, i, Globals.Instance.ActorMgr.HeroBornPosition[i], Quaternion.identity, IActorController.EFactionType.EBlue, tempEx);
            temp.SetRemoteActorCurHp((int)Singleton<UIRogueLikeMgr>.Instance.OldheroHpList[i]);
            AtkActors.Add(temp);
            Actors.Add(AtkTeam[i].u_herouid, temp);

            Globals.Instance.ActorMgr.Actors.Add(temp);
            yield return new WaitForSeconds(0.1f);
        }
        // Load progress reports 2 once the attackers exist; OnLoadRespawnOK reports 3.
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(2);
        List<CMD_PVPServer.msgFightHero> DefTeam = Singleton<UIRogueLikeMgr>.Instance.mDefHeroTeam;
        // A null defender team ends the coroutine without OnLoadRespawnOK, so effects, race skills
        // and progress 3 do not happen.
        if (DefTeam == null)
        {
            yield break;
        }

        int defCount = DefTeam.Count;

        for (int i = 0; i < defCount; i++)
        {
            RemotePetDataEx tempEx = new RemotePetDataEx(DefTeam[i], true);
            // isOnlyBoss ends up true only if the last boss found sits at index 0. With several
            // bosses, the last one sets bossID and bossActor.
            if (tempEx.monsterInfo.if_boos != 0)
            {
                if (i == 0)
                {
                    isOnlyBoss = true;
                }
                else
                {
                    isOnlyBoss = false;
                }
                bossID = tempEx.monsterInfo.monsterid;
            }
            // Defenders are created with true as the first argument at MonsterBornPosition[i],
            // rotated -180 to face the attackers.
            RemoteActorController temp = Globals.Instance.ActorMgr.CreateRemoteActor(true, i, Globals.Instance.ActorMgr.MonsterBornPosition[i], TempQ, IActorController.EFactionType.ERed, tempEx);
            if (tempEx.monsterInfo.if_boos != 0)
            {
                bossActor = temp;
                temp.IsBoss = true;
            }
            DefActors.Add(temp);
            Actors.Add(DefTeam[i].u_herouid, temp);

            Globals.Instance.ActorMgr.Actors.Add(temp);
            yield return new WaitForSeconds(0.1f);
        }

        yield return OnLoadRespawnOK();
    }
    /// <summary>
    /// Waits for SetEffect, then adds race skills to the spawned actors, reports progress 3 and
    /// clears the user move state.
    /// </summary>
    public IEnumerator OnLoadRespawnOK()
    {
        yield return actorMgr.SetEffect();
        actorMgr.AddRaceSkill();
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
        Singleton<UIRogueLikeMgr>.Instance.ClearUserMoveState();
    }

    /// <summary>
    /// Starts the replay by opening the gate and entering status 2. The one-second lead-in from
    /// pvpUpdateTimer still applies first.
    /// </summary>
    public override void ChangeStateToGame()
    {
        enablePVPUpdate = true;
        status = 2;
    }
    /// <summary>
    /// Overridden with an empty body, so calling it on this scene does nothing.
    /// </summary>
    internal override void CheckStartCombat()
    {

    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// A unit whose fight the client computes: a hero (PetData) or a monster (monsterInfo) with its
/// attributes, skills, energy and cooldowns. AIController picks its targets and asks for casts;
/// a cast plays the skill's action through ActionManager, whose hits call back OnSkillCast (who is
/// reached), DoEffectOnTarget (buffs and effects) and PlayDamageEffect (damage or healing).
/// </summary>
public class ActorController : IActorController
{
    /// <summary>
    /// How a buff's amount counts. A value is (((base + BaseValue) * (100 + BasePct)% + AddValue)
    /// * (100 + AddPct)% + AllValue) * (100 + AllPct)%.
    /// </summary>
    public enum EIxnotiaMod
    {
        EAM_BaseValue,
        EAM_BasePct,
        EAM_AddValue,
        EAM_AddPct,
        EAM_AllValue,
        EAM_AllPct,
    }

    /// <summary>
    /// The attributes buffs change. Hit, dodge, crit, crit resistance and lifesteal are percents;
    /// crit value is the percent a crit adds above 150%; real damage is added to every hit.
    /// </summary>
    public enum EIxnotiaID
    {
        EAID_PhysicAttack,  //物攻
        EAID_MagicAttack,   //魔攻
        EAID_PhysicDefense, //物防
        EAID_MagicDefense,  //魔防
        EAID_Hit,           //命中
        EAID_ShanBi,        //闪避
        EAID_BaoJi,         //暴击
        EAID_BaoJiValue,    //暴击伤害
        EAID_CritResis,     //暴击抵抗
        EAID_RealDamage,    //真实伤害
        EAID_XiXue,         //吸血
    }

    private const int ATTR_COUNT = 11;
    private const int MOD_COUNT = 6;

    public PetDataEx PetData;
    public MONSTER_INFO monsterInfo;
    /// <summary>
    /// Slot 0 is the plain attack, 1 to 3 the skills the AI casts by their trigger rules.
    /// </summary>
    public SkillData[] Skills = new SkillData[PetDataEx.EGC_MaxPetSkillSize];
    /// <summary>
    /// The big skill: the player's button casts a hero's, a monster casts its own at full energy.
    /// </summary>
    public SkillData playerSkillData;
    /// <summary>
    /// Added to every skill's reach.
    /// </summary>
    public float AttackDistanceOffsetX;
    /// <summary>
    /// A taunted unit keeps its skills on its current target.
    /// </summary>
    public bool IsChaofeng;
    /// <summary>
    /// Raised once when the unit dies.
    /// </summary>
    public Action DieAction;
    /// <summary>
    /// The model draws in its GameObject's layer (above the base layer) rather than the base layer.
    /// </summary>
    public bool isUseInstanceLayerType = true;

    internal SkillData raceSkillData;

    private readonly float[] baseAttr = new float[ATTR_COUNT];
    private readonly float[,] mods = new float[ATTR_COUNT, MOD_COUNT];
    private int energyGain;
    private int career;

    private SkillData currentSkill;
    private float playTimer;
    private bool skillLocked;
    private SkillData pendingSkill;
    private IActorController pendingTarget;

    private float alpha = 1f;
    private Renderer modelRenderer;

    #region 初始化
    /// <summary>
    /// A hero of the player's team (or a display model when the data has no server hero): level,
    /// growth and the server's extra attributes, its skills at their levels.
    /// </summary>
    internal void InitPet(PetDataEx data, EFactionType faction)
    {
        PetData = data;
        FactionType = faction;
        ActorType = EActorType.EPet;
        HERO_INFO info = data.Info;
        PublicMessage.msgHeroInfo hero = data.heroData;
        float lv = hero != null && hero.u_level > 0 ? hero.u_level - 1 : 0;

        SetBase(EIxnotiaID.EAID_PhysicAttack, info.attack + info.attack_add * lv + (hero != null ? (float)hero.d_extraattack : 0f));
        SetBase(EIxnotiaID.EAID_MagicAttack, info.mattck + info.mattck_add * lv + (hero != null ? (float)hero.d_extramattack : 0f));
        SetBase(EIxnotiaID.EAID_PhysicDefense, info.def + info.def_add * lv + (hero != null ? (float)hero.d_extradef : 0f));
        SetBase(EIxnotiaID.EAID_MagicDefense, info.mdef + info.mdef_add * lv + (hero != null ? (float)hero.d_extramdef : 0f));
        SetBase(EIxnotiaID.EAID_Hit, info.hit + info.hit_add * lv + (hero != null ? (float)hero.d_extrahit : 0f));
        SetBase(EIxnotiaID.EAID_ShanBi, info.shanbi + info.shanbi_add * lv + (hero != null ? (float)hero.d_extrashanbi : 0f));
        SetBase(EIxnotiaID.EAID_BaoJi, info.baoji + info.baoji_add * lv + (hero != null ? (float)hero.d_extrabaoji : 0f));
        SetBase(EIxnotiaID.EAID_BaoJiValue, info.baojidm + info.baojidm_add * lv + (hero != null ? (float)hero.d_extrabaojidm : 0f));
        SetBase(EIxnotiaID.EAID_CritResis, info.baojidef + info.baojidef_add * lv + (hero != null ? (float)hero.d_extrabaojidef : 0f));
        SetBase(EIxnotiaID.EAID_RealDamage, info.zhenshidm + info.zhenshidm_add * lv + (hero != null ? (float)hero.d_extrazhenshidm : 0f));
        SetBase(EIxnotiaID.EAID_XiXue, info.xixue + info.xixue_add * lv + (hero != null ? (float)hero.d_extraxixue : 0f));
        MaxHP = Mathf.Max(1, (int)(info.hp + info.hp_add * lv + (hero != null ? hero.d_extrahp : 0)));
        CurHP = MaxHP;
        energyGain = (int)(info.energy + info.energy_add * lv + (hero != null ? hero.d_extraenergy : 0));
        career = info.career;

        for (int slot = 0; slot < Skills.Length; slot++)
        {
            uint level = 1;
            if (hero != null && slot == 1)
            {
                level = hero.u_skilllevel_passive;
            }
            else if (hero != null && slot == 2)
            {
                level = hero.u_skilllevel_ultimate;
            }
            Skills[slot] = CreateSkill(data.GetSkillID(slot), level);
        }
        playerSkillData = CreateSkill(info.player_skill, hero != null ? hero.u_skilllevel_exclusive : 1);
        raceSkillData = CreateSkill(info.race_skill, 1);
        InitCommon();
    }

    /// <summary>
    /// A monster from MONSTER_INFO; its skill_str lists its skills like a hero's.
    /// </summary>
    internal void InitMonster(MONSTER_INFO info, EFactionType faction)
    {
        monsterInfo = info;
        FactionType = faction;
        ActorType = EActorType.EMonster;
        IsBoss = info.if_boos != 0;

        SetBase(EIxnotiaID.EAID_PhysicAttack, info.attack);
        SetBase(EIxnotiaID.EAID_MagicAttack, info.mattck);
        SetBase(EIxnotiaID.EAID_PhysicDefense, info.def);
        SetBase(EIxnotiaID.EAID_MagicDefense, info.mdef);
        SetBase(EIxnotiaID.EAID_Hit, info.hit);
        SetBase(EIxnotiaID.EAID_ShanBi, info.shanbi);
        SetBase(EIxnotiaID.EAID_BaoJi, info.baoji);
        SetBase(EIxnotiaID.EAID_BaoJiValue, info.baojidm);
        SetBase(EIxnotiaID.EAID_CritResis, info.baojidef);
        SetBase(EIxnotiaID.EAID_RealDamage, info.zhenshidm);
        SetBase(EIxnotiaID.EAID_XiXue, info.xixue);
        MaxHP = Mathf.Max(1, info.hp);
        CurHP = MaxHP;
        energyGain = info.eng;
        career = info.careerType;

        string[] skills = string.IsNullOrEmpty(info.skill_str) ? new string[0] : info.skill_str.Split(';');
        for (int slot = 0; slot < Skills.Length; slot++)
        {
            uint id = 0;
            if (slot < skills.Length)
            {
                uint.TryParse(skills[slot], out id);
            }
            Skills[slot] = CreateSkill(id, 1);
        }
        playerSkillData = CreateSkill(info.player_skill, 1);
        InitCommon();
    }

    /// <summary>
    /// A hero model shown on a screen: it stands and plays idle.
    /// </summary>
    internal void InitDisplay()
    {
        ActorType = EActorType.EHero;
        FactionType = EFactionType.EBlue;
        MaxHP = 1;
        CurHP = 1;
        InitCommon();
    }

    private void InitCommon()
    {
        if (Skills[0] == null && ActorType != EActorType.EHero)
        {
            Skills[0] = SkillData.CreateDefaultAttack();
        }
        if (energyGain <= 0)
        {
            energyGain = 20;
        }
        if (transform.childCount > 0)
        {
            modelRenderer = transform.GetChild(0).GetComponent<Renderer>();
        }
        AnimationCtrler.Play("idle", true);
    }

    private static SkillData CreateSkill(uint skillID, uint level)
    {
        if (skillID == 0)
        {
            return null;
        }
        SkillData skill = new SkillData(skillID, level);
        return skill.Info != null ? skill : null;
    }
    #endregion

    #region 属性
    private void SetBase(EIxnotiaID id, float value)
    {
        baseAttr[(int)id] = value;
    }

    /// <summary>
    /// The attribute with every buff on the unit.
    /// </summary>
    internal float GetAttribute(EIxnotiaID id)
    {
        int i = (int)id;
        float value = (baseAttr[i] + mods[i, (int)EIxnotiaMod.EAM_BaseValue]) * (1f + mods[i, (int)EIxnotiaMod.EAM_BasePct] / 100f);
        value = (value + mods[i, (int)EIxnotiaMod.EAM_AddValue]) * (1f + mods[i, (int)EIxnotiaMod.EAM_AddPct] / 100f);
        value = (value + mods[i, (int)EIxnotiaMod.EAM_AllValue]) * (1f + mods[i, (int)EIxnotiaMod.EAM_AllPct] / 100f);
        return value;
    }

    public override void HandleIxnotiaMod(EIxnotiaMod mod, EIxnotiaID id, int value, bool apply)
    {
        mods[(int)id, (int)mod] += apply ? value : -value;
    }

    /// <summary>
    /// A value mod changes HP by the amount, a percent mod by that percent of MaxHP; more is a heal,
    /// less a hurt. It acts when the buff comes on only.
    /// </summary>
    public override void HandleIxnotiaHp(EIxnotiaMod mod, int value, bool apply)
    {
        if (!apply || isDead)
        {
            return;
        }
        int amount = IsPercent(mod) ? MaxHP * value / 100 : value;
        if (amount > 0)
        {
            Heal(amount, false);
        }
        else if (amount < 0)
        {
            TakeDamage(-amount, null, false, null);
        }
    }

    public override void HandleIxnotiaEnergy(EIxnotiaMod mod, int value, bool apply)
    {
        if (!apply || isDead)
        {
            return;
        }
        AddEnergy(IsPercent(mod) ? MaxEnergy * value / 100 : value);
    }

    private static bool IsPercent(EIxnotiaMod mod)
    {
        return mod == EIxnotiaMod.EAM_BasePct || mod == EIxnotiaMod.EAM_AddPct || mod == EIxnotiaMod.EAM_AllPct;
    }
    #endregion

    #region 施法
    public SkillData GetPlayerSkillData()
    {
        return playerSkillData;
    }

    /// <summary>
    /// Casts skill slot on target now, or keeps it for the end of the skill playing (Cache). A
    /// skill cooling down or playing, or a unit dead, paused or under control, casts nothing.
    /// </summary>
    public ECastSkillResult TryCastSkill(int slot, IActorController target)
    {
        if (slot < 0 || slot >= Skills.Length)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }
        SkillData skill = Skills[slot];
        if (skill == null || skill.Info == null || target == null)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }
        if (isDead || isPaused || IsControlled || !skill.IsCooldown || skill.isPlaying)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }
        if (isPlayingSkill)
        {
            pendingSkill = skill;
            pendingTarget = target;
            return ECastSkillResult.ECSR_Cache;
        }
        CastSkill(skill, target, slot == 0);
        return ECastSkillResult.ECSR_Sucess;
    }

    /// <summary>
    /// Casts a big skill at once, breaking off what the unit plays, while the other units wait out
    /// the skill's black screen (ActorManager.PauseOtherActor). Nothing is cast while another big
    /// skill plays. The caller pays the energy.
    /// </summary>
    public ECastSkillResult PlaySkillAttack(SkillData skill)
    {
        if (skill == null || skill.Info == null || isDead || isPaused || IsControlled || !skill.IsCooldown)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }
        ActorManager actorMgr = Globals.Instance.ActorMgr;
        if (actorMgr.PlayingBigSkillID != 0)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }
        IActorController target = FindSkillTarget(skill);
        if (target == null)
        {
            return ECastSkillResult.ECSR_NotCoolDown;
        }

        actorMgr.PlayingBigSkillID = skill.Info.ID;
        if (PetData != null && PetData.heroData != null)
        {
            actorMgr.PlayingBigSkillHeroID = (uint)PetData.heroData.u_uniqueid;
        }
        else if (monsterInfo != null)
        {
            actorMgr.PlayingBigSkillHeroID = monsterInfo.monsterid;
        }
        isPlayingSkill = false;
        skillLocked = false;
        pendingSkill = null;
        actorMgr.PauseOtherActor(this, new List<IActorController> { target }, true);
        CastSkill(skill, target, false);
        return ECastSkillResult.ECSR_Sucess;
    }

    /// <summary>
    /// The race skill, cast once when the fight starts: its buff goes on the units it reaches.
    /// </summary>
    public void TryCastRaceSkill()
    {
        if (raceSkillData == null || raceSkillData.Info == null || isDead)
        {
            return;
        }
        List<IActorController> targets;
        OnSkillCast(raceSkillData, this, transform.position, 0, out targets);
    }

    /// <summary>
    /// A monster's skills start cooling down when it first meets its foe, so they do not all go
    /// off at once.
    /// </summary>
    public void InitMonsterSkillCD()
    {
        if (ActorType != EActorType.EMonster)
        {
            return;
        }
        for (int i = 1; i < Skills.Length; i++)
        {
            if (Skills[i] != null)
            {
                Skills[i].StartCooldown();
            }
        }
    }

    private void CastSkill(SkillData skill, IActorController target, bool isAttack)
    {
        currentSkill = skill;
        isPlayingSkill = true;
        skillLocked = false;
        float play = skill.Info.play_skill > 0f ? skill.Info.play_skill : 0.5f;
        if (skill.Info.skl_type == 3)
        {
            play /= AttackSpeed;
        }
        playTimer = play;
        skill.StartCooldown();
        skill.isPlaying = true;

        Face(target);
        string anim = skill.Info.attack_act;
        AnimationCtrler.Play(string.IsNullOrEmpty(anim) || anim == "0" ? "attack" : anim, false);
        if (isAttack)
        {
            AddEnergy(energyGain);
        }
        Singleton<ActionManager>.Instance.PlayCastAction(this, skill, target, target.transform.position);
    }

    /// <summary>
    /// The target of a big skill: the unit itself, its weakest friend, or its AI's foe (else the
    /// nearest foe), by the skill's target type.
    /// </summary>
    private IActorController FindSkillTarget(SkillData skill)
    {
        int type = skill.Info.target;
        if (type == (int)TacticalVar.ETargetType.TARGET_Self)
        {
            return this;
        }
        List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
        IActorController best = null;
        float bestValue = float.MaxValue;
        if (type == (int)TacticalVar.ETargetType.TARGET_Friend)
        {
            for (int i = 0; i < actors.Count; i++)
            {
                if (actors[i] == null || actors[i].IsDead || !IsFriendlyTo(actors[i])) continue;
                if (actors[i].CurHPPercent < bestValue)
                {
                    bestValue = actors[i].CurHPPercent;
                    best = actors[i];
                }
            }
            return best;
        }
        if (AiCtrler != null && AiCtrler.Target != null && !AiCtrler.Target.IsDead && IsHostileTo(AiCtrler.Target))
        {
            return AiCtrler.Target;
        }
        for (int i = 0; i < actors.Count; i++)
        {
            if (actors[i] == null || actors[i].IsDead || actors[i].Unattacked || !IsHostileTo(actors[i])) continue;
            float gap = Mathf.Abs(actors[i].transform.localPosition.x - transform.localPosition.x);
            if (gap < bestValue)
            {
                bestValue = gap;
                best = actors[i];
            }
        }
        return best;
    }

    private void Face(IActorController target)
    {
        if (target == null || target == this)
        {
            return;
        }
        bool left = target.transform.position.x < transform.position.x;
        transform.localRotation = left ? Quaternion.Euler(0f, 180f, 0f) : Quaternion.identity;
    }

    private void EndSkillPlay()
    {
        isPlayingSkill = false;
        skillLocked = false;
        skillTimer = currentSkill != null && currentSkill.Info != null ? currentSkill.Info.ready_skill : 0f;
        if (!isDead)
        {
            AnimationCtrler.Play("idle", true);
        }
    }

    /// <summary>
    /// ActionManager has played the last action of a cast. A skill that held the unit and did not
    /// let it go (it was broken off) lets it go here.
    /// </summary>
    internal void OnCastActionEnd(SkillData skill)
    {
        if (skillLocked && currentSkill == skill && isPlayingSkill)
        {
            EndSkillPlay();
        }
    }
    #endregion

    #region 技能效果
    /// <summary>
    /// The units a cast reaches: itself for self skills; else its target (or the nearest fitting
    /// unit) and the skl_num - 1 fitting units nearest to it, friends or foes by the target type.
    /// Each gets the skill's buff and effect.
    /// </summary>
    public override void OnSkillCast(SkillData skillData, IActorController target, Vector3 targetPos, int index, out List<IActorController> targets)
    {
        targets = new List<IActorController>();
        if (skillData == null || skillData.Info == null)
        {
            return;
        }
        SKILL_INFO info = skillData.Info;
        if (info.target == (int)TacticalVar.ETargetType.TARGET_Self)
        {
            targets.Add(this);
        }
        else
        {
            List<IActorController> candidates = new List<IActorController>();
            List<IActorController> actors = Globals.Instance.ActorMgr.Actors;
            for (int i = 0; i < actors.Count; i++)
            {
                if (actors[i] != null && Fits(info, actors[i]))
                {
                    candidates.Add(actors[i]);
                }
            }
            IActorController primary = target != null && candidates.Contains(target) ? target : null;
            if (primary == null)
            {
                float best = float.MaxValue;
                for (int i = 0; i < candidates.Count; i++)
                {
                    float gap = Mathf.Abs(candidates[i].transform.localPosition.x - transform.localPosition.x);
                    if (gap < best)
                    {
                        best = gap;
                        primary = candidates[i];
                    }
                }
            }
            if (primary == null)
            {
                return;
            }
            float x = primary.transform.localPosition.x;
            candidates.Remove(primary);
            candidates.Sort((a, b) => Mathf.Abs(a.transform.localPosition.x - x).CompareTo(Mathf.Abs(b.transform.localPosition.x - x)));
            targets.Add(primary);
            int count = Mathf.Max(1, info.skl_num);
            for (int i = 0; i < candidates.Count && targets.Count < count; i++)
            {
                targets.Add(candidates[i]);
            }
        }

        for (int i = 0; i < targets.Count; i++)
        {
            DoEffectOnTarget(skillData, targets[i]);
        }
    }

    private bool Fits(SKILL_INFO info, IActorController actor)
    {
        if (info.target == (int)TacticalVar.ETargetType.TARGET_Dead)
        {
            return actor.IsDead;
        }
        if (actor.IsDead)
        {
            return false;
        }
        if (info.target == (int)TacticalVar.ETargetType.TARGET_Friend)
        {
            return IsFriendlyTo(actor);
        }
        return IsHostileTo(actor) && !actor.Unattacked;
    }

    public override void DoEffectOnTarget(SkillData skillData, IActorController target)
    {
        if (target == null || skillData == null || skillData.Info == null)
        {
            return;
        }
        if (IsHostileTo(target) && target.IsImmunity)
        {
            return;
        }
        target.HandleBuff(skillData, this);
        if (skillData.Info.effect != 0)
        {
            target.HandleEffectBuff(skillData, this);
        }
    }

    /// <summary>
    /// One of the skill's hurt_times hits on target. Friend and self skills heal; on a foe the
    /// hit may miss (dodge over hit), be shrugged off (immunity) or absorbed (shield), and may
    /// crit (crit over crit resistance). The attack (physical for base_type 1, magic for 2) times
    /// base_value% (basehurt_type 2) or plus base_value (1), lessened by defense as 100 / (100 +
    /// defense), plus real damage, split over the hits; a career bonus adds to_career_value% on
    /// units of career to_career. Lifesteal heals the caster.
    /// </summary>
    public override void PlayDamageEffect(SkillData skillData, IActorController target, int index = 0)
    {
        if (target == null || target.IsDead || skillData == null || skillData.Info == null)
        {
            return;
        }
        SKILL_INFO info = skillData.Info;
        ShowHitEffect(skillData, target);

        float raw = RawValue(skillData);
        if (raw <= 0f && info.real_value == 0)
        {
            return;
        }
        int hits = Mathf.Max(1, info.hurt_times);
        ActorManager actorMgr = Globals.Instance.ActorMgr;

        if (info.target == (int)TacticalVar.ETargetType.TARGET_Friend || info.target == (int)TacticalVar.ETargetType.TARGET_Self)
        {
            bool healCrit = UnityEngine.Random.value * 100f < GetAttribute(EIxnotiaID.EAID_BaoJi);
            float heal = raw / hits;
            if (healCrit)
            {
                heal *= CritRate();
            }
            target.Heal(Mathf.Max(1, (int)heal), healCrit);
            return;
        }

        if (target.IsImmunity)
        {
            actorMgr.HUDTextMgr.RequestShow(target, EShowType.EST_Text, 0, "Tmy", info.skl_type == 1 ? 3 : 4);
            return;
        }

        ActorController other = target as ActorController;
        float defense = 0f;
        float dodge = 0f;
        float critResis = 0f;
        if (other != null)
        {
            defense = other.GetAttribute(info.base_type == 2 ? EIxnotiaID.EAID_MagicDefense : EIxnotiaID.EAID_PhysicDefense);
            dodge = other.GetAttribute(EIxnotiaID.EAID_ShanBi);
            critResis = other.GetAttribute(EIxnotiaID.EAID_CritResis);
        }

        float missChance = Mathf.Clamp(dodge - GetAttribute(EIxnotiaID.EAID_Hit), 0f, 60f);
        if (UnityEngine.Random.value * 100f < missChance)
        {
            actorMgr.HUDTextMgr.RequestShow(target, EShowType.EST_Text, 0, "miss", info.skl_type == 1 ? 3 : 4);
            return;
        }

        float damage = raw * 100f / (100f + Mathf.Max(0f, defense));
        damage += info.real_value + GetAttribute(EIxnotiaID.EAID_RealDamage);
        if (other != null && info.to_career != 0 && other.career == info.to_career)
        {
            damage *= 1f + info.to_career_value / 100f;
        }
        damage /= hits;

        bool crit = UnityEngine.Random.value * 100f < Mathf.Clamp(GetAttribute(EIxnotiaID.EAID_BaoJi) - critResis, 0f, 80f);
        if (crit)
        {
            damage *= CritRate();
            BaoJiAttackNum++;
        }
        int value = Mathf.Max(1, (int)damage);

        if (target.HasEffect(EFFECT_ABSORB))
        {
            actorMgr.HUDTextMgr.RequestShow(target, EShowType.EST_Absorb, value);
            return;
        }
        target.TakeDamage(value, this, crit, skillData);

        float xixue = GetAttribute(EIxnotiaID.EAID_XiXue);
        if (xixue > 0f)
        {
            Heal((int)(value * xixue / 100f), false);
        }
    }

    /// <summary>
    /// A chain skill goes on when its target has fallen, or is below special_value1 percent HP.
    /// </summary>
    public override bool CheckZhanShaDead(SkillData skillData, IActorController target)
    {
        if (target == null || target.IsDead)
        {
            return true;
        }
        return skillData != null && skillData.Info != null && skillData.Info.special_value1 > 0f && target.CurHPPercent <= skillData.Info.special_value1;
    }

    /// <summary>
    /// The skill holds the unit until the skill itself sets isPlayingSkill back (or ends).
    /// </summary>
    public override void OnLockingStart(bool lockMove, bool lockTarget, SkillData skillData)
    {
        base.OnLockingStart(lockMove, lockTarget, skillData);
        skillLocked = true;
    }

    private float RawValue(SkillData skillData)
    {
        SKILL_INFO info = skillData.Info;
        float attack;
        if (info.base_type == 1)
        {
            attack = GetAttribute(EIxnotiaID.EAID_PhysicAttack);
        }
        else if (info.base_type == 2)
        {
            attack = GetAttribute(EIxnotiaID.EAID_MagicAttack);
        }
        else
        {
            return 0f;
        }
        if (info.basehurt_type == 2)
        {
            return attack * skillData.BaseValue / 100f;
        }
        if (info.hurt_from >= 1 && info.hurt_from <= 3)
        {
            return attack + skillData.BaseValue;
        }
        return skillData.BaseValue;
    }

    private float CritRate()
    {
        return 1.5f + GetAttribute(EIxnotiaID.EAID_BaoJiValue) / 100f;
    }

    public override void CheckDead()
    {
        bool wasDead = isDead;
        base.CheckDead();
        if (!wasDead && isDead && DieAction != null)
        {
            DieAction();
        }
    }
    #endregion

    #region 显示
    /// <summary>
    /// Sets the model's transparency (0 unseen, 1 solid).
    /// </summary>
    public void ChangeToAlpha(float value)
    {
        alpha = Mathf.Clamp01(value);
        if (modelRenderer == null)
        {
            return;
        }
        Material[] materials = modelRenderer.materials;
        for (int i = 0; i < materials.Length; i++)
        {
            if (materials[i] != null)
            {
                Color color = materials[i].color;
                color.a = alpha;
                materials[i].color = color;
            }
        }
    }

    /// <summary>
    /// Brings the model to solid over half a second.
    /// </summary>
    public void FadeIn()
    {
        if (!gameObject.activeInHierarchy)
        {
            ChangeToAlpha(1f);
            return;
        }
        StartCoroutine(DoFadeIn());
    }

    private IEnumerator DoFadeIn()
    {
        float from = alpha;
        float time = 0f;
        while (time < 0.5f)
        {
            time += Time.deltaTime;
            ChangeToAlpha(Mathf.Lerp(from, 1f, time / 0.5f));
            yield return null;
        }
        ChangeToAlpha(1f);
    }
    #endregion

    /// <summary>
    /// Buffs run down, then the reload time, the cooldowns (from the moment the fight starts), the
    /// skill playing and the cast kept for its end.
    /// </summary>
    internal override void UpdateLogic(float elapse)
    {
        base.UpdateLogic(elapse);
        if (isDead || isPaused)
        {
            return;
        }
        if (skillTimer >= 0f)
        {
            skillTimer -= elapse;
        }
        if (AiCtrler == null || AiCtrler.isStartSkillCoolDown)
        {
            for (int i = 0; i < Skills.Length; i++)
            {
                if (Skills[i] != null)
                {
                    Skills[i].UpdateCooldown(elapse);
                }
            }
            if (playerSkillData != null)
            {
                playerSkillData.UpdateCooldown(elapse);
            }
        }

        if (isPlayingSkill)
        {
            if (!skillLocked)
            {
                playTimer -= elapse;
                if (playTimer <= 0f)
                {
                    EndSkillPlay();
                }
            }
        }
        else
        {
            skillLocked = false;
            if (pendingSkill != null)
            {
                SkillData skill = pendingSkill;
                IActorController target = pendingTarget;
                pendingSkill = null;
                pendingTarget = null;
                if (target != null && !target.IsDead && skill.IsCooldown && !skill.isPlaying && !IsControlled)
                {
                    CastSkill(skill, target, skill == Skills[0]);
                }
            }
        }

        if (modelRenderer != null)
        {
            modelRenderer.sortingOrder = isUseInstanceLayerType ? BaseOrderLayer + gameObject.layer : BaseOrderLayer;
        }
    }
}

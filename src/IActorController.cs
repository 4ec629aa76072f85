using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A unit of a fight: its side, HP and energy, the counters the skill triggers read, its buffs and
/// effects, and the hooks the skill actions call. This base plays a fight recorded by the server
/// (RemoteActorController): hits only show, HP comes from the record. ActorController overrides
/// the hooks to compute the fight on the client.
/// </summary>
public class IActorController : MonoBehaviour
{
    public enum EFactionType
    {
        EBlue,      //玩家方
        ERed,       //对手方
        Enemy,      //与所有人敌对
    }

    public enum EActorType
    {
        EHero,      //展示用英雄模型
        EMonster,   //怪物
        EPet,       //出战英雄
    }

    /// <summary>
    /// Plays the model's animations: the name is set on the model's SkeletonAnimation.
    /// </summary>
    public class AnimationController
    {
        private Spine.Unity.SkeletonAnimation skeleton;

        internal void Bind(Spine.Unity.SkeletonAnimation skeleton)
        {
            this.skeleton = skeleton;
        }

        public void Play(string name, bool loop)
        {
            if (skeleton != null)
            {
                skeleton.AnimationName = name;
            }
        }
    }

    /// <summary>
    /// The bar and name over the unit's head.
    /// </summary>
    public class HeadTip
    {
        public GameObject headTip;
    }

    /// <summary>
    /// A control state from the EFFECT table on the unit. buff_type 1 stops the unit acting,
    /// 2 makes it immune to harm and control, 3 is a shield that absorbs hits.
    /// </summary>
    protected class EffectBuff
    {
        public cylemex.EFFECT info;
        public uint skillID;
        public float remain;
    }

    protected const int EFFECT_CONTROL = 1;
    protected const int EFFECT_IMMUNITY = 2;
    protected const int EFFECT_ABSORB = 3;

    public EActorType ActorType;
    public EFactionType FactionType;
    public IAIController AiCtrler;
    public AnimationController AnimationCtrler = new AnimationController();
    public HeadTip PlayerheadTip = new HeadTip();
    /// <summary>
    /// The unit's card on the combat screen; its HP bar follows the unit's HP.
    /// </summary>
    public CombatSkillItem mCombatSkillItem;
    public Transform HitPosition;
    public int BaseOrderLayer;
    public bool IsBoss;
    /// <summary>
    /// A unit that may not be attacked (AI skips it as a target).
    /// </summary>
    public bool Unattacked;

    public int AttackNum;       //普攻次数
    public int SkillAttackNum;  //技能次数
    public int BaoJiAttackNum;  //暴击次数

    public bool isPlayingSkill;
    /// <summary>
    /// Seconds before the unit may cast again; it may cast once it is below zero.
    /// </summary>
    public float skillTimer = -1f;

    public int MaxHP;
    public int CurEnergy;
    public int MaxEnergy = 100;

    protected int curHP;
    protected bool isDead;
    protected List<Buff> buffs = new List<Buff>();
    protected List<EffectBuff> effects = new List<EffectBuff>();

    /// <summary>
    /// Set by ActorManager.PauseOtherActor while another unit's big skill shows.
    /// </summary>
    internal bool isPaused;

    private static int buffSerial;

    public virtual int CurHP
    {
        get { return curHP; }
        set { curHP = value; }
    }

    /// <summary>
    /// HP in percent, 0 to 100.
    /// </summary>
    public float CurHPPercent
    {
        get
        {
            if (MaxHP <= 0)
            {
                return 0f;
            }
            return CurHP * 100f / MaxHP;
        }
    }

    public bool IsDead
    {
        get { return isDead; }
    }

    public bool IsImmunity
    {
        get { return HasEffect(EFFECT_IMMUNITY); }
    }

    /// <summary>
    /// Speed of the plain attacks; their hit gaps are divided by it.
    /// </summary>
    public virtual float AttackSpeed
    {
        get { return 1f; }
    }

    public bool IsHostileTo(IActorController other)
    {
        if (other == null || other == this)
        {
            return false;
        }
        return other.FactionType != FactionType;
    }

    public bool IsFriendlyTo(IActorController other)
    {
        if (other == null)
        {
            return false;
        }
        return other.FactionType == FactionType;
    }

    #region 属性修改
    /// <summary>
    /// Changes one attribute by a buff; apply false takes the change back. A recorded unit keeps
    /// the attributes the server computed, so this base changes nothing.
    /// </summary>
    public virtual void HandleIxnotiaMod(ActorController.EIxnotiaMod mod, ActorController.EIxnotiaID id, int value, bool apply)
    {
    }

    /// <summary>
    /// Heals (value above 0) or hurts a buff's amount. The base keeps the recorded HP.
    /// </summary>
    public virtual void HandleIxnotiaHp(ActorController.EIxnotiaMod mod, int value, bool apply)
    {
    }

    /// <summary>
    /// Adds a buff's amount of energy. The base keeps the recorded energy.
    /// </summary>
    public virtual void HandleIxnotiaEnergy(ActorController.EIxnotiaMod mod, int value, bool apply)
    {
    }
    #endregion

    #region 技能回调
    /// <summary>
    /// Picks the units a cast reaches, in targets. The base reaches the cast's own target.
    /// </summary>
    public virtual void OnSkillCast(SkillData skillData, IActorController target, Vector3 targetPos, int index, out List<IActorController> targets)
    {
        targets = new List<IActorController>();
        if (target != null)
        {
            targets.Add(target);
        }
    }

    /// <summary>
    /// One hit of a skill on target. The base shows the hit; the damage comes with the record.
    /// </summary>
    public virtual void PlayDamageEffect(SkillData skillData, IActorController target, int index = 0)
    {
        if (target == null || target.IsDead)
        {
            return;
        }
        ShowHitEffect(skillData, target);
    }

    /// <summary>
    /// Puts a skill's buff and effect on target.
    /// </summary>
    public virtual void DoEffectOnTarget(SkillData skillData, IActorController target)
    {
    }

    /// <summary>
    /// Whether a chain skill goes on to the next foe after striking target.
    /// </summary>
    public virtual bool CheckZhanShaDead(SkillData skillData, IActorController target)
    {
        return false;
    }

    /// <summary>
    /// A skill takes hold of its caster until the skill ends it itself.
    /// </summary>
    public virtual void OnLockingStart(bool lockMove, bool lockTarget, SkillData skillData)
    {
        isPlayingSkill = true;
    }

    /// <summary>
    /// The skill's approach on actor is over.
    /// </summary>
    public virtual void OnLockingStop(IActorController actor)
    {
    }
    #endregion

    #region buff
    /// <summary>
    /// Puts skillData's buff, cast by caster, on owner (this unit when null). The same skill's buff
    /// again renews its time and stacks up to buff_nature_limit.
    /// </summary>
    public void HandleBuff(SkillData skillData, IActorController caster, IActorController owner = null)
    {
        IActorController target = owner != null ? owner : this;
        if (skillData == null || skillData.Info == null || target.isDead)
        {
            return;
        }
        cylemex.SKILL_INFO info = skillData.Info;
        if (info.buff_from < 1 || info.buff_from > 3 || string.IsNullOrEmpty(info.buff_nature) || info.buff_nature == "0")
        {
            return;
        }

        for (int i = 0; i < target.buffs.Count; i++)
        {
            Buff old = target.buffs[i];
            if (!old.Deleted && old.InfoData.Info.ID == info.ID)
            {
                old.Duration = skillData.BuffNatureTimes;
                if (old.StackCount < Mathf.Max(1, info.buff_nature_limit))
                {
                    old.StackCount++;
                    old.ApplyEffect(true, false);
                }
                return;
            }
        }

        Buff buff = new Buff();
        buff.Init(target, caster, skillData, ++buffSerial);
        target.buffs.Add(buff);
        buff.OnAdd();
        buff.ApplyEffect(true, false);
    }

    /// <summary>
    /// Puts skillData's effect (EFFECT row skill.effect) on owner (this unit when null) for
    /// effect_times seconds. An immune unit takes no control.
    /// </summary>
    public void HandleEffectBuff(SkillData skillData, IActorController caster, IActorController owner = null)
    {
        IActorController target = owner != null ? owner : this;
        if (skillData == null || skillData.Info == null || skillData.Info.effect == 0 || target.isDead)
        {
            return;
        }
        cylemex.EFFECT info = Singleton<ExcelReadManager>.Instance.GetEffectInfoByID(skillData.Info.effect);
        if (info == null)
        {
            return;
        }
        if (info.buff_type == EFFECT_CONTROL && target.IsImmunity)
        {
            return;
        }

        float time = skillData.Info.effect_times > 0 ? skillData.Info.effect_times : info.round_s;
        if (time <= 0f)
        {
            time = 1f;
        }
        for (int i = 0; i < target.effects.Count; i++)
        {
            if (target.effects[i].info.ID == info.ID)
            {
                target.effects[i].remain = time;
                target.effects[i].skillID = skillData.Info.ID;
                return;
            }
        }
        EffectBuff effect = new EffectBuff();
        effect.info = info;
        effect.skillID = skillData.Info.ID;
        effect.remain = time;
        target.effects.Add(effect);
        if (info.buff_type == EFFECT_CONTROL && !target.isDead)
        {
            target.AnimationCtrler.Play("hit", false);
        }
    }

    /// <summary>
    /// Takes buff off and undoes its stacks. Buff.Update calls it when the time is up.
    /// </summary>
    public void RemoveBuff(Buff buff)
    {
        if (buff == null || buff.Deleted)
        {
            return;
        }
        buff.Deleted = true;
        for (int i = 0; i < buff.StackCount; i++)
        {
            buff.ApplyEffect(false, false);
        }
        buff.OnRemove();
        buffs.Remove(buff);
    }

    /// <summary>
    /// Takes off the buffs of skill skillID.
    /// </summary>
    public void RemoveBuff(uint skillID)
    {
        List<Buff> list = new List<Buff>(buffs);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].InfoData.Info.ID == skillID)
            {
                RemoveBuff(list[i]);
            }
        }
    }

    /// <summary>
    /// Takes off the effects of EFFECT row effectID.
    /// </summary>
    public void RemoveEffectBuff(uint effectID)
    {
        effects.RemoveAll(e => e.info.ID == effectID);
    }

    public void RemoveAllBuff()
    {
        List<Buff> list = new List<Buff>(buffs);
        for (int i = 0; i < list.Count; i++)
        {
            RemoveBuff(list[i]);
        }
    }

    public void RemoveAllEffectBuff()
    {
        effects.Clear();
    }

    internal bool HasEffect(int buffType)
    {
        for (int i = 0; i < effects.Count; i++)
        {
            if (effects[i].info.buff_type == buffType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Under a control effect the unit neither moves nor casts.
    /// </summary>
    internal bool IsControlled
    {
        get { return HasEffect(EFFECT_CONTROL); }
    }
    #endregion

    #region 伤害与死亡
    /// <summary>
    /// Takes damage hit points: the HUD shows them, the HP bar follows, energy grows by a tenth of
    /// the unit's bar, and the unit dies at 0.
    /// </summary>
    internal virtual void TakeDamage(int damage, IActorController attacker, bool crit, SkillData skillData)
    {
        if (isDead)
        {
            return;
        }
        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(this, DamageShowType(skillData, crit), damage);
        CurHP -= damage;
        AddEnergy(MaxEnergy / 10);
        if (CurHP <= 0)
        {
            CheckDead();
        }
        else
        {
            if (mCombatSkillItem != null)
            {
                mCombatSkillItem.CutHP();
            }
            UpdateBossHP();
        }
    }

    /// <summary>
    /// Heals heal points, up to MaxHP.
    /// </summary>
    internal void Heal(int heal, bool crit)
    {
        if (isDead || heal <= 0)
        {
            return;
        }
        Globals.Instance.ActorMgr.HUDTextMgr.RequestShow(this, crit ? EShowType.EST_CriticalHeal : EShowType.EST_Heal, heal);
        CurHP = Mathf.Min(MaxHP, CurHP + heal);
        if (mCombatSkillItem != null)
        {
            mCombatSkillItem.CutHP();
        }
        UpdateBossHP();
    }

    internal void AddEnergy(int value)
    {
        CurEnergy = Mathf.Clamp(CurEnergy + value, 0, MaxEnergy * 2);
    }

    /// <summary>
    /// At 0 HP the unit dies: its buffs and effects go, it plays its death, its head tip hides, and
    /// the other side's kill count grows.
    /// </summary>
    public virtual void CheckDead()
    {
        if (isDead || CurHP > 0)
        {
            return;
        }
        CurHP = 0;
        isDead = true;
        isPlayingSkill = false;
        RemoveAllBuff();
        RemoveAllEffectBuff();
        AnimationCtrler.Play("die", false);
        if (PlayerheadTip.headTip != null)
        {
            PlayerheadTip.headTip.SetActive(false);
        }
        if (mCombatSkillItem != null)
        {
            mCombatSkillItem.CutHP();
        }

        ActorManager actorMgr = Globals.Instance.ActorMgr;
        if (FactionType == EFactionType.EBlue)
        {
            actorMgr.RedKillNum++;
        }
        else
        {
            actorMgr.BlueKillNum++;
        }
        UpdateBossHP();
        Singleton<ActionManager>.Instance.Interrupt(this);
    }

    protected void UpdateBossHP()
    {
        BaseScene scene = Globals.Instance.ActorMgr.CurScene;
        if (IsBoss && scene != null && scene.UpdateBossHP != null)
        {
            scene.UpdateBossHP(this);
        }
    }

    /// <summary>
    /// The HUD style of a hit: big skills (type 1) show as finishers when they strike once and as
    /// combos otherwise.
    /// </summary>
    protected static EShowType DamageShowType(SkillData skillData, bool crit)
    {
        if (skillData != null && skillData.Info != null && skillData.Info.skl_type == 1)
        {
            if (skillData.Info.hurt_times == 1)
            {
                return crit ? EShowType.EST_CriticalZhongJie : EShowType.EST_ZhongJie;
            }
            return crit ? EShowType.EST_CriticalLianXu : EShowType.EST_LianXu;
        }
        return crit ? EShowType.EST_CriticalDamage : EShowType.EST_Damage;
    }

    /// <summary>
    /// The skill's hit effect (effect_act) at target's hit point, gone after a second.
    /// </summary>
    protected void ShowHitEffect(SkillData skillData, IActorController target)
    {
        if (skillData == null || skillData.Info == null)
        {
            return;
        }
        string effectName = skillData.Info.effect_act;
        if (string.IsNullOrEmpty(effectName) || effectName == "0")
        {
            return;
        }
        Transform point = target.HitPosition != null ? target.HitPosition : target.transform;
        Transform fx = PoolMgr.Spawn(effectName, point.position, point.rotation);
        if (fx != null)
        {
            PoolMgr.spawnPoolByName.Despawn(fx, 1f);
        }
    }
    #endregion

    /// <summary>
    /// One frame of the fight for this unit: buffs and effects run down. ActorManager calls it while
    /// its update is on.
    /// </summary>
    internal virtual void UpdateLogic(float elapse)
    {
        if (isDead)
        {
            return;
        }
        if (buffs.Count > 0)
        {
            List<Buff> list = new List<Buff>(buffs);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Update(elapse);
            }
        }
        for (int i = effects.Count - 1; i >= 0; i--)
        {
            effects[i].remain -= elapse;
            if (effects[i].remain <= 0f)
            {
                effects.RemoveAt(i);
            }
        }
    }
}

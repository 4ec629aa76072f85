/*
 * Models one timed or permanent effect that a caster places on an owner actor, built from skill
 * config. Init parses the config into parallel lists of nature codes and signed values and sets up
 * the countdown. OnAdd spawns an optional pooled visual on the owner. ApplyEffect pushes each
 * code/value pair into the owner's HP, energy or stat handlers and requests HUD popups. Update
 * counts down until it asks the owner to remove the buff, and OnRemove returns the visual to the
 * pool. ApplyEffect and Update rely on Init having set InfoData and Owner.
 */
using System.Collections.Generic;
using UnityEngine;

public class Buff
{
    public IActorController Owner;//能够收到buff的角色
    public IActorController Caster;//施放者
    /// <summary>
    /// Config source set by Init. ApplyEffect reads buff_from and buff_nature_type from here on
    /// every call, not from the copied fields below.
    /// </summary>
    public SkillData InfoData;
    /// <summary>
    /// Copy of the config's buff_from, made in Init. ApplyEffect branches on the config value
    /// itself, so changing this field does not change which modifier family is used.
    /// </summary>
    public int BuffFrom;

    /// <summary>
    /// Entry i is paired with Value[i], so both lists must have the same length or ApplyEffect does
    /// nothing.
    /// </summary>
    public List<int> BuffNature;//buff属性
    /// <summary>
    /// Like BuffFrom, this copy is not what ApplyEffect reads; it checks
    /// InfoData.Info.buff_nature_type directly.
    /// </summary>
    public int buff_nature_type;//buff属性值类型,1是数值,2是百分比
    /// <summary>
    /// Init resets it to 1, and nothing in this class raises it.
    /// </summary>
    public int StackCount;//增益buff每次叠加
    /// <summary>
    /// When true, Update returns at once, so the buff stops counting down. This class only reads
    /// it.
    /// </summary>
    public bool Deleted;
    /// <summary>
    /// Signed amounts, one per nature code. A negative entry makes IsDebuff return true, and each
    /// amount is passed as is to the handlers and the HUD.
    /// </summary>
    public List<int> Value;

    /// <summary>
    /// Pool key of the visual effect that OnAdd spawns. An empty key or "0" means no visual.
    /// </summary>
    public string action = string.Empty;

    /// <summary>
    /// Identifier handed in by the caller of Init; only this class can set it.
    /// </summary>
    public int SerialID { get; private set; }

    /// <summary>
    /// Set by Init when the configured duration is exactly 999. It freezes duration and makes
    /// Update skip the countdown.
    /// </summary>
    private bool permanent;
    private float duration;
    /// <summary>
    /// A permanent buff reads as -1 and drops any write, so no assignment can give it a countdown.
    /// A timed buff reads and writes the same remaining duration that Update decrements.
    /// </summary>
    public float Duration
    {
        get
        {
            if (permanent)
            {
                return -1;
            }
            return duration;
        }
        set
        {
            if (permanent)
            {
                return;
            }
            duration = value;
        }
    }
    /// <summary>
    /// Pooled transform spawned by OnAdd, kept so OnRemove or RemoveBuffPartical can hand it back
    /// to PoolMgr.
    /// </summary>
    private Transform addAction;

    /// <summary>
    /// The lists are created here so Init can clear them and IsDebuff can run on a fresh buff,
    /// where it returns false.
    /// </summary>
    public Buff()
    {
        BuffNature = new List<int>();
        Value = new List<int>();
    }

    /// <summary>
    /// Returns true if any value is below zero, whatever BuffFrom says. For example, {10, -5} gives
    /// true, while {10, 0} and an empty list give false. The loop keeps scanning after a hit, which
    /// does not change the result.
    /// </summary>
    public bool IsDebuff()
    {
        bool IsDebuf = false;
        for (int i = 0; i < Value.Count; i++)
        {
            if(Value[i] < 0)
            {
                IsDebuf = true;
            }
        }
        return IsDebuf;
    }

    /// <summary>
    /// Fills the buff from config and resets the stack count and duration. InfoData and its Info
    /// must be non-null, since their fields are read straight away.
    /// </summary>
    public void Init(IActorController owner, IActorController caster, SkillData InfoData,int serialID)
    {
        this.InfoData = InfoData;
        Owner = owner;
        Caster = caster;
        SerialID = serialID;

        BuffFrom = InfoData.Info.buff_from;
        BuffNature.Clear();
        Value.Clear();
        // buff_nature is a ';'-separated list of integer codes, so "2;4" gives BuffNature {2, 4}.
        // int.Parse throws on any piece that is not an integer, such as the empty piece left by a
        // trailing ';', and the buff is then left part-initialised.
        string[] firstSplit = InfoData.Info.buff_nature.Split(';');
        for (int i = 0; i < firstSplit.Length; i++)
        {
            // Each parsed code needs a matching slot in the Value list copied below. For "2;4" the
            // config must supply exactly two values, or ApplyEffect logs an error and applies
            // nothing.
            BuffNature.Add(int.Parse(firstSplit[i]));
        }

        // This copies the config list, so the Clear above only empties this buff's own copy.
        Value = new List<int>(InfoData.BuffNatureValue);
        buff_nature_type = InfoData.Info.buff_nature_type;
        // The 999 check below is an exact comparison, so 999 means permanent while 998.5 or 1000
        // counts down normally.
        duration = InfoData.BuffNatureTimes;

        StackCount = 1;
        // The visual key comes from buff_act and is only used later, when OnAdd runs.
        action = InfoData.Info.buff_act;
        SerialID = serialID;

        if (duration == 999)
        {
            permanent = true;
        }
    }

    /// <summary>
    /// Returns the visual spawned by OnAdd to the pool when one exists. addAction keeps its value
    /// here, whereas OnRemove sets it to null.
    /// </summary>
    public void RemoveBuffPartical()
    {
        if (addAction != null)
        {
            PoolMgr.Despawn(addAction);
        }
    }
    /// <summary>
    /// Spawns the buff's visual at the owner's current position and rotation and passes it the
    /// caster, owner and skill data through an OnInit message. It does nothing when there is no
    /// owner.
    /// </summary>
    public void OnAdd()
    {
        if (Owner == null) return;
        // "0" is handled like an empty key, so a config value of 0 turns the visual off.
        if (string.IsNullOrEmpty(action) || action == "0") return;
        addAction = PoolMgr.Spawn(action, Owner.transform.position, Owner.transform.rotation);
        // A failed spawn leaves addAction null and skips the message, so a later removal has
        // nothing to despawn.
        if (addAction != null)
        {
            // The caster goes in as skillCaster and the buff's owner as skillTarget, so the effect
            // treats the receiver as its target.
            SkillVariables skillVariables = new SkillVariables();
            skillVariables.skillCaster = Caster;
            skillVariables.skillTarget = Owner;
            skillVariables.skillData = InfoData;
            // DontRequireReceiver lets an effect object without an OnInit method be used without
            // Unity raising an error.
            addAction.SendMessage("OnInit", skillVariables, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Runs every code/value pair through the owner's handlers, passing apply along to the stat
    /// handlers. buff_from picks the modifier family: 1 uses the Base modifiers, 2 the Add
    /// modifiers and 3 the All modifiers. buff_nature_type then picks the Value form (1) or the Pct
    /// form (2). For example, buff_from 2, type 2, BuffNature {2} and Value {-20} call
    /// HandleIxnotiaMod(EAM_AddPct, EAID_PhysicAttack, -20, apply) and show EB_PhysicAtk -20.
    /// </summary>
    public void ApplyEffect(bool apply, bool tick)
    {
        // With mismatched lengths the index could run past the end of Value, so the whole call is
        // skipped and nothing is applied.
        if (BuffNature.Count != Value.Count)
        {
            // The log includes the config ID so the row with mismatched buff_nature and values can
            // be found.
            Debug.LogError("BuffNature count not equels Value count,id = " + InfoData.Info.ID);
            return;
        }
        // A buff_from other than 1, 2 or 3 matches no branch and changes nothing.
        if (InfoData.Info.buff_from == 1)//dot/hot
        {
            for (int i = 0; i < BuffNature.Count; i++)
            {
                // Codes without a case fall out of the switch with no effect; code 0 is an
                // explicit no-op.
                switch (BuffNature[i])
                {
                    case 0:
                        break;
                    case 1://血量
                        // HP is only changed when apply is true, so a call with apply false leaves
                        // HP alone. The stat cases below pass apply through instead.
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_BaseValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_BasePct, Value[i], apply);
                            }
                        }
                        break;
                    case 2://物攻
                        // If buff_nature_type is neither 1 nor 2, no stat handler runs, but the
                        // HUD request after the if/else still fires.
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        // The HUD request runs for both values of apply and gets the same signed
                        // amount each time.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicAtk, Value[i]);
                        break;
                    case 3://魔攻
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicAtk, Value[i]);
                        break;
                    // 物防
                    case 4:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicDef, Value[i]);
                        break;
                    case 5:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicDef, Value[i]);
                        break;
                    case 6:
                        // Code 6 changes EAID_Hit with no HUD request, as do codes 11 and 14.
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        break;
                    case 7:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_ShanBi, Value[i]);
                        break;
                    case 8:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        // Codes 8, 9 and 10 all report under EB_BaoJi, so the HUD popup does not
                        // tell them apart.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 9:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 10:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        // Only the HUD sees the flipped sign: Value 15 on EAID_CritResis shows as
                        // EB_BaoJi -15, while the handler still receives 15.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, - Value[i]);
                        break;
                    case 11:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        break;
                    case 13://怒气
                        // Energy, like HP, changes only when apply is true. It goes through
                        // HandleIxnotiaEnergy rather than HandleIxnotiaMod.
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_BaseValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_BasePct, Value[i], apply);
                            }
                        }
                        break;

                    case 14://吸血
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            // Code 14 passes apply straight through for EAID_XiXue in both the
                            // value and Pct forms.
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BaseValue, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_BasePct, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        break;
                }
            }
        }
        else if (InfoData.Info.buff_from == 2)//debuff
        {
            // This branch uses the same code table as the first, but every handler gets
            // EAM_AddValue or EAM_AddPct instead of the Base modifiers.
            for (int i = 0; i < BuffNature.Count; i++)
            {
                switch (BuffNature[i])
                {
                    case 0:
                        break;
                    case 1://血量
                        // HP here uses EAM_AddValue for type 1 and EAM_AddPct for type 2. As
                        // before, a call with apply false does nothing for HP.
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_AddValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_AddPct, Value[i], apply);
                            }
                        }
                        break;
                    case 2://物攻
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        // The popup amount keeps the sign from the config, so a negative Value
                        // here shows a drop on the HUD.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicAtk, Value[i]);
                        break;
                    case 3://魔攻
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicAtk, Value[i]);
                        break;
                    // 物防
                    case 4:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicDef, Value[i]);
                        break;
                    case 5:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicDef, Value[i]);
                        break;
                    case 6:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        break;
                    case 7:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_ShanBi, Value[i]);
                        break;
                    case 8:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 9:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 10:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        // The HUD again receives the negated amount: Value -10 on EAID_CritResis
                        // shows as EB_BaoJi +10.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, -Value[i]);
                        break;
                    case 11:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        break;
                    case 13://怒气
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                // Energy in this family uses EAM_AddValue or EAM_AddPct, and only
                                // when apply is true.
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_AddValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_AddPct, Value[i], apply);
                            }
                        }
                        break;
                    case 14://吸血
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddValue, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AddPct, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        break;
                }
            }
        }
        else if (InfoData.Info.buff_from == 3)//状态
        {
            // This branch is the third family: the EAM_AllValue and EAM_AllPct modifiers, with the
            // same per-code HUD requests as the branches above.
            for (int i = 0; i < BuffNature.Count; i++)
            {
                switch (BuffNature[i])
                {
                    case 0:
                        break;
                    case 1://血量
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                // HP uses EAM_AllValue or EAM_AllPct and, as in the other
                                // families, changes only when apply is true.
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_AllValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaHp(ActorController.EIxnotiaMod.EAM_AllPct, Value[i], apply);
                            }
                        }
                        break;
                    case 2://物攻
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_PhysicAttack, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicAtk, Value[i]);
                        break;
                    case 3://魔攻
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_MagicAttack, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicAtk, Value[i]);
                        break;
                    // 物防
                    case 4:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_PhysicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_PhysicDef, Value[i]);
                        break;
                    case 5:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_MagicDefense, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_MagicDef, Value[i]);
                        break;
                    case 6:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_Hit, Value[i], apply);
                        }
                        break;
                    case 7:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_ShanBi, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_ShanBi, Value[i]);
                        break;
                    case 8:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_BaoJi, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 9:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_BaoJiValue, Value[i], apply);
                        }
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, Value[i]);
                        break;
                    case 10:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_CritResis, Value[i], apply);
                        }
                        // The HUD is again given -Value[i], so Value 8 on EAID_CritResis shows as
                        // EB_BaoJi -8.
                        Globals.Instance.ActorMgr.HUDBuffMgr.RequestShow(Owner, EShowBuffType.EB_BaoJi, -Value[i]);
                        break;
                    case 11:
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_RealDamage, Value[i], apply);
                        }
                        break;
                    case 12://怒气
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_AllValue, Value[i], apply);
                            }
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            if (apply)
                            {
                                Owner.HandleIxnotiaEnergy(ActorController.EIxnotiaMod.EAM_AllPct, Value[i], apply);
                            }
                        }
                        break;
                    case 14://吸血
                        if (InfoData.Info.buff_nature_type == 1)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllValue, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        else if (InfoData.Info.buff_nature_type == 2)
                        {
                            Owner.HandleIxnotiaMod(ActorController.EIxnotiaMod.EAM_AllPct, ActorController.EIxnotiaID.EAID_XiXue, Value[i], apply);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Despawns the visual and sets addAction to null, so a second OnRemove finds null and does not
    /// despawn the same pooled object again. It touches only the visual, not the owner's stats.
    /// </summary>
    public void OnRemove()
    {
        if (addAction != null)
        {
            PoolMgr.Despawn(addAction);
            addAction = null;
        }
    }

    /// <summary>
    /// Counts a timed buff down by elapse and asks the owner to remove it once the remainder
    /// reaches zero or less. For example, duration 3 with elapse 1 per call reads 2, 1, 0, and the
    /// third call triggers Owner.RemoveBuff. Permanent buffs never expire here, and deleted ones
    /// are ignored.
    /// </summary>
    public void Update(float elapse)
    {
        if (Deleted) return;

        if (!permanent)
        {
            duration -= elapse;
            // Testing <= 0 instead of == 0 catches an elapse that overshoots, for example 0.5 left
            // minus 0.8 gives -0.3.
            if (duration <= 0)
            {
                Owner.RemoveBuff(this);
                // Returning right after RemoveBuff keeps this call from doing anything more with a
                // buff the owner has just been asked to drop.
                return;
            }
        }
    }
}

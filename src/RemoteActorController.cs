using UnityEngine;

/// <summary>
/// A unit of a fight the server computed (PVP, rogue-like): its HP, energy, buffs and deaths come
/// from the fight record the scene replays, and its casts and hits only show.
/// </summary>
public class RemoteActorController : IActorController
{
    public RemotePetDataEx RemotePetData;
    /// <summary>
    /// The hero's race (HERO_INFO.race); 0 for monsters.
    /// </summary>
    public uint Race;
    /// <summary>
    /// The race skill, set by ActorManager.AddRaceSkill.
    /// </summary>
    public SkillData raceSkillData;

    /// <summary>
    /// A shield effect is on the unit: hits on it show as absorbed.
    /// </summary>
    public bool IsAbsorb
    {
        get { return HasEffect(EFFECT_ABSORB); }
    }

    /// <summary>
    /// The recorded unit: HP and energy from the record's hero, side and boss mark from its row.
    /// </summary>
    internal void Init(RemotePetDataEx data, EFactionType faction)
    {
        RemotePetData = data;
        FactionType = faction;
        ActorType = data.isMonster ? EActorType.EMonster : EActorType.EPet;
        MaxHP = Mathf.Max(1, (int)data.heroData.d_hp);
        CurHP = MaxHP;
        CurEnergy = (int)data.heroData.d_energy;
        if (data.Info != null)
        {
            Race = (uint)data.Info.race;
        }
        if (data.monsterInfo != null)
        {
            IsBoss = data.monsterInfo.if_boos != 0;
        }
        AnimationCtrler.Play("idle", true);
    }

    /// <summary>
    /// HP carried over from an earlier fight of the run; 0 or less is a fallen unit.
    /// </summary>
    public void SetRemoteActorCurHp(int hp)
    {
        CurHP = Mathf.Min(hp, MaxHP);
        if (CurHP <= 0)
        {
            CheckDead();
        }
    }

    /// <summary>
    /// Plays the shield's hit.
    /// </summary>
    public void CastHuDunBeAttack()
    {
        AnimationCtrler.Play("hit", false);
    }
}

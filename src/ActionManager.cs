using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the casts of the fight. A cast spawns the skill's action object (its cast_act effect from
/// the pool); the ActionBase steps on it play the skill. A skill whose object holds no step gets
/// a MultiAttackAction that strikes hurt_times times, 0.15 s apart from 0.2 s on. Update runs the
/// steps every frame; when the last has finished the object goes back to the pool and the skill
/// may be cast again.
/// </summary>
public class ActionManager
{
    private const float FirstHitDelay = 0.2f;
    private const float HitGap = 0.15f;

    private class CastEntry
    {
        public SkillVariables variables;
        public List<ActionBase> actions = new List<ActionBase>();
        public Transform pooled;
        public GameObject created;
        /// <summary>
        /// A cast of the idle screen's show: it ends after showTimer and signals isUIAttackFinish.
        /// </summary>
        public bool isUI;
        public float showTimer;
    }

    private readonly List<CastEntry> casts = new List<CastEntry>();

    /// <summary>
    /// Plays skill from caster on target (at pos).
    /// </summary>
    public void PlayCastAction(IActorController caster, SkillData skill, IActorController target, Vector3 pos)
    {
        if (caster == null || skill == null || skill.Info == null)
        {
            return;
        }
        CastEntry entry = new CastEntry();
        entry.variables = new SkillVariables();
        entry.variables.skillCaster = caster;
        entry.variables.skillTarget = target;
        entry.variables.skillData = skill;
        entry.variables.targetPosition = pos;

        string actName = skill.Info.cast_act;
        if (!string.IsNullOrEmpty(actName) && actName != "0")
        {
            entry.pooled = PoolMgr.Spawn(actName, caster.transform.position, caster.transform.rotation);
            if (entry.pooled != null)
            {
                entry.actions.AddRange(entry.pooled.GetComponents<ActionBase>());
            }
        }
        if (entry.actions.Count == 0)
        {
            entry.created = new GameObject("SkillAction_" + skill.Info.ID);
            MultiAttackAction hits = entry.created.AddComponent<MultiAttackAction>();
            int count = Mathf.Max(1, skill.Info.hurt_times);
            for (int i = 0; i < count; i++)
            {
                hits.DelayDamages.Add(FirstHitDelay + HitGap * i);
            }
            entry.actions.Add(hits);
        }

        casts.Add(entry);
        for (int i = 0; i < entry.actions.Count; i++)
        {
            entry.actions[i].Play(entry.variables);
        }
    }

    /// <summary>
    /// The idle screen's show of an attack: the caster plays its attack for the skill's play time
    /// (half a second at least), then ActorManager.isUIAttackFinish is set. It hurts no one.
    /// </summary>
    public void PlayCastUIAction(ActorController caster, SkillData skill, ActorController target, Vector3 pos)
    {
        CastEntry entry = new CastEntry();
        entry.isUI = true;
        entry.variables = new SkillVariables();
        entry.variables.skillCaster = caster;
        entry.variables.skillTarget = target;
        entry.variables.skillData = skill;
        entry.variables.targetPosition = pos;
        entry.showTimer = 0.5f;
        if (skill != null && skill.Info != null)
        {
            entry.showTimer = Mathf.Max(0.5f, skill.Info.play_skill);
            string anim = skill.Info.attack_act;
            if (caster != null)
            {
                caster.AnimationCtrler.Play(string.IsNullOrEmpty(anim) || anim == "0" ? "attack" : anim, false);
            }
        }
        if (target != null)
        {
            target.AnimationCtrler.Play("hit", false);
        }
        casts.Add(entry);
    }

    public void Update(float elapse)
    {
        if (casts.Count == 0)
        {
            return;
        }
        List<CastEntry> list = new List<CastEntry>(casts);
        for (int i = 0; i < list.Count; i++)
        {
            CastEntry entry = list[i];
            bool done;
            if (entry.isUI)
            {
                entry.showTimer -= elapse;
                done = entry.showTimer <= 0f;
                if (done)
                {
                    Globals.Instance.ActorMgr.isUIAttackFinish = true;
                }
            }
            else
            {
                done = true;
                for (int j = 0; j < entry.actions.Count; j++)
                {
                    ActionBase action = entry.actions[j];
                    if (action == null || action.IsFinished)
                    {
                        continue;
                    }
                    action.Tick(elapse);
                    if (!action.IsFinished)
                    {
                        done = false;
                    }
                }
            }
            if (done)
            {
                End(entry);
            }
        }
    }

    /// <summary>
    /// Breaks off the casts of caster that may be broken off.
    /// </summary>
    internal void Interrupt(IActorController caster)
    {
        for (int i = 0; i < casts.Count; i++)
        {
            if (casts[i].variables.skillCaster != caster)
            {
                continue;
            }
            for (int j = 0; j < casts[i].actions.Count; j++)
            {
                if (casts[i].actions[j] != null && casts[i].actions[j].interrupt)
                {
                    casts[i].variables.interrupted = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Drops every cast (the fight is over).
    /// </summary>
    internal void Clear()
    {
        List<CastEntry> list = new List<CastEntry>(casts);
        for (int i = 0; i < list.Count; i++)
        {
            list[i].variables.interrupted = true;
            End(list[i]);
        }
        casts.Clear();
    }

    private void End(CastEntry entry)
    {
        casts.Remove(entry);
        if (entry.pooled != null)
        {
            PoolMgr.Despawn(entry.pooled);
        }
        if (entry.created != null)
        {
            Object.Destroy(entry.created);
        }
        SkillData skill = entry.variables.skillData;
        if (skill != null)
        {
            skill.isPlaying = false;
        }
        ActorController caster = entry.variables.skillCaster as ActorController;
        if (caster != null)
        {
            caster.OnCastActionEnd(skill);
        }
    }
}

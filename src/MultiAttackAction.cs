/*
 * Skill action that deals a skill's damage as several timed hits. DoAction casts the skill once,
 * capturing its targets, and turns the cumulative hit times in DelayDamages into gaps between
 * hits. UpdateAction counts each gap down and plays the damage effect on every captured target at
 * each hit. It finishes after the last hit or when interrupted.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Game/Action/MutilDamageAction")]
public class MultiAttackAction : ActionBase {
	public List<float> DelayDamages = new List<float>();
	private List<float> EndDelayDamages = new List<float>();
	

	private float timer;

	private int index;
	List<IActorController> cacheTarget = new List<IActorController>();
	void Awake()
	{
		interrupt = true;
	}
	
	protected override void DoAction()
	{
		index = 0;
		variables.skillCaster.OnSkillCast(variables.skillData, variables.skillTarget,
            variables.targetPosition, index, out cacheTarget);

		EndDelayDamages.Clear();
		// DelayDamages holds times measured from the start, so [0.2, 0.5, 0.9] becomes the gaps
		// [0.2, 0.3, 0.4].
		for (int i = 0; i < DelayDamages.Count; i++)
		{
            float value = DelayDamages[i];

            if(i != 0)
            {
                value = value - DelayDamages[i - 1];
            }

            // EndDelayDamages is cleared before this loop, so each DoAction builds its gaps anew.
            EndDelayDamages.Add (value);
		}

		// With no hit times, index 0 already reaches the count, so the action ends right after the
		// cast.
		if (index >= DelayDamages.Count)
		{
			Finish ();
			return;
		}

        // Skill type 3 scales each gap by attack speed: a 0.3 s gap at AttackSpeed 1.5 waits 0.2
        // s.
        if (variables.skillData != null &&variables.skillData.Info != null&&variables.skillData.Info.skl_type == 3)
        {
            timer = EndDelayDamages[index] / variables.skillCaster.AttackSpeed;
        }
        else
        {
            timer = EndDelayDamages[index];
        }		
	}
	
	protected override void UpdateAction(float elapse)
	{
		if (variables == null || variables.IsInterrupted())
		{
			Finish();
			return;
		}
		
		timer -= elapse;
		if (timer <= 0f)
        {
            // Every hit reuses the targets captured at cast time and passes the hit index to the
            // effect.
            if (cacheTarget != null && cacheTarget.Count != 0)
            {
                for (int i = 0; i < cacheTarget.Count; i++)
                {
                    variables.skillCaster.PlayDamageEffect(variables.skillData, cacheTarget[i], index);
                }
            }
            index++;
			if (index >= EndDelayDamages.Count)
			{
				Finish ();
				return;
			}

            if (variables.skillData != null && variables.skillData.Info != null && variables.skillData.Info.skl_type == 3)
            {
                timer = EndDelayDamages[index]/variables.skillCaster.AttackSpeed;
            }
            else
            {
                timer = EndDelayDamages[index];
            }
		}
	}
}

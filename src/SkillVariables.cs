using UnityEngine;

/// <summary>
/// The parameters of one cast, shared by the actions that play it.
/// </summary>
public class SkillVariables
{
    public IActorController skillCaster;
    public IActorController skillTarget;
    public SkillData skillData;
    public Vector3 targetPosition;

    internal bool interrupted;

    /// <summary>
    /// True once the cast was broken off (the combat ended), or its caster is gone or dead.
    /// </summary>
    public bool IsInterrupted()
    {
        if (interrupted)
        {
            return true;
        }
        return skillCaster == null || skillCaster.IsDead;
    }
}

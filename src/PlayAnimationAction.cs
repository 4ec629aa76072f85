/// <summary>
/// Plays one of a skill's animations on its caster.
/// </summary>
public static class PlayAnimationAction
{
    /// <summary>
    /// An empty name or "0" plays nothing.
    /// </summary>
    public static void PlayAnimation(SkillVariables variables, string animationName)
    {
        if (variables == null || variables.skillCaster == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(animationName) || animationName == "0")
        {
            return;
        }
        variables.skillCaster.AnimationCtrler.Play(animationName, false);
    }
}

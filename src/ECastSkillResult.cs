/// <summary>
/// What a cast request came to: cast now, kept to be cast when the skill playing ends, or refused
/// (the skill is cooling down, or the caster cannot act).
/// </summary>
public enum ECastSkillResult
{
    ECSR_Sucess,
    ECSR_Cache,
    ECSR_NotCoolDown,
}

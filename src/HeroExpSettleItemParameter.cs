using PublicMessage;

/// <summary>
/// A hero's experience after a fight, for CommonHeroExpSettle: the hero before and after the
/// fight, and the experience the fight gave it.
/// </summary>
public class HeroExpSettleItemParameter
{
    public uint acquireExp;
    public msgHeroInfo beforeHeroInfo;
    public msgHeroInfo afterHeroInfo;
}

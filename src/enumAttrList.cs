/// <summary>
/// Keys of the player's attributes (MainCtroller.GetUserAttr) that the goddess window reads for
/// its unlock conditions and donation totals. The keys 1001, 2001+, 4002+ and 5002..5060 are
/// taken by the activities, the quests and the guide; these follow from 5100.
/// </summary>
public enum enumAttrList
{
    /// <summary>
    /// Level reached by the team captain.
    /// </summary>
    enumMASTER_LEVEL = 5100,
    /// <summary>
    /// Unix time until which the last experience chapter counts as cleared.
    /// </summary>
    e_AttrLastTypeExperienceChapter = 5101,
    /// <summary>
    /// Arena wins in total.
    /// </summary>
    e_AttrArenaWinTotalTime = 5102,
    /// <summary>
    /// Counter-attack tournament titles.
    /// </summary>
    e_AttrTopFightArenaWin = 5103,
    /// <summary>
    /// Champion league titles.
    /// </summary>
    e_AttrChampionArenaWin = 5104,
    /// <summary>
    /// Guild war attacks won.
    /// </summary>
    e_AttrUnionAttackArenaWin = 5105,
    /// <summary>
    /// Highest stage of the endless dream.
    /// </summary>
    e_AttrEndlessLevel = 5106,
    /// <summary>
    /// Unix time until which the guard experience counts as cleared at its top floor.
    /// </summary>
    e_AttrLastTypeExperienceGuards = 5107,
    /// <summary>
    /// Highest floor of the nine-soul secret realm.
    /// </summary>
    e_AttrDarkCasinoWin = 5108,
    /// <summary>
    /// What the player has donated to the goddess.
    /// </summary>
    e_AttrGoddessDonate = 5109,
    /// <summary>
    /// The player's goddess contribution (the contribution rank's value).
    /// </summary>
    e_AttrGoddessContr = 5110,
}

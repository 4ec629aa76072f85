/// <summary>
/// Hero races whose race skill the combat replays treat apart (HERO_INFO.race, the numbers of
/// CardRoleRace): the mountain race casts its skill at a target, the desert race's skill brings a
/// hidden actor out.
/// </summary>
public enum ERace
{
    ERACE_mountain = 1,
    ERACE_desertness = 6,
}

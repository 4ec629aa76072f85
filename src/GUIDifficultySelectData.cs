using cylemex;

/// <summary>
/// The message of GUIDifficultyDesPopUp: the copy map (one difficulty of a copy), the attempts a
/// day gives its chapter before any bought ones (combatTimes), and whether the map may be swept.
/// </summary>
public class GUIDifficultySelectData
{
    public ACTIVEMAP Info;
    public uint combatTimes;
    public bool isCanSweep;
}

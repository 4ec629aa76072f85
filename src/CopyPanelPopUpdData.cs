using System.Collections.Generic;
using cylemex;

/// <summary>
/// The message of the copy popups below the entrances (GUIDifficultySelectPopUp,
/// GUILoopCopyType1PopUp, GUILoopCopyType2PopUp). activeMapInfo is the first map of a copy's
/// chain of difficulties (or, from a get-way jump, the map to show); slot is the copy's place on
/// its entrance; TimesSlot the index into CopySubSystem.copyMaxCombatTimes of its daily attempts.
/// A weekly group (isLoopCopy) also carries its maps (mapList, the first map of each copy) and the
/// attempts of the copies open today: combatTimes allowed, fightTimes used.
/// </summary>
public class CopyPanelPopUpdData
{
    public ACTIVEMAP activeMapInfo;
    public int slot;
    public int TimesSlot;
    public bool isLoopCopy;
    public uint fightTimes;
    public uint combatTimes;
    public List<uint> mapList;
}

using cylemex;

/// <summary>
/// 周常副本(轮换): the weekly copies that take turns through the week. The message is the group's
/// CopyPanelPopUpdData (mapList: the first map of each copy; TimesSlot: the slot of the first).
/// A row (a copy of the CopyItem template, named Copy0, Copy1, ...) shows the copy's name and
/// whether it is open today (its start holds today's server weekday); the attempts the group has
/// left show above. A tap on an open copy shows its difficulties (GUIDifficultySelectPopUp, with
/// the copy's own slot); a closed one alerts.
/// </summary>
public class GUILoopCopyType1PopUp : GUILoopCopyTypePopUp
{
    protected override void OpenCopy(int index, ACTIVEMAP map)
    {
        CopyPanelPopUpdData data = new CopyPanelPopUpdData();
        data.activeMapInfo = map;
        data.slot = index;
        data.TimesSlot = groupData.TimesSlot + index;
        data.isLoopCopy = true;
        data.mapList = groupData.mapList;
        data.combatTimes = groupData.combatTimes;
        data.fightTimes = groupData.fightTimes;
        GUIPopupManager.Instance.CreatePopup<GUIDifficultySelectPopUp>(null, data);
    }
}

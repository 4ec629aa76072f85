using cylemex;

/// <summary>
/// 周常副本(首领): the weekly boss copies, one fight each. The message is the group's
/// CopyPanelPopUpdData (mapList: the boss maps; TimesSlot: the slot of the first). A row (a copy of
/// the CopyItem template, named Copy0, Copy1, ...) shows the boss map's name and whether it is
/// open today; the attempts the group has left show above. A tap on an open boss shows its
/// details (GUIDifficultyDesPopUp, without sweeping: a boss fight is scored by the damage done,
/// not by stars); a closed one alerts.
/// </summary>
public class GUILoopCopyType2PopUp : GUILoopCopyTypePopUp
{
    protected override void OpenCopy(int index, ACTIVEMAP map)
    {
        uint[] maxTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes;
        int slot = groupData.TimesSlot + index;
        GUIDifficultySelectData data = new GUIDifficultySelectData();
        data.Info = map;
        data.combatTimes = slot >= 0 && slot < maxTimes.Length ? maxTimes[slot] : 0;
        data.isCanSweep = false;
        GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, data);
    }
}

using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// 周常副本(首领): the weekly boss copies, one fight each. The message is the group's
/// CopyPanelPopUpdData (mapList: the boss maps; TimesSlot: the slot of the first). A row (a copy of
/// the CopyItem template, named Copy0, Copy1, ...) shows the boss map's name and whether it is
/// open today; the attempts the group has left show above. A tap on an open boss shows its
/// details (GUIDifficultyDesPopUp, without sweeping: a boss fight is scored by the damage done,
/// not by stars); a closed one alerts.
/// </summary>
public class GUILoopCopyType2PopUp : GUIPopupBase
{
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UILabel timesLabel;
    private UIGrid copyGrid;
    private GameObject copyItem;                        //首领模板

    private CopyPanelPopUpdData groupData;
    private List<ACTIVEMAP> copyMaps = new List<ACTIVEMAP>();
    private float refreshTimer;

    public override void OnInit(object message = null)
    {
        groupData = message as CopyPanelPopUpdData;
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        timesLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TimesLabel", true);
        copyGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        copyItem = GameUtils.FindDeepChild(gameObject, "CopyItem").gameObject;
        copyItem.SetActive(false);
        EventDelegate.Add(backBtn.onClick, BackClick);
        if (groupData == null || groupData.mapList == null)
        {
            timesLabel.text = string.Empty;
            return;
        }

        string weekTime = GameUtils.ServerWeekDayTimeFormat(LocalPlayer.mInstance.GetTimeStamp());
        for (int i = 0; i < groupData.mapList.Count; i++)
        {
            int index = i;
            ACTIVEMAP map = Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(groupData.mapList[i]);
            copyMaps.Add(map);
            GameObject row = NGUITools.AddChild(copyGrid.gameObject, copyItem);
            row.name = "Copy" + i;
            row.SetActive(true);
            bool isOpen = IsOpen(map, weekTime);
            GameUtils.FindDeepChild<UILabel>(row, "Name", true).text = map != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(map.name) : string.Empty;
            GameUtils.FindDeepChild(row, "Open").gameObject.SetActive(isOpen);
            GameUtils.FindDeepChild(row, "Close").gameObject.SetActive(!isOpen);
            UIEventListener.Get(row).onClick = (GameObject go) => { CopyClick(index); };
        }
        copyGrid.Reposition();
        RefreshTimes();
    }

    private void Update()
    {
        refreshTimer -= Time.deltaTime;
        if (refreshTimer > 0f || groupData == null || groupData.mapList == null)
        {
            return;
        }
        refreshTimer = RefreshInterval;
        RefreshTimes();
    }

    private void RefreshTimes()
    {
        GUILoopCopyPanelPopUp.CountGroupTimes(groupData.mapList, groupData.TimesSlot, out groupData.combatTimes, out groupData.fightTimes);
        timesLabel.text = Mathf.Max((int)groupData.combatTimes - (int)groupData.fightTimes, 0).ToString();
    }

    private static bool IsOpen(ACTIVEMAP map, string weekTime)
    {
        return map != null && map.start != null && map.start.Contains(weekTime);
    }

    private void CopyClick(int index)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        ACTIVEMAP map = copyMaps[index];
        if (!IsOpen(map, GameUtils.ServerWeekDayTimeFormat(LocalPlayer.mInstance.GetTimeStamp())))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("copyPanel_NotOpen"), 1.5f, 20);
            return;
        }
        uint[] maxTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes;
        int slot = groupData.TimesSlot + index;
        GUIDifficultySelectData data = new GUIDifficultySelectData();
        data.Info = map;
        data.combatTimes = slot >= 0 && slot < maxTimes.Length ? maxTimes[slot] : 0;
        data.isCanSweep = false;
        GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, data);
    }

    private void BackClick()
    {
        DoClose();
    }
}

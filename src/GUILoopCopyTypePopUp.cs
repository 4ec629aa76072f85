using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// 周常副本: what the two weekly copy groups share. The message is the group's
/// CopyPanelPopUpdData (mapList, TimesSlot: the slot of the first). A row (a copy of the CopyItem
/// template, named Copy0, Copy1, ...) shows the map's name and whether it is open today (its start
/// holds today's server weekday); the attempts the group has left show above. A tap on a closed
/// copy alerts; an open one is handed to OpenCopy.
/// </summary>
public abstract class GUILoopCopyTypePopUp : GUIPopupBase
{
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UILabel timesLabel;
    private UIGrid copyGrid;
    private GameObject copyItem;                        //副本模板

    protected CopyPanelPopUpdData groupData;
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
        OpenCopy(index, map);
    }

    protected abstract void OpenCopy(int index, ACTIVEMAP map);

    private void BackClick()
    {
        DoClose();
    }
}

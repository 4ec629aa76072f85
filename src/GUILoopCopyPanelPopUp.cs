using System.Collections.Generic;
using cylemex;
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 周常副本: the entrance of the weekly copies, two groups. Type1Btn opens the four copies that take
/// turns through the week (230019, 230024, 230029, 230034; daily attempts from slot 3 of
/// CopySubSystem.copyMaxCombatTimes) in GUILoopCopyType1PopUp, Type2Btn the two boss copies
/// (230039, 230040; from slot 7) in GUILoopCopyType2PopUp. Each button shows the attempts its
/// group has left today; only the copies open today (their start holds today's weekday) count.
/// </summary>
public class GUILoopCopyPanelPopUp : GUIPopupBase
{
    private static readonly uint[] Type1Maps = { 230019, 230024, 230029, 230034 };
    private static readonly uint[] Type2Maps = { 230039, 230040 };
    private const int Type1TimesSlot = 3;
    private const int Type2TimesSlot = 7;
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UIButton type1Btn;
    private UIButton type2Btn;
    private UILabel type1Times;
    private UILabel type2Times;
    private float refreshTimer;

    public override void OnInit(object message = null)
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        type1Btn = GameUtils.FindDeepChild<UIButton>(gameObject, "Type1Btn", true);
        type2Btn = GameUtils.FindDeepChild<UIButton>(gameObject, "Type2Btn", true);
        type1Times = GameUtils.FindDeepChild<UILabel>(type1Btn.gameObject, "Times", true);
        type2Times = GameUtils.FindDeepChild<UILabel>(type2Btn.gameObject, "Times", true);
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(type1Btn.onClick, Type1Click);
        EventDelegate.Add(type2Btn.onClick, Type2Click);
        RefreshTimes();
    }

    private void Update()
    {
        refreshTimer -= Time.deltaTime;
        if (refreshTimer > 0f)
        {
            return;
        }
        refreshTimer = RefreshInterval;
        RefreshTimes();
    }

    private void RefreshTimes()
    {
        type1Times.text = LeftTimes(CreateData(Type1Maps, Type1TimesSlot)).ToString();
        type2Times.text = LeftTimes(CreateData(Type2Maps, Type2TimesSlot)).ToString();
    }

    private void Type1Click()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUILoopCopyType1PopUp>(null, CreateData(Type1Maps, Type1TimesSlot));
    }

    private void Type2Click()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUILoopCopyType2PopUp>(null, CreateData(Type2Maps, Type2TimesSlot));
    }

    private void BackClick()
    {
        DoClose();
    }

    /// <summary>
    /// The message of a group's popup, as CopySubSystem builds it for a get-way jump: the group's
    /// first copy, its slot, its copies and today's attempts.
    /// </summary>
    private static CopyPanelPopUpdData CreateData(uint[] maps, int timesSlot)
    {
        CopyPanelPopUpdData data = new CopyPanelPopUpdData();
        data.mapList = new List<uint>(maps);
        data.activeMapInfo = Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(maps[0]);
        data.TimesSlot = timesSlot;
        data.isLoopCopy = true;
        CountGroupTimes(data.mapList, timesSlot, out data.combatTimes, out data.fightTimes);
        return data;
    }

    private static int LeftTimes(CopyPanelPopUpdData data)
    {
        return Mathf.Max((int)data.combatTimes - (int)data.fightTimes, 0);
    }

    /// <summary>
    /// Today's attempts of a weekly group. Each copy open today (its start holds today's server
    /// weekday) brings the daily attempts of its slot (firstSlot, firstSlot + 1, ... in the order
    /// of mapList) and the ones bought for its chapter (combatTimes), and its chapter's fights
    /// (fightTimes). Example: two open copies of 3 attempts, one with 2 bought and 1 fought, give
    /// 8 and 1.
    /// </summary>
    internal static void CountGroupTimes(List<uint> mapList, int firstSlot, out uint combatTimes, out uint fightTimes)
    {
        combatTimes = 0;
        fightTimes = 0;
        CopySubSystem copySystem = LocalPlayer.mInstance.mCopySubSystem;
        string weekTime = GameUtils.ServerWeekDayTimeFormat(LocalPlayer.mInstance.GetTimeStamp());
        for (int i = 0; i < mapList.Count; i++)
        {
            ACTIVEMAP map = Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(mapList[i]);
            if (map == null || map.start == null || !map.start.Contains(weekTime))
            {
                continue;
            }
            int slot = firstSlot + i;
            if (slot >= 0 && slot < copySystem.copyMaxCombatTimes.Length)
            {
                combatTimes += copySystem.copyMaxCombatTimes[slot];
            }
            msgCopyChapterInfo chapterInfo;
            copySystem.copyChapterInfoDic.TryGetValue(map.chapterid, out chapterInfo);
            if (chapterInfo != null)
            {
                combatTimes += chapterInfo.u_buycount;
                fightTimes += chapterInfo.u_fightcount;
            }
        }
    }
}

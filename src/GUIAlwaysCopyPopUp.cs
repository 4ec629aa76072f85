using cylemex;
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 日常副本: the three always-open copies, each a chain of difficulties starting at 230001, 230007
/// and 230013 (the chains CopySubSystem knows). A row (a copy of the CopyItem template, named
/// Copy0 to Copy2) shows the copy's name and the attempts its chapter has left today: the daily
/// attempts of its slot (CopySubSystem.copyMaxCombatTimes[slot]) plus the bought ones, less the
/// fought ones. A tap opens GUIDifficultySelectPopUp on the copy.
/// </summary>
public class GUIAlwaysCopyPopUp : GUIPopupBase
{
    /// <summary>
    /// The first map of each copy; the index is the copy's slot.
    /// </summary>
    private static readonly uint[] CopyStartMaps = { 230001, 230007, 230013 };

    /// <summary>
    /// Seconds between two readings of the attempts, which the popups above change.
    /// </summary>
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UIGrid copyGrid;
    private GameObject copyItem;                        //副本模板
    private UILabel[] timesLabels;
    private ACTIVEMAP[] copyMaps;
    private float refreshTimer;

    public override void OnInit(object message = null)
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        copyGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        copyItem = GameUtils.FindDeepChild(gameObject, "CopyItem").gameObject;
        copyItem.SetActive(false);
        EventDelegate.Add(backBtn.onClick, BackClick);

        copyMaps = new ACTIVEMAP[CopyStartMaps.Length];
        timesLabels = new UILabel[CopyStartMaps.Length];
        for (int i = 0; i < CopyStartMaps.Length; i++)
        {
            int slot = i;
            copyMaps[i] = Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(CopyStartMaps[i]);
            GameObject row = NGUITools.AddChild(copyGrid.gameObject, copyItem);
            row.name = "Copy" + i;
            row.SetActive(true);
            UILabel nameLabel = GameUtils.FindDeepChild<UILabel>(row, "Name", true);
            nameLabel.text = copyMaps[i] != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(copyMaps[i].name) : string.Empty;
            timesLabels[i] = GameUtils.FindDeepChild<UILabel>(row, "Times", true);
            UIEventListener.Get(row).onClick = (GameObject go) => { CopyClick(slot); };
        }
        copyGrid.Reposition();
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
        CopySubSystem copySystem = LocalPlayer.mInstance.mCopySubSystem;
        for (int i = 0; i < copyMaps.Length; i++)
        {
            if (copyMaps[i] == null)
            {
                timesLabels[i].text = string.Empty;
                continue;
            }
            int times = i < copySystem.copyMaxCombatTimes.Length ? (int)copySystem.copyMaxCombatTimes[i] : 0;
            msgCopyChapterInfo chapterInfo;
            copySystem.copyChapterInfoDic.TryGetValue(copyMaps[i].chapterid, out chapterInfo);
            if (chapterInfo != null)
            {
                times += (int)chapterInfo.u_buycount - (int)chapterInfo.u_fightcount;
            }
            timesLabels[i].text = Mathf.Max(times, 0).ToString();
        }
    }

    private void CopyClick(int slot)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (copyMaps[slot] == null)
        {
            return;
        }
        CopyPanelPopUpdData data = new CopyPanelPopUpdData();
        data.activeMapInfo = copyMaps[slot];
        data.slot = slot;
        data.TimesSlot = slot;
        data.isLoopCopy = false;
        GUIPopupManager.Instance.CreatePopup<GUIDifficultySelectPopUp>(null, data);
    }

    private void BackClick()
    {
        DoClose();
    }
}

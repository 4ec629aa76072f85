using System.Collections.Generic;
using cylemex;
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 难度选择: the difficulties of one copy. The message is a CopyPanelPopUpdData whose activeMapInfo
/// is the copy's first map; the chain of difficulties follows unlock_map from it. A row (a copy
/// of the DifficultyItem template, named Difficulty0, Difficulty1, ...) shows the map's name and
/// the stars of its best clear; the first difficulty is open, each later one opens when the one
/// before has three stars, and the map CopySubSystem.unLockID names (just opened by a three-star
/// clear) plays its unlock effect once. The attempts left show above the list: those of the
/// copy's chapter, or for a weekly copy (isLoopCopy) those its group has left today.
/// A tap on an open row shows GUIDifficultyDesPopUp with the daily attempts of the copy's slot
/// (TimesSlot); a locked row alerts.
/// </summary>
public class GUIDifficultySelectPopUp : GUIPopupBase
{
    /// <summary>
    /// Upper bound on a chain's length, against a loop in the table's unlock links.
    /// </summary>
    private const int MaxDifficulty = 20;
    private const float RefreshInterval = 0.5f;

    private UIButton backBtn;
    private UILabel titleLabel;
    private UILabel timesLabel;                         //剩余次数
    private UIScrollView scrollView;
    private UIGrid difficultyGrid;
    private GameObject difficultyItem;                  //难度模板

    private CopyPanelPopUpdData copyData;
    private List<ACTIVEMAP> difficultyMaps = new List<ACTIVEMAP>();
    private List<GameObject> rows = new List<GameObject>();
    private float refreshTimer;

    public override void OnInit(object message = null)
    {
        copyData = message as CopyPanelPopUpdData;
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        timesLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TimesLabel", true);
        scrollView = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View", true);
        difficultyGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        difficultyItem = GameUtils.FindDeepChild(gameObject, "DifficultyItem").gameObject;
        difficultyItem.SetActive(false);
        EventDelegate.Add(backBtn.onClick, BackClick);

        if (copyData == null || copyData.activeMapInfo == null)
        {
            titleLabel.text = string.Empty;
            timesLabel.text = string.Empty;
            return;
        }
        titleLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(copyData.activeMapInfo.name);
        InitDifficulty();
        RefreshState();
    }

    private void Update()
    {
        refreshTimer -= Time.deltaTime;
        if (refreshTimer > 0f || copyData == null || copyData.activeMapInfo == null)
        {
            return;
        }
        refreshTimer = RefreshInterval;
        RefreshState();
    }

    private void InitDifficulty()
    {
        ACTIVEMAP map = copyData.activeMapInfo;
        while (map != null && difficultyMaps.Count < MaxDifficulty)
        {
            difficultyMaps.Add(map);
            map = map.unlock_map != 0 ? Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(map.unlock_map) : null;
        }
        for (int i = 0; i < difficultyMaps.Count; i++)
        {
            int index = i;
            GameObject row = NGUITools.AddChild(difficultyGrid.gameObject, difficultyItem);
            row.name = "Difficulty" + i;
            row.SetActive(true);
            row.AddComponent<UIDragScrollView>().scrollView = scrollView;
            GameUtils.FindDeepChild<UILabel>(row, "Name", true).text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(difficultyMaps[i].name);
            UIEventListener.Get(row).onClick = (GameObject go) => { DifficultyClick(index); };
            rows.Add(row);
        }
        difficultyGrid.Reposition();
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Stars, locks and the attempts left, read again from CopySubSystem.
    /// </summary>
    private void RefreshState()
    {
        CopySubSystem copySystem = LocalPlayer.mInstance.mCopySubSystem;
        for (int i = 0; i < rows.Count; i++)
        {
            uint star = GetStar(difficultyMaps[i].mapid);
            for (int j = 0; j < 3; j++)
            {
                GameUtils.FindDeepChild(rows[i], "Star" + j).gameObject.SetActive(j < star);
            }
            GameUtils.FindDeepChild(rows[i], "Lock").gameObject.SetActive(!IsUnlocked(i));
            GameObject unlockEffect = GameUtils.FindDeepChild(rows[i], "UnlockEffect").gameObject;
            if (copySystem.unLockID != 0 && copySystem.unLockID == difficultyMaps[i].mapid)
            {
                copySystem.unLockID = 0;
                unlockEffect.SetActive(false);
                unlockEffect.SetActive(true);
            }
        }

        int times;
        if (copyData.isLoopCopy && copyData.mapList != null)
        {
            // A weekly copy shares the attempts of its group; the group's first slot lies slot
            // places before this copy's own.
            GUILoopCopyPanelPopUp.CountGroupTimes(copyData.mapList, copyData.TimesSlot - copyData.slot, out copyData.combatTimes, out copyData.fightTimes);
            times = (int)copyData.combatTimes - (int)copyData.fightTimes;
        }
        else
        {
            times = (int)DailyTimes();
            msgCopyChapterInfo chapterInfo;
            copySystem.copyChapterInfoDic.TryGetValue(copyData.activeMapInfo.chapterid, out chapterInfo);
            if (chapterInfo != null)
            {
                times += (int)chapterInfo.u_buycount - (int)chapterInfo.u_fightcount;
            }
        }
        timesLabel.text = Mathf.Max(times, 0).ToString();
    }

    /// <summary>
    /// The first difficulty is always open; a later one once the one before has three stars.
    /// </summary>
    private bool IsUnlocked(int index)
    {
        return index == 0 || GetStar(difficultyMaps[index - 1].mapid) >= 3;
    }

    private uint GetStar(uint mapId)
    {
        msgCopyMapInfo mapInfo;
        LocalPlayer.mInstance.mCopySubSystem.copyMapInfoDic.TryGetValue(mapId, out mapInfo);
        return mapInfo != null ? mapInfo.u_star : 0;
    }

    /// <summary>
    /// The daily attempts of the copy's slot; 0 for a slot the setting does not hold.
    /// </summary>
    private uint DailyTimes()
    {
        uint[] maxTimes = LocalPlayer.mInstance.mCopySubSystem.copyMaxCombatTimes;
        if (copyData.TimesSlot < 0 || copyData.TimesSlot >= maxTimes.Length)
        {
            return 0;
        }
        return maxTimes[copyData.TimesSlot];
    }

    private void DifficultyClick(int index)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (!IsUnlocked(index))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("copyPanel_Lock"), 1.5f, 20);
            return;
        }
        GUIDifficultySelectData data = new GUIDifficultySelectData();
        data.Info = difficultyMaps[index];
        data.combatTimes = DailyTimes();
        data.isCanSweep = true;
        GUIPopupManager.Instance.CreatePopup<GUIDifficultyDesPopUp>(null, data);
    }

    private void BackClick()
    {
        DoClose();
    }
}

/*
 * Lists the guild copies, one row each, built from a hidden template. The rows show the copy's
 * stars and its fights left today, and each row has a challenge button. The list comes from the
 * session data, or from GuildManager's copy list when the data is not such a list. Rows are
 * rebuilt in full from the list. A challenge with fights left opens team selection in GuildCopy
 * mode with the copy's map id.
 */
using System.Collections.Generic;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

/// <summary>
/// The guild copies (List&lt;msgUnionCopyInfo&gt;), one copy of the CopyItem template each: the
/// copy's name (GUILDMAP), its stars, the fights left today (MAP_INFO.cost_day of the same id a day,
/// plus those bought, when set) and the challenge button, which opens the team selection for that
/// copy whose start asks GuildManager for the fight. Come back to without data (from the team
/// selection), it shows GuildManager's copies.
/// </summary>
public class GUIGuildCopyPanel : GameUISession
{
    private const int MaxStar = 3;

    private UIButton backBtn;
    private UIGrid copyGrid;
    private GameObject copyItem;
    private UILabel noCopyLabel;

    private List<msgUnionCopyInfo> copyList;

    protected override void OnPostLoadGUI(object data = null)
    {
        // A null or differently typed data (coming back from the team selection) falls back to
        // GuildManager's list.
        copyList = data as List<msgUnionCopyInfo> ?? MainCtroller._instance.guildManager.guildCopyList;
        InitObject();
        EventDelegate.Add(backBtn.onClick, OnBackClick);
        RefreshCopyGrid();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        copyGrid = transform.Find("CopyScroll/Grid").GetComponent<UIGrid>();
        copyItem = GameUtils.FindDeepChild(gameObject, "CopyItem").gameObject;
        // The template stays hidden; only its active copies show as rows.
        copyItem.SetActive(false);
        noCopyLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NoCopyLabel", true);
    }

    private void RefreshCopyGrid()
    {
        // Old rows go first, so a rebuild never doubles them.
        NGUITools.DestroyChildren(copyGrid.transform);
        for (int i = 0; i < copyList.Count; i++)
        {
            GameObject row = NGUITools.AddChild(copyGrid.gameObject, copyItem);
            row.SetActive(true);
            row.name = copyList[i].u_mapid.ToString();
            RefreshCopyItem(row, copyList[i]);
        }
        // The grid lays out its rows on its next update, not at once.
        copyGrid.repositionNow = true;
        noCopyLabel.text = copyList.Count == 0 ? Singleton<StringManager>.Instance.GetString("GuildCopyNone") : string.Empty;
    }

    private void RefreshCopyItem(GameObject row, msgUnionCopyInfo copy)
    {
        GUILDMAP mapConfig = Singleton<ExcelReadManager>.Instance.GetGuildMapInfoById(copy.u_mapid);
        row.transform.Find("Name").GetComponent<UILabel>().text = mapConfig != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mapConfig.name) : copy.u_mapid.ToString();
        Transform stars = row.transform.Find("Star");
        for (int i = 0; i < MaxStar; i++)
        {
            // Children are named Star1 to Star3, so u_star 2 shows Star1 and Star2.
            stars.Find("Star" + (i + 1)).gameObject.SetActive(i < copy.u_star);
        }

        int maxCount = FightsADay(copy);
        UILabel countLabel = row.transform.Find("Count").GetComponent<UILabel>();
        // With a daily limit the label reads left/total, e.g. cost_day 3, bought 1, fought 2 gives
        // "2/4"; without one it shows only the fights done.
        if (maxCount > 0)
        {
            countLabel.text = string.Format("{0}/{1}", FightsLeft(copy), maxCount + copy.u_buycount);
        }
        else
        {
            countLabel.text = copy.u_fightcount.ToString();
        }
        // The lambda keeps this row's own copy, so each button challenges its own map.
        UIEventListener.Get(row.transform.Find("ChallengeBtn").gameObject).onClick = go => OnChallengeClick(copy);
    }

    /// <summary>
    /// The copy's fights a day (0: no limit set).
    /// </summary>
    private int FightsADay(msgUnionCopyInfo copy)
    {
        MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(copy.u_mapid);
        return mapInfo != null ? mapInfo.cost_day : 0;
    }

    private long FightsLeft(msgUnionCopyInfo copy)
    {
        // Counted in long and clamped, so more fights than allowed shows 0, e.g. 3 + 0 - 5 = -2
        // gives 0.
        return System.Math.Max(0, FightsADay(copy) + (long)copy.u_buycount - copy.u_fightcount);
    }

    private void OnChallengeClick(msgUnionCopyInfo copy)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // A copy with no daily limit can always be challenged.
        if (FightsADay(copy) > 0 && FightsLeft(copy) <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildCopyAlert_0"), 1.5f, 20);
            return;
        }
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.GuildCopy;
        data.data = copy.u_mapid;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data);
    }

    private void OnBackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
    }
}

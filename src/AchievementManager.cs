using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// Red dots of the achievements and of the daily and weekly quests, and the list that the
/// achievement screen shows.
/// An achievement has stages, one per entry of its ';'-separated target. The server keeps the
/// number of stages reached in user attribute 3001 + id (as the quests keep their claimed flags in
/// 2001 + id and 4002 + id). There is no claim: a stage reached is new until the player has seen
/// the achievement in a list, and the count seen is remembered in PlayerPrefs
/// "Achieve{userid}_{id}".
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    private const int AchieveAttrBase = 3001;

    /// <summary>
    /// True when any achievement has a stage that the player has not seen yet.
    /// </summary>
    public bool AchieveFinishRemind()
    {
        List<ACHIEVE> list = Singleton<ExcelReadManager>.Instance.GetAchieveList();
        for (int i = 0; i < list.Count; i++)
        {
            if (IsNewFinish(list[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The same for one tab; secTab 0 means the whole tab, any other value only the achievements
    /// that list that sub-tab in their tabsec_type.
    /// </summary>
    public bool AchieveFinishRemind(uint tab, uint secTab)
    {
        List<ACHIEVE> list = Singleton<ExcelReadManager>.Instance.GetAchieveList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].tab_type != tab)
            {
                continue;
            }
            if (secTab != 0 && !HasSecTab(list[i], secTab))
            {
                continue;
            }
            if (IsNewFinish(list[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when a daily or weekly quest has reached its target and its reward is not claimed.
    /// </summary>
    public bool TaskFinishRemind()
    {
        List<DAILY_WEEKLY_QUEST> list = Singleton<ExcelReadManager>.Instance.GetTaskArray();
        for (int i = 0; i < list.Count; i++)
        {
            GUITaskItemData data = new GUITaskItemData(list[i], null);
            if (data.isCanGet && !data.isAlreadyReady)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Makes the list the achievement screen's content: its stages reached count as seen from now,
    /// the screen is told to show the list (AchieveItemRefresh) and the tabs to redraw their red
    /// dots (AchieveBtnRefresh).
    /// </summary>
    public void SetCurrentContent(List<ACHIEVE> achieves)
    {
        if (achieves == null)
        {
            achieves = new List<ACHIEVE>();
        }
        for (int i = 0; i < achieves.Count; i++)
        {
            PlayerPrefs.SetInt(SeenKey(achieves[i]), GetFinishCount(achieves[i]));
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.AchieveItemRefresh, achieves);
        Singleton<EventManager>.Instance.DispachEvent(EventId.AchieveBtnRefresh);
    }

    /// <summary>
    /// Stages reached, never more than the target has.
    /// </summary>
    public int GetFinishCount(ACHIEVE achieve)
    {
        ulong count = MainCtroller._instance.GetUserAttr(AchieveAttrBase + (int)achieve.id);
        int stages = achieve.target.Split(';').Length;
        return count > (ulong)stages ? stages : (int)count;
    }

    private bool IsNewFinish(ACHIEVE achieve)
    {
        return GetFinishCount(achieve) > PlayerPrefs.GetInt(SeenKey(achieve), 0);
    }

    private static bool HasSecTab(ACHIEVE achieve, uint secTab)
    {
        string[] secTabs = achieve.tabsec_type.Split(';');
        for (int i = 0; i < secTabs.Length; i++)
        {
            uint value;
            if (uint.TryParse(secTabs[i], out value) && value == secTab)
            {
                return true;
            }
        }
        return false;
    }

    private static string SeenKey(ACHIEVE achieve)
    {
        return string.Format("Achieve{0}_{1}", MainCtroller._instance.m_UserInfo.u_userid, achieve.id);
    }
}

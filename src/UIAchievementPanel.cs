using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// Achievement screen: one tab (UIAchieveBtn) per tab type of the achievement table, the first one
/// chosen, and a row per achievement of the list that AchievementManager makes current. A row shows
/// the achievement's next stage, how many stages are reached and whether all are.
/// </summary>
public class UIAchievementPanel : GameUISession
{
    private UIButton mBackBtn;
    private UITable mTabTable;
    private UIGrid mItemGrid;
    private UIScrollView mItemScroll;
    private GameObject mTabPrefab;
    private GameObject mItemPrefab;

    /// <summary>
    /// The content listener is added before the tabs are built, because the chosen tab sets the
    /// content while it starts.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        mTabTable = GameUtils.FindDeepChild<UITable>(gameObject, "TabTable");
        mItemScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "ItemScroll");
        mItemGrid = mItemScroll.transform.Find("Grid").GetComponent<UIGrid>();
        mTabPrefab = ResourcesLoader.Load<GameObject>("TaskAchieve/AchieveBtn");
        mItemPrefab = ResourcesLoader.Load<GameObject>("TaskAchieve/AchieveItem");

        EventDelegate.Add(mBackBtn.onClick, OnBackClick);
        Singleton<EventManager>.Instance.AddEventListener<List<ACHIEVE>>(EventId.AchieveItemRefresh, ShowContent);
        CreateTabs();
        // Lets every tab read its red dot again now that the first list has been seen.
        Singleton<EventManager>.Instance.DispachEvent(EventId.AchieveBtnRefresh);
    }

    /// <summary>
    /// Tabs go in ascending tab type; each gets the achievements of its type in table order.
    /// </summary>
    private void CreateTabs()
    {
        SortedDictionary<uint, List<ACHIEVE>> tabs = new SortedDictionary<uint, List<ACHIEVE>>();
        List<ACHIEVE> all = Singleton<ExcelReadManager>.Instance.GetAchieveList();
        for (int i = 0; i < all.Count; i++)
        {
            if (!tabs.ContainsKey(all[i].tab_type))
            {
                tabs.Add(all[i].tab_type, new List<ACHIEVE>());
            }
            tabs[all[i].tab_type].Add(all[i]);
        }

        bool isFirst = true;
        foreach (KeyValuePair<uint, List<ACHIEVE>> pair in tabs)
        {
            GameObject go = NGUITools.AddChild(mTabTable.gameObject, mTabPrefab);
            UIAchieveBtn btn = go.AddComponent<UIAchieveBtn>();
            UIAchieveBtnData btnData = new UIAchieveBtnData(pair.Key, pair.Value, isFirst,
                Singleton<AchievementManager>.Instance.AchieveFinishRemind(pair.Key, 0));
            // Opening or closing a tab's sub-tabs changes its height, so the table lays the tabs
            // out again after each click.
            btnData.clickAction = RepositionTabs;
            btn.StartInit(btnData);
            isFirst = false;
        }
        mTabTable.Reposition();
    }

    private void RepositionTabs()
    {
        mTabTable.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the rows for the list that is now current.
    /// </summary>
    private void ShowContent(List<ACHIEVE> achieves)
    {
        NGUITools.DestroyChildren(mItemGrid.transform);
        for (int i = 0; i < achieves.Count; i++)
        {
            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemPrefab);
            go.AddComponent<UIDragScrollView>();
            RefreshItem(go, achieves[i]);
        }
        mItemGrid.Reposition();
        mItemScroll.ResetPosition();
    }

    /// <summary>
    /// The text is the achievement's name with the parameter of its next stage, or of its last
    /// stage once all are reached, worded as the achievement alert words it.
    /// </summary>
    private void RefreshItem(GameObject go, ACHIEVE achieve)
    {
        string[] targets = achieve.target.Split(';');
        int finishCount = Singleton<AchievementManager>.Instance.GetFinishCount(achieve);
        int stage = finishCount < targets.Length ? finishCount : targets.Length - 1;

        GameUtils.FindDeepChild<UISprite>(go, "AchieveTab").spriteName = string.Format("AchieveTab_{0}", achieve.tab_type);
        GameUtils.FindDeepChild<UILabel>(go, "Name").text = string.Format(
            Singleton<ExcelReadManager>.Instance.GetTextStringByKey(achieve.name_KEY), GetTargetText(achieve, targets[stage]));
        GameUtils.FindDeepChild<UILabel>(go, "Progress").text = Singleton<StringBuilderManager>.Instance.Require()
            .Append(finishCount).Append("/").Append(targets.Length).ToString();
        GameUtils.FindDeepChild(go, "Finish").gameObject.SetActive(finishCount >= targets.Length);
    }

    /// <summary>
    /// Achievement 16 names a chapter, achievement 29 counts down from 1000; the others show the
    /// number as it is.
    /// </summary>
    private string GetTargetText(ACHIEVE achieve, string target)
    {
        int param = 0;
        int.TryParse(target, out param);
        switch (achieve.id)
        {
            case 16:
                CHAPTER chapter = Singleton<ExcelReadManager>.Instance.GetChapterByID((uint)param);
                return chapter != null ? Singleton<ExcelReadManager>.Instance.GetTextStringByKey(chapter.name) : string.Empty;
            case 29:
                return (1000 - param).ToString();
            default:
                return param.ToString();
        }
    }

    private void OnBackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener<List<ACHIEVE>>(EventId.AchieveItemRefresh, ShowContent);
    }
}

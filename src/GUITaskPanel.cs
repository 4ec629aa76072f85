using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// Daily and weekly quest screen: two tabs and a GUITaskGrid with one row per quest of the shown
/// kind. A claim that the server accepts marks the quest's claimed attribute and redraws the rows.
/// </summary>
public class GUITaskPanel : GameUISession
{
    public enum States
    {
        Day,    //日常任务
        Week,   //周常任务
    }

    /// <summary>
    /// The tab the screen opens on; callers set it before changing to the screen.
    /// </summary>
    public static States mCurrentState = States.Day;

    private UIButton mBackBtn;
    private GameObject mDayBtn;
    private GameObject mWeekBtn;
    private GUITaskGrid mGrid;

    protected override void OnPostLoadGUI(object data = null)
    {
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        mDayBtn = GameUtils.FindDeepChild(gameObject, "DayBtn").gameObject;
        mWeekBtn = GameUtils.FindDeepChild(gameObject, "WeekBtn").gameObject;
        UIScrollView scroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "TaskScroll");

        // One column of 900 by 130 rows.
        mGrid = scroll.transform.Find("Grid").gameObject.AddComponent<GUITaskGrid>();
        mGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mGrid.maxPerLine = 1;
        mGrid.cellWidth = 900;
        mGrid.cellHeight = 130;

        EventDelegate.Add(mBackBtn.onClick, OnBackClick);
        UIEventListener.Get(mDayBtn).onClick = OnDayClick;
        UIEventListener.Get(mWeekBtn).onClick = OnWeekClick;
        LocalPlayer.mInstance.mQuestSubSystem.RefreshQuestData += OnQuestRewarded;

        ShowState(mCurrentState);
    }

    /// <summary>
    /// Shows the daily quests.
    /// </summary>
    public void ChangeToDay()
    {
        ShowState(States.Day);
    }

    private void OnDayClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        ShowState(States.Day);
    }

    private void OnWeekClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        ShowState(States.Week);
    }

    /// <summary>
    /// Quest type 0 is daily, 1 weekly. The grid sorts the rows itself.
    /// </summary>
    private void ShowState(States state)
    {
        mCurrentState = state;
        mDayBtn.transform.Find("Select").gameObject.SetActive(state == States.Day);
        mWeekBtn.transform.Find("Select").gameObject.SetActive(state == States.Week);

        uint questType = state == States.Day ? 0u : 1u;
        mGrid.ClearData();
        List<DAILY_WEEKLY_QUEST> quests = Singleton<ExcelReadManager>.Instance.GetTaskArray();
        for (int i = 0; i < quests.Count; i++)
        {
            if (quests[i].type == questType)
            {
                mGrid.AddData(new GUITaskItemData(quests[i], this));
            }
        }
        mGrid.Reposition();
        mGrid.SetDragAmount(0f, 0f);
    }

    /// <summary>
    /// The claim reply names no quest and carries no attributes, so the quest's claimed flag (user
    /// attribute 2001 + id for a daily quest, 4002 + id for a weekly one) is set here as the server
    /// has set it; then every row reads its attributes again and the list is sorted anew.
    /// </summary>
    private void OnQuestRewarded(uint questID)
    {
        GUITaskItemData rewarded = mGrid.GetData(questID) as GUITaskItemData;
        if (rewarded != null)
        {
            CMD_GameServer.msgUserAttr attr = new CMD_GameServer.msgUserAttr();
            attr.attr_key = (rewarded.questInfo.type == 0 ? 2001 : 4002) + (int)questID;
            attr.attr_value = 1;
            MainCtroller._instance.AddUserAttr(attr);
        }
        for (int i = 0; i < mGrid.mDatas.Count; i++)
        {
            ((GUITaskItemData)mGrid.mDatas[i]).Refresh();
        }
        mGrid.Reposition();
        // Reposition skips a row that keeps its data, so each row is drawn again.
        for (int i = 0; i < mGrid.mDatas.Count; i++)
        {
            BaseData data = mGrid.mDatas[i];
            if (data.go != null)
            {
                data.go.GetComponent<GUITaskItem>().ForceRefresh(data);
            }
        }
    }

    private void OnBackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        LocalPlayer.mInstance.mQuestSubSystem.RefreshQuestData -= OnQuestRewarded;
    }
}

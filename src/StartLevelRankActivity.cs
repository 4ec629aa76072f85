/*
 * Shows the level ranking activity with the same flow as the fight ranking. Here the self row's
 * rank value is the player's own level, and the reply fills the grid before it updates the self
 * row. A countdown to the activity set's date2 refreshes every 60 seconds. DestroyContent removes
 * the QueryRank listener registered in InitContent.
 */
using System;
using UnityEngine;

public class StartLevelRankActivity : BaseActivity
{
    UISprite mRankBG;
    UISprite mQuestion;
    UILabel mRestTime;
    UIDragScrollView dragScrollView;

    StartLevelRankActivityGrid activityGrid;
    UIStartLevelRankActivityItem myItem;

    CMD_GameServer.CMD_GS_S_QueryRankAck rankInfo;

    DateTime restDate;


    public override void InitContent()
    {
        myItem = transform.Find("SelfItem").gameObject.AddComponent<UIStartLevelRankActivityItem>();
        myItem.StartInit(true);
        // The handler is registered before the request goes out, so the reply reaches HandleQuery.
        Singleton<EventManager>.Instance.AddEventListener<CMD_GameServer.CMD_GS_S_QueryRankAck>(EventId.QueryRank, HandleQuery);
        Singleton<ActivityManager>.Instance.QueryRankRequest(CMD_GameServer.enumRankType.RankType_Level);
        mRankBG = transform.Find("BG").GetComponent<UISprite>();
        mQuestion = transform.Find("question").GetComponent<UISprite>();
        UIEventListener.Get(mQuestion.gameObject).onClick = new UIEventListener.VoidDelegate(OnQuestionBtnClicked);
        dragScrollView = transform.Find("Drag").gameObject.GetComponent<UIDragScrollView>();
        mRestTime = transform.Find("Time").GetComponent<UILabel>();
        activityGrid = transform.Find("Scroll/ItemGrid").gameObject.AddComponent<StartLevelRankActivityGrid>();
        InitGrid();
        RefreshRestTime();
    }

    void HandleQuery(CMD_GameServer.CMD_GS_S_QueryRankAck result)
    {
        rankInfo = result;
        RefreshGridItem();
        CMD_GameServer.msgRankInfo pInfo = new CMD_GameServer.msgRankInfo();
        pInfo.u_userid = Globals.Instance.CliSession.userid;
        pInfo.s_nickname = MainCtroller._instance.m_UserInfo.s_nickname;
        pInfo.u_level = MainCtroller._instance.m_UserInfo.u_level;
        // For the level ranking, the value shown is the user's u_level, the same value as u_level
        // above.
        pInfo.u_rank_val = MainCtroller._instance.m_UserInfo.u_level;
        // self_rank from the server becomes the row's id and decides which reward tier the self
        // row shows.
        UIStartLevelRankActivityData data = new UIStartLevelRankActivityData((int)rankInfo.self_rank, pInfo, mActivity);
        myItem.Refresh(data);
    }

    void InitGrid()
    {
        activityGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        activityGrid.gapHeight = 10;
        activityGrid.maxPerLine = 1;
        activityGrid.cellHeight = 130;
        activityGrid.xOffset = 10;
        activityGrid.yOffset = 15;
        activityGrid.bgScrollView = dragScrollView;
    }

    void RefreshGridItem()
    {
        for (int i = 0; i < rankInfo.rank_info.Count; i++)
        {
            // Ranks start at 1 following the order of rank_info, and each call appends rows.
            UIStartLevelRankActivityData data = new UIStartLevelRankActivityData(i + 1, rankInfo.rank_info[i], mActivity);
            activityGrid.AddData(data);
        }
    }

    void RefreshRestTime()
    {
        cylemex.ACTIVITY_SET restDay = Singleton<ExcelReadManager>.Instance.GetActivitySetById(mActivity.id);
        // The end date is parsed from the date2 string of the activity set record.
        restDate = Convert.ToDateTime(restDay.date2);
        InvokeRepeating("InvokeCountDown", 0, 60);
    }

    void InvokeCountDown()
    {
        DateTime nowTime = GameUtils.GetServerTime();
        // After the end date the label shows zeros, and the timer keeps running every minute.
        if (nowTime >= restDate)
        {
            mRestTime.text = "00:00:00";
        }
        else
        {
            TimeSpan durationTimeSpan = new TimeSpan(nowTime.Ticks);
            TimeSpan restTimeSpan = new TimeSpan(restDate.Ticks);
            // Duration makes the gap positive. Example: 3 days, 4 hours and 5 minutes left shows
            // Days 3, Hours 4 and Minutes 5.
            TimeSpan subTimeSpan = durationTimeSpan.Subtract(restTimeSpan).Duration();

            mRestTime.text = string.Format("{0}天 {1}时 {2}分", subTimeSpan.Days, subTimeSpan.Hours, subTimeSpan.Minutes);
        }
    }

    void OnQuestionBtnClicked(GameObject go)
    {
        Singleton<HelpManager>.Instance.ShowStartLevelHelp();
    }

    public override void RefreshContent()
    {

    }

    public override void DestroyContent()
    {
        // Removes the QueryRank listener added in InitContent.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.QueryRank);
    }
}

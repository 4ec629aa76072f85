/*
 * Shows the fight-power ranking activity. InitContent sets up the player's own row, registers for
 * the QueryRank reply and sends the request, then configures the grid and starts a countdown to
 * the activity's end date. The reply fills the self row with the rank from the server, local name
 * and level, and the main team's fighting capacity. It also appends one grid row per ranked entry,
 * with ranks starting at 1. DestroyContent removes the QueryRank listener registered here.
 */
using System;
using UnityEngine;

public class StartCombatRankActivity : BaseActivity
{
    UISprite mRankBG;
    UISprite mQuestion;
    UILabel mRestTime;
    UIDragScrollView drag;

    GameObject mStronger;

    StartCombatRankActivityGrid activityGrid;
    UIStartCombatRankActivityItem myItem;

    CMD_GameServer.CMD_GS_S_QueryRankAck rankInfo;

    DateTime restDate;

    public override void InitContent()
    {
        myItem = transform.Find("SelfItem").gameObject.AddComponent<UIStartCombatRankActivityItem>();
        myItem.StartInit(true);
        // The listener is registered before the request is sent, so the handler is already in
        // place when the reply arrives.
        Singleton<EventManager>.Instance.AddEventListener<CMD_GameServer.CMD_GS_S_QueryRankAck>(EventId.QueryRank, HandleQuery);
        Singleton<ActivityManager>.Instance.QueryRankRequest(CMD_GameServer.enumRankType.RankType_Fight);
        mRankBG = transform.Find("BG").GetComponent<UISprite>();
        mQuestion = transform.Find("question").GetComponent<UISprite>();
        UIEventListener.Get(mQuestion.gameObject).onClick = new UIEventListener.VoidDelegate(OnQuestionBtnClicked);
        mRestTime = transform.Find("Time").GetComponent<UILabel>();
        activityGrid = transform.Find("Scroll/ItemGrid").gameObject.AddComponent<StartCombatRankActivityGrid>();
        drag = transform.Find("Drag").GetComponent<UIDragScrollView>();
        InitGrid();
        RefreshRestTime();
    }

    void HandleQuery(CMD_GameServer.CMD_GS_S_QueryRankAck result)
    {
        rankInfo = result;
        CMD_GameServer.msgRankInfo pInfo = new CMD_GameServer.msgRankInfo();
        pInfo.u_userid = Globals.Instance.CliSession.userid;
        pInfo.s_nickname = MainCtroller._instance.m_UserInfo.s_nickname;
        pInfo.u_level = MainCtroller._instance.m_UserInfo.u_level;
        // The self row shows the locally computed combat capacity, converted to uint, instead of a
        // value from the server.
        pInfo.u_rank_val = (uint)Singleton<HeroFightingCapacityManager>.Instance.GetMainCombatTeamFC(true);
        UIStartCombatRankActivityData data = new UIStartCombatRankActivityData((int)rankInfo.self_rank, pInfo, mActivity);
        myItem.Refresh(data);
        // Rows are appended with AddData, so each reply adds the full list to the grid.
        RefreshGridItem();
    }

    void InitGrid()
    {
        activityGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        activityGrid.gapHeight = 10;
        // Gives the grid the drag area's UIDragScrollView.
        activityGrid.bgScrollView = drag;
        activityGrid.maxPerLine = 1;
        activityGrid.cellHeight = 130;
        activityGrid.cellWidth = 738;
        activityGrid.xOffset = 10;
        activityGrid.yOffset = 15;
    }

    void RefreshGridItem()
    {
        for (int i = 0; i < rankInfo.rank_info.Count; i++)
        {
            // Position i in rank_info becomes rank i + 1, so the first entry is rank 1.
            UIStartCombatRankActivityData data = new UIStartCombatRankActivityData(i + 1, rankInfo.rank_info[i], mActivity);
            activityGrid.AddData(data);
        }
    }

    void RefreshRestTime()
    {
        cylemex.ACTIVITY_SET restDay = Singleton<ExcelReadManager>.Instance.GetActivitySetById(mActivity.id);
        // The end date comes from the ACTIVITY_SET record's date2 string, parsed by
        // Convert.ToDateTime.
        restDate = Convert.ToDateTime(restDay.date2);
        // Ticks immediately and then every 60 seconds, which matches the minute-level precision of
        // the label.
        InvokeRepeating("InvokeCountDown", 0, 60);
    }

    void InvokeCountDown()
    {
        DateTime nowTime = GameUtils.GetServerTime();
        // Once server time reaches the end date, the label shows zeros and no longer counts down.
        if (nowTime >= restDate)
        {
            mRestTime.text = "00:00:00";
        }
        else
        {
            TimeSpan durationTimeSpan = new TimeSpan(nowTime.Ticks);
            TimeSpan restTimeSpan = new TimeSpan(restDate.Ticks);
            // Duration makes the gap positive. Example: 1 day, 2 hours and 30 minutes before the
            // end, the label shows Days 1, Hours 2 and Minutes 30.
            TimeSpan subTimeSpan = durationTimeSpan.Subtract(restTimeSpan).Duration();

            mRestTime.text = string.Format("{0}天 {1}时 {2}分", subTimeSpan.Days, subTimeSpan.Hours, subTimeSpan.Minutes);
        }
    }

    void OnQuestionBtnClicked(GameObject go)
    {
        Singleton<HelpManager>.Instance.ShowStartCombatHelp();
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

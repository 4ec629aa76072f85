/*
 * Drives the dispatch screen, which shows owned low and high ticket counts, current diamonds, the
 * task count against a configured cap, a refresh clock and the diamond cost of a manual refresh.
 * On load it caches widgets, binds the buttons, starts a one-second clock, sets the task grid to a
 * custom sort by state then star, and hands the grid to the dispatch manager. It then subscribes
 * to the query, refresh and diamond events before asking the manager for task data, and redraws
 * its counters when those events arrive. OnPreDestroyGUI undoes the subscriptions, the clock and
 * the manager's hero cache.
 */
using UnityEngine;
using System.Collections.Generic;
using PublicMessage;
using System;
using CMD_GameServer;

public class UIDispatchPanel : GameUISession
{
    #region 参数声明
    private UIButton            helpBtn;
    private UIButton            backBtn;

    private GameObject          lowTicket;
    private UILabel             lowTicketNum;

    private GameObject          hightTicket;
    private UILabel             hightTicketNum;

    private GameObject          diamond;
    private UILabel             diamondNum;

    private UIButton            lowTicketUseBtn;
    private UIButton            hightTicketUseBtn;

    private UIButton            refreshBtn;
    private UILabel             refreshDiamond;

    private UIButton            addDiamond;

    private GameObject          taskTitle;
    private GameObject          refreshTitle;
    private UILabel             taskNum;

    private UILabel             refreshTime;

    private UIScrollView        dispatchScroll;
    private UIGrid              taskItemParent;

    #endregion
    #region 开始初始化
    /// <summary>
    /// This runs once the GUI is loaded, and the data argument is ignored.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        StartInit();
    }

    private void StartInit()
    {
        // InitObject must run first because every later step reads the widgets it caches.
        InitObject();
        EventAdd();
        // The clock label updates at once and then every second until OnPreDestroyGUI cancels it.
        InvokeRepeating("RefreshTime", 0f, 1f);
        RefreshLowTicketNum();
        RefreshHightTicketNum();

        // With Custom sorting, UIGrid orders its children with GridSort whenever it repositions.
        taskItemParent.onCustomSort = GridSort;
        taskItemParent.sorting = UIGrid.Sorting.Custom;
        // The grid object is handed to the dispatch manager before the query below is sent.
        MainCtroller._instance.disPatchMgr.taskItemParent = taskItemParent.gameObject;

        // Listeners are registered before the query request, so a DispatchQuery raised in response
        // reaches HandleQueryDispatchFinish.
        Singleton<EventManager>.Instance.AddEventListener(EventId.DispatchQuery, HandleQueryDispatchFinish);//初始化完派遣Item刷新
        Singleton<EventManager>.Instance.AddEventListener(EventId.DispatchRefresh, HandleRefreshDiapatch);//一键刷新派遣
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh , RefreshHaveDiamond);
        //进入时请求派遣数据
        MainCtroller._instance.disPatchMgr.QueryDispatchRequest(true);
        // This is paired with ClearCanDisHeroDic in OnPreDestroyGUI.
        MainCtroller._instance.disPatchMgr.InitCanDisHero();
    }

    private void InitObject()
    {
        helpBtn                 = GameUtils.FindDeepChild<UIButton>(gameObject , "HelpBtn");
        backBtn                 = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        lowTicket               = GameUtils.FindDeepChild(gameObject, "LowTicket").gameObject;
        hightTicket             = GameUtils.FindDeepChild(gameObject, "HightTicket").gameObject;
        diamond                 = GameUtils.FindDeepChild(gameObject, "Diamond").gameObject;
        lowTicketUseBtn         = GameUtils.FindDeepChild<UIButton>(gameObject , "LowTicketUseBtn");
        hightTicketUseBtn       = GameUtils.FindDeepChild<UIButton>(gameObject , "HightTicketUseBtn");
        refreshBtn              = GameUtils.FindDeepChild<UIButton>(gameObject , "RefreshBtn");
        taskTitle               = GameUtils.FindDeepChild(gameObject , "TaskTitle").gameObject;
        refreshTitle            = GameUtils.FindDeepChild(gameObject , "RefreshTitle").gameObject;

        dispatchScroll          = GameUtils.FindDeepChild<UIScrollView>(gameObject , "DispatchScroll");
        // The grid is the direct child named Grid under the scroll view, and each counter label
        // below is a child named Num of its container.
        taskItemParent          = dispatchScroll.transform.Find("Grid").GetComponent<UIGrid>();

        lowTicketNum            = lowTicket.transform.Find("Num").GetComponent<UILabel>();
        hightTicketNum          = hightTicket.transform.Find("Num").GetComponent<UILabel>();
        refreshTime             = refreshTitle.transform.Find("Num").GetComponent<UILabel>();
        taskNum                 = taskTitle.transform.Find("Num").GetComponent<UILabel>();
        diamondNum              = diamond.transform.Find("Num").GetComponent<UILabel>();
        refreshDiamond          = refreshBtn.transform.Find("Num").GetComponent<UILabel>();
        addDiamond              = GameUtils.FindDeepChild<UIButton>(gameObject , "AddDiamond");
    }

    private void EventAdd()
    {
        EventDelegate.Add(helpBtn.onClick, OnHelpClick);
        EventDelegate.Add(backBtn.onClick, OnBackClick);
        EventDelegate.Add(lowTicketUseBtn.onClick , OnLowTicketClick);
        EventDelegate.Add(hightTicketUseBtn.onClick , OnHightTicketClick);
        EventDelegate.Add(refreshBtn.onClick , OnRefreshClick);
        EventDelegate.Add(addDiamond.onClick , OnAddDiamondClick);
    }
    #endregion
    #region 各项数据刷新
    private void OnAddDiamondClick()
    {
        MainCtroller._instance.userManager.AddDiamondClick();
    }

    /// <summary>
    /// This runs on DispatchQuery. It does not redraw the ticket counts, which StartInit has
    /// already drawn.
    /// </summary>
    private void HandleQueryDispatchFinish()
    {
        RefreshHaveDiamond();
        RefreshTaskNum();
        RefresNeedDiamond();
    }

    //RefreshDispatchTask完毕后刷新
    private void HandleRefreshDiapatch()
    {
        // This runs on DispatchRefresh and redraws every counter, the ticket counts included.
        RefreshTaskNum();
        RefreshLowTicketNum();
        RefreshHightTicketNum();
        RefreshHaveDiamond();
        RefresNeedDiamond();
    }

    private void RefreshTime()
    {
        refreshTime.text = GameUtils.AutoRefreshTime();
    }

    /// <summary>
    /// 状态排序
    /// </summary>
    private int GridSort(Transform a, Transform b)
    {
        // Orders rows by state descending, then by star descending. Example: a state 3 row comes
        // before a state 0 row, and of two state 0 rows with 5 and 2 stars the 5-star row comes
        // first. Every grid child needs a DispatchTaskItem component.
        DispatchTaskItem aItem = a.GetComponent<DispatchTaskItem>();
        DispatchTaskItem bItem = b.GetComponent<DispatchTaskItem>();
        if (aItem.state == bItem.state)
        {
            return bItem.dispatchTaskInfo.star.CompareTo(aItem.dispatchTaskInfo.star);
        }
        return bItem.state.CompareTo(aItem.state);
    }

    //刷新任务显示数目
    private void RefreshTaskNum()
    {
        // The count is the manager's current item list, and the cap is the first ';'-separated
        // field of setting 31. Example: 4 items with a setting of "10;5" shows 4/10.
        int getNum = MainCtroller._instance.disPatchMgr.taskItems.Count;
        string[] totleString = Singleton<ExcelReadManager>.Instance.GetSettingByID(31).value.Split(new char[1] {';'});
        string taskNumString = Singleton<StringBuilderManager>.Instance.Require(getNum, "/", totleString[0]).ToString();
        taskNum.text = taskNumString;
    }

    private void RefreshLowTicketNum()
    {
        // Type 1 returns the total count across all stacks of this ticket id.
        string num = GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_1), 1).ToString();
        lowTicketNum.text = num;
    }

    private void RefreshHightTicketNum()
    {
        string num = GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_2), 1).ToString();
        hightTicketNum.text = num;
    }

    //刷新钻石数量显示
    private void RefreshHaveDiamond(uint number = 0)
    {
        // Zero means the stored user diamonds are shown. That is the default for direct calls and
        // also what happens when UserDiamondRefresh delivers 0.
        if (number == 0)
        {
            diamondNum.text = MainCtroller._instance.m_UserInfo.u_diamond.ToString();
        }
        else
        {
            diamondNum.text = number.ToString();
        }
    }

    //刷新需要钻石数量显示
    private void RefresNeedDiamond()
    {
        uint count = 0;
        // Only tasks in state 0 count toward the refresh cost, which is that count times setting
        // 21. Example: 3 such tasks with a setting of 20 give 60.
        foreach (var item in MainCtroller._instance.disPatchMgr.taskItems)
        {
            if (item.msgDispatch.u_state == 0)
            {
                count++;
            }
        }
        int refreshDia = int.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(21).value);
        refreshDiamond.text = ((count * refreshDia)).ToString();
    }
    #endregion
    #region 按钮点击回调
    //点击使用低级工作牌
    private void OnLowTicketClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The total count is checked first. With none owned, only a 1.5-second alert appears and
        // no popup opens.
        if (GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_1), 1) <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DispatchStr_2") , 1.5f);
        }
        else
        {
            CommonParameter commonParam = new CommonParameter();
            commonParam.mConfirmEvent = (() =>
            {
                // The ticket uid is found again when the user confirms, so it reflects the
                // inventory at that moment.
                MainCtroller._instance.disPatchMgr.UseDispatchTicketRequest(GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_1), 0));
            });
            commonParam.mContent = Singleton<StringManager>.Instance.GetString("DispatchStr_0");
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, commonParam);
        }
    }

    //点击使用高级工作牌
    private void OnHightTicketClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_2), 1) <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DispatchStr_3") , 1.5f);
        }
        else
        {
            CommonParameter commonParam = new CommonParameter();
            commonParam.mConfirmEvent = (() =>
            {
                MainCtroller._instance.disPatchMgr.UseDispatchTicketRequest(GetTicketUIdOrNum(Singleton<FixationIDData>.Instance.GetFixationID(FixationIDType.DispatchTicket_2), 0));
            });
            commonParam.mContent = Singleton<StringManager>.Instance.GetString("DispatchStr_1");
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, commonParam);
        }
    }

    //gettype:0-获取uid / 1-获取数量
    private ulong GetTicketUIdOrNum(uint ticketid, uint type)
    {
        // Type 0 returns the uid of the stack with the smallest count, and type 1 the sum of all
        // counts; a null or empty list gives 0 for either. Example: stacks of 3 and 5 give 8 for
        // type 1 and the uid of the 3-stack for type 0.
        List<msgItemInfo> lowTicketList = MainCtroller._instance.GetItemsInfoByid(ticketid);
        if(lowTicketList == null || lowTicketList.Count <= 0)
        {
            return 0;
        }
        // A single stack needs no sorting or summing, so its uid or count is returned directly.
        if (lowTicketList.Count == 1)
        {
            if (type == 0)
            {
                return lowTicketList[0].u_uniqueid;
            }
            else
            {
                return lowTicketList[0].u_count;
            }
        }
        if (type == 0)//使用的uid
        {
            // This sorts the list returned by GetItemsInfoByid in place, in ascending order of
            // count.
            lowTicketList.Sort(delegate(msgItemInfo x, msgItemInfo y)
            {
                return x.u_count.CompareTo(y.u_count);
            });//物品数量从低排到高
            return lowTicketList[0].u_uniqueid;
        }
        else//需要的数量
        {
            uint num = 0;
            for (int i = 0; i < lowTicketList.Count; i++)
            {
                num = num + lowTicketList[i].u_count;
            }
            return num;
        }
    }

    //点击刷新按钮
    private void OnRefreshClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // This compares the displayed cost text, so it relies on RefresNeedDiamond having run. "0"
        // means no task is in state 0, and then no refresh request is sent.
        if (refreshDiamond.text == "0")
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DisPatchRefresh_0") , 1.5f);
            return;
        }
        MainCtroller._instance.disPatchMgr.RefreshDispatchTaskRequest();
    }

    //返回点击
    private void OnBackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    //帮助点击
    private void OnHelpClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        Singleton<HelpManager>.Instance.ShowDispatchHelp();
    }
    #endregion

    protected override void OnPreDestroyGUI()
    {
        MainCtroller._instance.disPatchMgr.ClearCanDisHeroDic();
        // Removes the three event ids subscribed in StartInit so later events do not call into
        // this panel.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.DispatchQuery);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.DispatchRefresh);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.UserDiamondRefresh);
        // Stops the one-second clock started in StartInit.
        if (IsInvoking("RefreshTime"))
        {
            CancelInvoke("RefreshTime");
        }
    }
}

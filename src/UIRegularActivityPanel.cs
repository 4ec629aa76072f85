using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cylemex;

/// <summary>
/// 常规活动: one button per regular activity (ACTIVITY.festival_type 0) of ACTIVITY_SET whose dates
/// hold the server time, the first one selected. The selected button's activity opens in Content
/// as the page its tab type picks (ActivityManager.ChangeActivity); each button keeps its own red
/// dot.
/// </summary>
public class UIRegularActivityPanel : GameUISession
{
    private UIButton backBtn;
    private ActivityBtnGrid btnGrid;
    private GameObject activityContent;

    protected override void OnPostLoadGUI(object data = null)
    {
        //资源条
        MainCtroller._instance.userManager.DisplayUIUserInfo();

        StartCoroutine(DelayExecute());
    }

    /// <summary>
    /// Initialisation is deferred by one frame after the GUI loads, as the festival panel does.
    /// </summary>
    IEnumerator DelayExecute()
    {
        yield return 0;

        StartInit();
    }

    private void StartInit()
    {
        InitObject();
        EventBind();
        // The listener goes in before the buttons, since the first button selects itself while
        // the grid fills.
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);
        InitBtnGrid();
    }

    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        activityContent = GameUtils.FindDeepChild(gameObject, "Content").gameObject;
    }

    void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    /// <summary>
    /// The selected button's activity replaces the page in Content.
    /// </summary>
    void HandleRefresh(uint id)
    {
        NGUITools.DestroyChildren(activityContent.transform);
        Singleton<ActivityManager>.Instance.ChangeActivity(activityContent, id);
    }

    private void InitBtnGrid()
    {
        btnGrid = GameUtils.FindDeepChild(gameObject, "BtnGrid").gameObject.AddComponent<ActivityBtnGrid>();
        btnGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        btnGrid.maxPerLine = 1;
        btnGrid.cellHeight = 96;
        btnGrid.yOffset = 50;
        btnGrid.xOffset = 131;

        InitBtnData();
    }

    private void InitBtnData()
    {
        List<ACTIVITY_SET> _set = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        bool isFirst = true;
        for (int i = 0; i < _set.Count; i++)
        {
            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(_set[i].activity_id);
            // Festival and seven-day activities have panels of their own.
            if (_info == null || _info.festival_type != 0 || !IsRunning(_set[i]))
            {
                continue;
            }
            ActivityBtnData _btnData = new ActivityBtnData(_info.id);
            _btnData.isSelect = isFirst;
            isFirst = false;
            btnGrid.AddData(_btnData);
        }
    }

    /// <summary>
    /// Started and not ended in server time; a cached per-user expiry (set when every reward of
    /// the activity is claimed) replaces the end date.
    /// </summary>
    private bool IsRunning(ACTIVITY_SET set)
    {
        DateTime _star = DateTime.Parse(set.date1);
        DateTime _end = DateTime.Parse(set.date2);
        DateTime _expiration = ActivityCache.GetExpirationDate(Globals.Instance.CliSession.userid, set.activity_id);
        if (_expiration != DateTime.MinValue)
        {
            _end = _expiration;
        }

        TimeSpan st = GameUtils.GetServerTime() - _star;
        TimeSpan et = _end - GameUtils.GetServerTime();
        return st.TotalSeconds >= 0 && et.TotalSeconds >= 0;
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);

        //资源条
        MainCtroller._instance.userManager.HideUIUserInfo();

        Singleton<ActivityManager>.Instance.ClearActivity();
    }
}

using System;
using System.Collections;
using UnityEngine;
using cylemex;

/// <summary>
/// What the activity panels with a button column share (UIRegularActivityPanel,
/// UISevenDayActivityPanel, UITimeActivityPanel): the resource bar while open, setup one frame
/// after the GUI loads (as the festival panel does), Back, and the selected button's activity
/// opened in Content as the page its tab type picks (ActivityManager.ChangeActivity). Each panel
/// fills the buttons (InitBtnData).
/// </summary>
public abstract class UIActivityTabPanel : GameUISession
{
    private UIButton backBtn;
    protected ActivityBtnGrid btnGrid;
    protected GameObject activityContent;

    protected override void OnPostLoadGUI(object data = null)
    {
        //资源条
        MainCtroller._instance.userManager.DisplayUIUserInfo();

        StartCoroutine(DelayExecute());
    }

    IEnumerator DelayExecute()
    {
        yield return 0;

        StartInit();
    }

    /// <summary>
    /// The listener goes in before the buttons, since the first button selects itself while the
    /// grid fills.
    /// </summary>
    protected virtual void StartInit()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        activityContent = GameUtils.FindDeepChild(gameObject, "Content").gameObject;
        EventDelegate.Add(backBtn.onClick, BackClick);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.ActivityRefresh, HandleRefresh);

        btnGrid = GameUtils.FindDeepChild(gameObject, "BtnGrid").gameObject.AddComponent<ActivityBtnGrid>();
        btnGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        btnGrid.maxPerLine = 1;
        btnGrid.cellHeight = 96;
        btnGrid.yOffset = 50;
        btnGrid.xOffset = 131;
        InitBtnData();
    }

    protected abstract void InitBtnData();

    /// <summary>
    /// The selected button's activity replaces the page in Content.
    /// </summary>
    void HandleRefresh(uint id)
    {
        NGUITools.DestroyChildren(activityContent.transform);
        Singleton<ActivityManager>.Instance.ChangeActivity(activityContent, id);
    }

    /// <summary>
    /// Started and not ended in server time; a cached per-user expiry (set when every reward of
    /// the activity is claimed) replaces the end date.
    /// </summary>
    protected static bool IsRunning(ACTIVITY_SET set)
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

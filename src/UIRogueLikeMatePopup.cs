/*
 * Popup shown while the player waits for automatic matching in a rogue-like mode. OnInit stores
 * the mode entry, finds the widgets, starts a once-per-second timer and sends the start-match
 * request on the next frame. A match callback, or the StartRogueLikeMatch event resending the
 * request, drives things forward. Success closes the popup and opens the room panel. If the wait
 * reaches the configured limit, matching is cancelled and a room is created instead. PreClose
 * removes the event listener added in OnInit.
 */
using cylemex;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 轮回战场自动配对弹窗UI
/// </summary>
public class UIRogueLikeMatePopup : GUIPopupBase
{
    private UISprite mMateBg;
    private UILabel mTitleLabel;
    private UIButton mCancelBtn;
    private UILabel mWaitingTimeLabel;
    private ROGUELIKE mRogueLikeInfo;
    //多少秒时间，没匹配成功直接创建房间
    private SETTING setting;
    /// <summary>
    /// Seconds waited so far, advanced by RefreshTime.
    /// </summary>
    private long mWaitingTime = 0;   

    public override void OnInit(object message = null)
    {
        // Without a message, no listener, timer or request is set up.
        if (message==null)
        {
            return;
        }
        mRogueLikeInfo = message as ROGUELIKE;
        Singleton<EventManager>.Instance.AddEventListener(EventId.StartRogueLikeMatch, DelaySendMessage);
        Init();
        // The zero delay runs the first tick at once, so the label shows 0 right away.
        InvokeRepeating("RefreshTime", 0,1f);
        Invoke("DelaySendMessage", 0f);
    }

    private void Init()
    {
        mMateBg = GameUtils.FindDeepChild<UISprite>(gameObject, "MateSprite", true);
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        mCancelBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CancelBtn", true);
        mWaitingTimeLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "WaitingTimeLabel", true);
        setting = Singleton<ExcelReadManager>.Instance.GetSettingByID(102u);
        EventDelegate.Add(mCancelBtn.onClick, OnSendCancelMateMessage);
    }

    void RefreshTime()
    {
        // The label is set before the count goes up, so it lags the counter by one.
        mWaitingTimeLabel.text = GameUtils.HoursMinuteTime(mWaitingTime);
        mWaitingTime++;
        // With a setting value of 30, this fires on the tick where the counter goes from 29 to 30.
        if (mWaitingTime >= long.Parse(setting.value))
        {
            // Cancel first so the server stops matching and the popup closes before the fallback
            // room is requested.
            OnSendCancelMateMessage();
            //自动创建房间
            Singleton<UIRogueLikeMgr>.Instance.RequestCreateRoom(mRogueLikeInfo.id,()=> {
                  GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null, true, null, false, false);
            });
        }
    }
    /// <summary>
    /// 发送开始匹配消息
    /// </summary>
    void DelaySendMessage()
    {
        Singleton<UIRogueLikeMgr>.Instance.RequestStartAutoMatch(mRogueLikeInfo.id,OnCallBack);
    }
    /// <summary>
    /// 发送取消匹配消息
    /// </summary>
    void OnSendCancelMateMessage()
    {     
        Singleton<UIRogueLikeMgr>.Instance.RequestCancelAutoMatch();
        GUIPopupManager.Instance.ClosePopUp<UIRogueLikeMatePopup>("UIRogueLikeMatePopup");
    }

    /// <summary>
    /// Runs when auto-match succeeds and swaps this popup for the room panel.
    /// </summary>
    void OnCallBack()
    {
        GUIPopupManager.Instance.ClosePopUp<UIRogueLikeMatePopup>("UIRogueLikeMatePopup");
        GameUIManager.mInstance.ChangeSession<UIRogueLikeRoomPanel>(null, true, null, false, false);
    }


    public override void PreClose()
    {
        // Undoes the listener added in OnInit so the event no longer resends requests once closed.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.StartRogueLikeMatch);
    }
}

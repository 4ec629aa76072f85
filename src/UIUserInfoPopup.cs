/*
 * Shows the player's name, id, head icon and level experience, and opens the head, rename,
 * settings, shop and account binding popups from its buttons. StartInit fills everything from the
 * shared user info object and then listens for name and head refresh events, which PreClose
 * removes again. A name refresh also closes an open rename popup before redrawing the name.
 */
using UnityEngine;

/// <summary>
/// 用户信息面板
/// </summary>
public class UIUserInfoPopup : GUIPopupBase
{
    private UIButton backBtn;
    private UIButton settingBtn;
    private UIButton vipSubscibeBtn;
    private UIButton headBtn;
    private UIButton renameBtn;
    private UIButton mBindBtn;

    private UILabel nameLabel;
    private UILabel idLabel;
    private UILabel expLabel;

    private UIProgressBar expProgress;

    private PublicMessage.msgUserInfo userInfo;

    public override void OnInit(object message = null)
    {
        StartInit();      
        
    }

    private void StartInit()
    {
        // Taken once here; the refresh handlers read this field rather than fetching the user info
        // again.
        userInfo = MainCtroller._instance.m_UserInfo;
        InitObject();
        EventBind();
        RefreshNameShow();
        RefreshIdShow();
        RefreshHeadShow();
        RefreshExpShow();


        // Listeners are added after the first fill so the handlers find the labels already
        // assigned.
        Singleton<EventManager>.Instance.AddEventListener(EventId.UserNameRefresh ,HandleRefreshName);
        Singleton<EventManager>.Instance.AddEventListener(EventId.UserHeadRefresh ,HandleRefreshHead);
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        settingBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SettingBtn");
        vipSubscibeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "VipSubscibeBtn");
        headBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HeadBtn");
        mBindBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BindBtn");

        renameBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RenameBtn");
        nameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NameLabel");
        idLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "IDLabel");
        expLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ExpLabel");
        expProgress = GameUtils.FindDeepChild<UIProgressBar>(gameObject, "ExpProgress");
        // The bind button is shown only to visitor accounts.
        if (GameSetting.Data.IsVisitor)
        {
            mBindBtn.gameObject.SetActive(true);
        }
        else
        {
            mBindBtn.gameObject.SetActive(false);
        }
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(settingBtn.onClick, SettingClick);
        EventDelegate.Add(vipSubscibeBtn.onClick, VipSubscibeClick);
        EventDelegate.Add(headBtn.onClick, HeadClick);
        EventDelegate.Add(renameBtn.onClick, RenameClick);
        EventDelegate.Add(mBindBtn.onClick, BindClick);
    }

    private void HandleRefreshName()
    {
        // Closes the rename popup, which does not close itself after sending its request.
        if (GUIPopupManager.Instance.ExistsPopUp<UIRenamePopup>("UIRenamePopup"))
        {
            GUIPopupManager.Instance.ClosePopUp<UIRenamePopup>("UIRenamePopup");
        }
        RefreshNameShow();
    }

    private void HandleRefreshHead()
    {
        RefreshHeadShow();
    }


    private void RefreshNameShow()
    {
        nameLabel.text = userInfo.s_nickname;
    }

    private void RefreshIdShow()
    {
        idLabel.text = Singleton<StringManager>.Instance.GetString("UI_ID", userInfo.u_userid.ToString());
    }

    private void RefreshHeadShow() {        
        // Each call creates a new player icon under the head button.
        CommonPlayerIcon cpi = CommonPlayerIcon.Create(headBtn.gameObject, Vector3.zero, Vector3.one);
        cpi.RefreshSelf();
    }

    private void RefreshExpShow() {
        uint nowExp = userInfo.u_exp;
        cylemex.USERLEVEL level = Singleton<ExcelReadManager>.Instance.GetUserLevelByLevel(userInfo.u_level);
        // When the table has no row for the current level, the label shows the max text and the
        // bar is full.
        if (level == null) {
            expLabel.text = Singleton<StringManager>.Instance.GetString("Max");
            expProgress.value = 1.0f;
        }
        else {
            expLabel.text = Singleton<StringBuilderManager>.Instance.Require(nowExp.ToString(), "/", level.exp.ToString()).ToString();
            // Float division gives the fill, so 30 of 120 experience sets 0.25.
            expProgress.value = (float)nowExp / (float)level.exp;
        }
            
    }

    private void HeadClick() {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Opened without a message; UIUserHeadPopup builds its head list itself in OnInit.
        GUIPopupManager.Instance.CreatePopup<UIUserHeadPopup>();
    }

    private void RenameClick() {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The rename result comes back through the UserNameRefresh event handled by
        // HandleRefreshName.
        GUIPopupManager.Instance.CreatePopup<UIRenamePopup>();
    }

    private void SettingClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UISettingPopup>();
    }

    private void VipSubscibeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        // 商店
        MainCtroller._instance.userManager.ShoppingClick();
    }

    private void BackClick()
    {
        DoClose();
    }

    private void BindClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Non-visitors get a failure alert instead of the bind popup.
        if (!GameSetting.Data.IsVisitor)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("BindFail"), 1.5f, 20);
            return;
        }
        GUIPopupManager.Instance.CreatePopup<GUIUserBindPopUp>();
    }

    public override void PreClose()
    {
        // Must mirror StartInit's subscriptions, or the handlers would keep running against a
        // closed popup.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.UserHeadRefresh, HandleRefreshHead);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.UserNameRefresh, HandleRefreshName);
    }
}

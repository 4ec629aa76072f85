/*
 * Guild lobby screen: after load it finds nine buttons by name, binds a click handler to each, and
 * sets their captions from StringManager keys. Every handler except Back plays the click sound.
 * The handlers then either ask the guild manager for server data (boss, task, skill, copy) or open
 * a popup (shop, boost). The fight and king-peak buttons only show a delayed alert, and Back
 * returns to the previous session.
 */
using CMD_PVPServer;
using UnityEngine;

public class UIGuildLobbyPanel : GameUISession {
    private UIButton BackBtn;
    private UIButton guildBossBtn;
    private UIButton guildTaskBtn;
    private UIButton guildShopBtn;
    private UIButton guildBuffBtn;
    private UIButton guildFightBtn;
    private UIButton guildPropertyBtn;
    private UIButton guildCopyBtn;
    private UIButton kingPeakBtn;
    /// <summary>
    /// InitObject must run before Bind and the caption code, since both read the button fields it
    /// fills; the Back button gets no caption.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null) {
        InitObject();
        Bind();
        
        // GetComponentInChildren takes the first UILabel under each button, and these six calls
        // expect one to exist.
        guildBossBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Boss");
        guildTaskBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Task");
        guildShopBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Shop");
        guildPropertyBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Pro");
        guildBuffBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Buff");
        guildCopyBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildLobby_Copy");
        // Only the fight and king-peak captions are null-checked, so those buttons may lack a
        // label.
        var tmpLabel = guildFightBtn.GetComponentInChildren<UILabel>();
        if (tmpLabel != null) {
            tmpLabel.text = Singleton<StringManager>.Instance.GetString("GuildLobby_Fight");
        }
        tmpLabel = kingPeakBtn.GetComponentInChildren<UILabel>();
        if (tmpLabel != null) {
            tmpLabel.text = Singleton<StringManager>.Instance.GetString("GuildLobby_King");
        } 
    }

    private void InitObject() {
        BackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        guildBossBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildBossBtn");
        guildTaskBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildTaskBtn");
        guildShopBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildShopBtn");
        guildPropertyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildPropertyBtn");
        guildBuffBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildBuffBtn");
        guildCopyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildCopyBtn");
        guildFightBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GuildFightBtn");
        kingPeakBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "KingPeakBtn");
    }

    private void Bind() {
        EventDelegate.Add(BackBtn.onClick, BackClick);
        EventDelegate.Add(guildBossBtn.onClick, GuildBossClick);
        EventDelegate.Add(guildTaskBtn.onClick, GuildTaskClick);
        EventDelegate.Add(guildShopBtn.onClick, GuildShopClick);
        EventDelegate.Add(guildBuffBtn.onClick, GuildBuffClick);
        EventDelegate.Add(guildCopyBtn.onClick, GuildCopyClick);
        EventDelegate.Add(guildPropertyBtn.onClick, GuildPropertyClick);
        EventDelegate.Add(guildFightBtn.onClick, GuildFightClick);
        EventDelegate.Add(kingPeakBtn.onClick, KingPeakClick);
    }

    private void GuildBossClick() {
            Globals.Instance.AudioMgr.PlaySound("Click");
            MainCtroller._instance.guildManager.RequestQueryGuildBoss();
    }

    private void GuildTaskClick() {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.guildManager.RequestQueryGuildTask();
    }

    private void GuildShopClick() {
            Globals.Instance.AudioMgr.PlaySound("Click");
            // The shop and boost buttons open their popups with no message, so each popup gathers
            // its own data.
            GUIPopupManager.Instance.CreatePopup<UIGuildShopPopUp>();
    }

    private void GuildBuffClick() {
            Globals.Instance.AudioMgr.PlaySound("Click");
            GUIPopupManager.Instance.CreatePopup<UIGuildBuffPopUp>();
    }
    
    private void GuildFightClick() {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Fight and king-peak share this alert with the same key and arguments, so neither opens
        // any screen.
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildError3"),1.0f,20);
    }

    private void GuildPropertyClick() {
            Globals.Instance.AudioMgr.PlaySound("Click");
            // The property button maps to the skill query rather than to a popup.
            MainCtroller._instance.guildManager.RequestQueryGuildSkill(true);
    }
    
    private void GuildCopyClick() {
            Globals.Instance.AudioMgr.PlaySound("Click");
            MainCtroller._instance.guildManager.RequestQueryGuildCopy();
    }
    
    private void KingPeakClick() {
        Globals.Instance.AudioMgr.PlaySound("Click");
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildError3"),1.0f,20);
    }

    private void BackClick() {
        // Navigation goes through GameUIManager's session stack rather than closing this panel
        // directly.
        GameUIManager.mInstance.GoBackSession();
    }

    /// <summary>
    /// Nothing is unbound here; the click handlers sit on this panel's own buttons.
    /// </summary>
    protected override void OnPreDestroyGUI() {
    }
}

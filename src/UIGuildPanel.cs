/*
 * Shows the player's guild, taken from the msgUnionInfo passed in or, failing that, from the guild
 * manager. OnPostLoadGUI finds the parts, wires the three buttons, subscribes RefreshGuild to
 * member updates and RefreshInfo to experience updates, and draws everything once. OnPreDestroyGUI
 * removes the same two listeners, so they must stay paired. RefreshGuild fills the header through
 * RefreshInfo, then rebuilds the member rows through RefreshMembers.
 */
using System.Collections.Generic;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

/// <summary>
/// The guild's home screen, opened with the player's guild (msgUnionInfo): its emblem, name, id,
/// level and experience, notice and members (rank first, then contribution). A member opens the
/// player's card; the hall button opens the guild lobby (boss, tasks, shop, buffs, skills,
/// copies), the applications button the players asking to join.
/// </summary>
public class UIGuildPanel : GameUISession
{
    private UIButton backBtn;
    private UIButton lobbyBtn;
    private UIButton applyBtn;
    private UISprite guildIcon;
    private UILabel guildName;
    private UILabel guildID;
    private UILabel guildLevel;
    private UILabel guildExp;
    private UILabel memberNum;
    private UILabel notice;
    private UIGrid memberGrid;
    private GameObject memberItem;

    private msgUnionInfo guildInfo;

    protected override void OnPostLoadGUI(object data = null)
    {
        // A null or differently typed data yields null here, so the manager's guild is used
        // instead; if that is null too, RefreshGuild draws nothing.
        guildInfo = data as msgUnionInfo;
        if (guildInfo == null)
        {
            guildInfo = MainCtroller._instance.guildManager.guildInfo;
        }
        InitObject();
        EventBind();
        // Each listener added here must be removed with the same method in OnPreDestroyGUI, or the
        // destroyed panel stays subscribed.
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildMember, RefreshGuild);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildExp, RefreshInfo);
        RefreshGuild();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        lobbyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LobbyBtn", true);
        applyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ApplyBtn", true);
        guildIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "GuildIcon", true);
        guildName = GameUtils.FindDeepChild<UILabel>(gameObject, "GuildName", true);
        guildID = GameUtils.FindDeepChild<UILabel>(gameObject, "GuildID", true);
        guildLevel = GameUtils.FindDeepChild<UILabel>(gameObject, "GuildLevel", true);
        guildExp = GameUtils.FindDeepChild<UILabel>(gameObject, "GuildExp", true);
        memberNum = GameUtils.FindDeepChild<UILabel>(gameObject, "MemberNum", true);
        notice = GameUtils.FindDeepChild<UILabel>(gameObject, "Notice", true);
        memberGrid = transform.Find("MemberScroll/Grid").GetComponent<UIGrid>();
        memberItem = ResourcesLoader.Load<GameObject>("GuildPanel/GuildMemberItem");
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, OnBackClick);
        EventDelegate.Add(lobbyBtn.onClick, OnLobbyClick);
        EventDelegate.Add(applyBtn.onClick, OnApplyClick);
    }

    /// <summary>
    /// Takes the manager's guild again (a new reply replaces the object) and shows all of it.
    /// </summary>
    private void RefreshGuild()
    {
        if (MainCtroller._instance.guildManager.guildInfo != null)
        {
            guildInfo = MainCtroller._instance.guildManager.guildInfo;
        }
        // With no guild from either source, the labels keep their prefab text.
        if (guildInfo == null)
        {
            return;
        }
        RefreshInfo();
        RefreshMembers();
    }

    private void RefreshInfo()
    {
        // The experience event calls RefreshInfo directly, without going through RefreshGuild, so
        // it needs its own null check.
        if (guildInfo == null)
        {
            return;
        }
        IMAGE icon = Singleton<ExcelReadManager>.Instance.GetHeadImageByid(guildInfo.u_iconid);
        // With no image row for the icon id, the sprite keeps its previous name.
        if (icon != null)
        {
            guildIcon.spriteName = icon.path;
        }
        guildName.text = guildInfo.s_unionname;
        guildID.text = string.Format("ID:{0}", guildInfo.u_unionid);
        guildLevel.text = guildInfo.u_unionlevel.ToString();
        guildExp.text = guildInfo.u_unionexp.ToString();
        notice.text = guildInfo.s_notice;
        // Setting 72 is the member cap, as on the guild list.
        memberNum.text = string.Format("{0}/{1}", guildInfo.m_member.Count, Singleton<ExcelReadManager>.Instance.GetSettingByID(72).value);
    }

    private void RefreshMembers()
    {
        // Old rows are destroyed before new ones are added, so a refresh never doubles the list.
        NGUITools.DestroyChildren(memberGrid.transform);
        // The copy lets the sort reorder rows without changing the order of the guild's own
        // m_member.
        List<msgUnionMember> members = new List<msgUnionMember>(guildInfo.m_member);
        // Master first, members last (rank 0 would be no member); then who gave the most.
        members.Sort((x, y) =>
        {
            // Example: grades 2, 1, 2 with contributions 50, 10, 80 sort to grade 1 (10), then
            // grade 2 (80), then grade 2 (50).
            if (x.u_grade != y.u_grade)
            {
                return x.u_grade.CompareTo(y.u_grade);
            }
            return y.u_contribution.CompareTo(x.u_contribution);
        });
        for (int i = 0; i < members.Count; i++)
        {
            msgUnionMember member = members[i];
            GameObject go = NGUITools.AddChild(memberGrid.gameObject, memberItem);
            // Each row is named by the member's user id.
            go.name = member.u_userid.ToString();
            CommonPlayerIcon playerIcon = CommonPlayerIcon.Create(go.transform.Find("IconPar").gameObject, Vector3.zero, new Vector3(0.55f, 0.55f, 0.55f));
            playerIcon.Refresh(member);
            go.transform.Find("Name").GetComponent<UILabel>().text = member.s_nickname;
            go.transform.Find("Level").GetComponent<UILabel>().text = member.u_level.ToString();
            go.transform.Find("Grade").GetComponent<UILabel>().text = Singleton<StringManager>.Instance.GetString("GuildGrade_" + member.u_grade);
            go.transform.Find("Contribution").GetComponent<UILabel>().text = member.u_contribution.ToString();
            // Logged out at or after the last login: offline, as on the applications.
            string state = member.u_logouttime >= member.u_logintime ? "GuildLabel2" : "GuildLabel3";
            go.transform.Find("State").GetComponent<UILabel>().text = Singleton<StringManager>.Instance.GetString(state);
            // The player's own row gets no click handler, so it never queries itself.
            if (member.u_userid != Globals.Instance.CliSession.userid)
            {
                // member is declared inside the loop, so each lambda captures its own row's member
                // and queries that user id.
                UIEventListener.Get(go).onClick = item => MainCtroller._instance.guildManager.RequestQueryUserBrief(member.u_userid);
            }
        }
        // The grid lays out the new rows on its next update, not at once.
        memberGrid.repositionNow = true;
    }

    private void OnBackClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.GoBackSession();
    }

    private void OnLobbyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>();
    }

    private void OnApplyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Only sends the request; this panel shows nothing more itself.
        MainCtroller._instance.guildManager.RequestQueryJoinList();
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildMember, RefreshGuild);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildExp, RefreshInfo);
    }
}

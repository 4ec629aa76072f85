/*
 * Shows a popup with another player's brief profile and lets the viewer act on that player. OnInit
 * stores the msgUserBriefInfo, looks up the child widgets, binds the buttons and then fills
 * everything from briefInfo, which every later step reads. Refresh picks which buttons appear from
 * the local friend list and the target's u_unionid. Each click handler plays a click sound and
 * sends a request through a MainCtroller._instance manager. The add-friend, blacklist, join-guild
 * and private-chat handlers close the popup themselves, while remove-friend closes it only from
 * its confirm callback.
 */
using System.Collections.Generic;
using System.Linq;
using Ixnotia;
using PublicMessage;
using CMD_GameServer;
using UnityEngine;

/// <summary>
/// 通用用户简要信息
/// </summary>
public class CommonUserBrief : GUIPopupBase
{
    private GameObject iconPar;
    private UIGrid grid;
    private UILabel userName;
    private UILabel userId;
    private UILabel userGuild;
    private UIButton blackList;
    private UIButton joinGuild;
    private UIButton privateChat;
    private UIButton addFriend;
    private UIButton deFriend;
    private GameObject teamInfo;
    private UILabel fightLabel;
    public msgUserBriefInfo briefInfo;

    /// <summary>
    /// A null message returns before any widget is looked up or bound, so the popup stays unfilled.
    /// A non-null message must be a msgUserBriefInfo or the explicit cast throws. The lookup must
    /// run before binding and refreshing, since both use the found widgets.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if (message == null)
        {
            return;
        }

        briefInfo = (msgUserBriefInfo) message;
        StartInit();
        EventBind();
        Refresh();
    }

    void StartInit()
    {
        iconPar = GameUtils.FindDeepChild(gameObject, "IconPar").gameObject;
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        userName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name");
        userId = GameUtils.FindDeepChild<UILabel>(gameObject, "ID");
        userGuild = GameUtils.FindDeepChild<UILabel>(gameObject, "Guild");
        blackList = GameUtils.FindDeepChild<UIButton>(gameObject, "BlackList");
        joinGuild = GameUtils.FindDeepChild<UIButton>(gameObject, "JoinGuild");
        privateChat = GameUtils.FindDeepChild<UIButton>(gameObject, "PrivateChat");
        addFriend = GameUtils.FindDeepChild<UIButton>(gameObject, "AddFriend");
        deFriend = GameUtils.FindDeepChild<UIButton>(gameObject, "DeFriend");
        teamInfo = GameUtils.FindDeepChild(gameObject, "TeamInfo").gameObject;
        fightLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FightLabel");
    }

    public void Refresh()
    {
        RefreshNameID();
        RefreshUserIcon();
        RefreshHero();
        RefreshBtn();
        // The join-guild button is shown only when the target's u_unionid is non-zero, the same
        // value OnJoinGuildClick sends in its request.
        if (briefInfo.u_unionid == 0)
        {
            joinGuild.gameObject.SetActive(false);
        }
        else
        {
            joinGuild.gameObject.SetActive(true);
        }
    }

    void EventBind()
    {
        EventDelegate.Add(addFriend.onClick, OnAddFriendClick);
        EventDelegate.Add(deFriend.onClick, OnDeFriendClick);
        EventDelegate.Add(blackList.onClick, OnBlackListClick);
        EventDelegate.Add(privateChat.onClick, OnPrivateChatClick);
        EventDelegate.Add(joinGuild.onClick, OnJoinGuildClick);
    }

    void RefreshBtn()
    {
        // The target counts as a friend when any entry in the local friend list has the same
        // user_id. A friend sees remove-friend and anyone else sees add-friend, so exactly one of
        // the two buttons is active.
        List<msgFriendInfo> friendInfoList = MainCtroller._instance.friendManager.GetFriendInfoList();
        var index = friendInfoList.FindIndex(x => x.user_id == briefInfo.user_id);
        if (index >= 0) //好友
        {
            addFriend.gameObject.SetActive(false);
            deFriend.gameObject.SetActive(true);
        }
        else
        {
            addFriend.gameObject.SetActive(true);
            deFriend.gameObject.SetActive(false);
        }
    }

    void RefreshNameID()
    {
        userName.text = briefInfo.nick;
        userId.text = string.Format("ID:{0}", briefInfo.user_id);
        userGuild.text = string.Format("公会:{0}", briefInfo.s_unionname);
    }

    void RefreshUserIcon()
    {
        CommonPlayerIcon icon = CommonPlayerIcon.Create(iconPar, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f));
        icon.Refresh(briefInfo);
    }

    void RefreshHero()
    {
        // Clearing the grid first keeps a repeated Refresh from stacking hero items. A null or
        // empty hero list hides the whole team block, fight power included.
        NGUITools.DestroyChildren(grid.transform);
        if (briefInfo.hero_info == null || briefInfo.hero_info.Count <= 0)
        {
            teamInfo.SetActive(false);
            return;
        }
        teamInfo.SetActive(true);
        fightLabel.text = briefInfo.fight_power.ToString();

        for (int i = 0; i < briefInfo.hero_info.Count; i++)
        {
            CommonHeroItem item = CommonHeroItem.Create(grid.gameObject, 0.6f);
            // Each hero is drawn from only its hero id and level, at 0.6 scale.
            item.RefreshHeroItemPropertyByHeroID(briefInfo.hero_info[i].u_heroid,briefInfo.hero_info[i].u_level);
        }
        // Asks the grid to lay out the hero items just created under it.
        grid.repositionNow = true;
    }

    void OnJoinGuildClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Two checks run before any request. If the viewer's own guild member info exists with a
        // non-zero u_grade, JoinGuildAlert_0 is shown and nothing is sent. Then a target with
        // u_unionid 0 gets JoinGuildAlert_2. Only after both pass does the popup close and the
        // join request go out, with JoinGuildAlert_1 shown from its callback.
        if (MainCtroller._instance.guildManager.selfMemberInfo != null &&
            MainCtroller._instance.guildManager.selfMemberInfo.u_grade != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("JoinGuildAlert_0"),1,20);
            return;
        }

        if (briefInfo.u_unionid == 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("JoinGuildAlert_2"),1,20);
            return;
        }
        DoClose();
        MainCtroller._instance.guildManager.RequestJoinGuild(briefInfo.u_unionid, () =>
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("JoinGuildAlert_1"),1,20);
        });
    }
    
    void OnPrivateChatClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        DoClose();
        // Copies the brief's fields into a new msgFriendInfo so the chat cache can list the target
        // as a recent contact stamped with the current server time. It then opens the chat window
        // in private mode for that user id.
        RecentFriendInfo recent = new RecentFriendInfo();
        msgFriendInfo info = new msgFriendInfo();
        info.user_id = briefInfo.user_id;
        info.nick = briefInfo.nick;
        info.login_ts = briefInfo.login_ts;
        info.logout_ts = briefInfo.logout_ts;
        info.head_id = briefInfo.head_id;
        info.head_frame_id = briefInfo.head_frame_id;
        info.level = briefInfo.level;
        recent.friendInfo = info;
        recent.lastTime = GameUtils.GetNowServerTime();
        ChatMessageCache.SetRecentFriends(recent);
        GUIChatWindow.ChatTypeItem item = new GUIChatWindow.ChatTypeItem();
        item.chatType = GUIChatWindow.ChatType.Private;
        item.userID = briefInfo.user_id;
        GUIPopupManager.Instance.CreatePopup<GUIChatWindow>(null, item, true, false);
    }
    
    void OnAddFriendClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.friendManager.RequestAddFriend(briefInfo.user_id);
        DoClose();
    }

    void OnDeFriendClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        var mParameter = new CommonParameter(null, null);
        mParameter.mContent = Singleton<StringManager>.Instance.GetString("FriendAlert_0");
        // The delete request and the close run only inside the confirm callback, so dismissing the
        // confirm popup leaves both the friendship and this popup in place.
        mParameter.mConfirmEvent = () =>
        {
            MainCtroller._instance.friendManager.RequestDelFriend(briefInfo.user_id);
            DoClose();
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, mParameter, false, false);
    }

    void OnBlackListClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Unlike removing a friend, blacklisting sends at once with no confirm step.
        MainCtroller._instance.friendManager.RequestAddBlackList(briefInfo.user_id);
        DoClose();
    }
    
    public override void PreClose()
    {
        base.PreClose();
    }
}

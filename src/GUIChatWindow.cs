using System;
using System.Collections.Generic;
using CMD_GameServer;
using Ixnotia;
using DG.Tweening;
using MonsterLove.StateMachine;
using UnityEngine;

public class GUIChatWindow : GUIPopupBase
{
    public enum States
    {
        None,
        GongHui,
        SiLiao,
        RogueLike,
        XiTong,
        ShiJie,
    }

    public enum ChatType
    {
        Private,
        Common,
        Team,
    }

    GameObject guildRed;
    GameObject privateChatRed;
    GameObject rogueLikeRed;
    GameObject mBG;
    GameObject mBack;
    UISprite mXiTong, mShiJie, mGongHui, mSiLiao, mRogueLike;
    GameObject mTalk;
    GameObject mSystemHorn;
    GameObject mFriendBG;
    UIDragScrollView mChatBg;
    UIToggle mZuiJinTgl, mFriendTgl;
    GameObject mHornBtn;
    UIInput mHornContent;
    GameObject mHornVoice;
    GameObject mTalkSend;
    UIInput mTalkContent;
    GameObject mTalkVoice;
    GameObject mEmoticon;


    UISprite mXiTongRed;
    UISprite mShiJieRed;
    UISprite mGongHuiRed;
    UISprite mSiLiaoRed;

    msgFriendInfo toUserInfo;
    GUIChatEmotionPop mChatEmotionPop;
    GameObject mChatScroll, mSystemScroll;
    GameObject mMessageGridObj, mSystemGridObj;
    GUISystemMessageGrid systemMessageGrid;
    GUIChatMessageGrid messageGrid;
    private PrivateChatGrid friendGrid;
    ChatTypeItem mChatType;
    StateMachine<States> fsm;
    static GUIChatWindow chatWindow;
    Vector3 friendInitPos = new Vector3(150, 0, 0);
    Vector3 friendEndPos = new Vector3(532, 0, 0);
    Vector3 chatInitPos = new Vector3(-1176, -116, 0);
    Vector3 chatEndPos = new Vector3(-276, -116, 0);
    Vector3 backInitPos = new Vector3(440, 0, 0);
    Vector3 backEndPos = new Vector3(687, 0, 0);
    public class ChatTypeItem
    {
        public ChatType chatType = ChatType.Common;
        public uint userID = 0;
    }
    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            mChatType = message as ChatTypeItem;
        }
        fsm = StateMachine<States>.Initialize(this);
        InitObject();
        mHornContent.characterLimit = 20;
        mTalkContent.characterLimit = 40;
        EventBind();
        mChatEmotionPop = mEmoticon.transform.Find("GUIChatEmotionPop").GetComponent<GUIChatEmotionPop>();
        mChatEmotionPop.Init();
        mChatEmotionPop.gameObject.SetActive(false);
        InitChatMessageGrid();
        InitSystemMessageGrid();
        InitFriendGrid();
        InitUnreadRed(0);
        if(mChatType != null)
        {
            switch(mChatType.chatType)
            {
                case ChatType.Private:
                    mRogueLike.gameObject.SetActive(false);
                    fsm.ChangeState(States.SiLiao);
                    mZuiJinTgl.Set(true);
                    break;
                case ChatType.Common:
                    fsm.ChangeState(States.ShiJie);
                    mRogueLike.gameObject.SetActive(false);
                    break;
                case ChatType.Team:
                    fsm.ChangeState(States.RogueLike);
                    mRogueLike.gameObject.SetActive(true);
                    break;
            }
        }
        else
        {
            int chatRoom = (int)MainCtroller._instance.chatManager.curChatRoom;
            if (chatRoom == 0)
                fsm.ChangeState(States.ShiJie);
            else
                fsm.ChangeState((States)chatRoom);
        }
    }
    private void InitObject()
    {
        mBG = transform.Find("BG").gameObject;
        mBack = mBG.transform.Find("Back").gameObject;
        mXiTong = GameUtils.FindDeepChild<UISprite>(gameObject, "xitong");
        mShiJie = GameUtils.FindDeepChild<UISprite>(gameObject, "shijie");
        mGongHui = GameUtils.FindDeepChild<UISprite>(gameObject, "gonghui");
        mSiLiao = GameUtils.FindDeepChild<UISprite>(gameObject, "siliao");
        mRogueLike = GameUtils.FindDeepChild<UISprite>(gameObject, "Team");
        mChatBg = mBG.transform.Find("ChatBG").GetComponent<UIDragScrollView>();
        mTalk = mBG.transform.Find("Talk").gameObject;
        mTalkSend = mTalk.transform.Find("Send").gameObject;
        mTalkContent = mTalk.transform.Find("TalkContent").GetComponent<UIInput>();
        mTalkVoice = mTalk.transform.Find("Voice").gameObject;
        mEmoticon = mTalk.transform.Find("biaoqing").gameObject;
        mFriendBG = mBG.transform.Find("FriendBG").gameObject;
        mSystemHorn = mBG.transform.Find("SystemHorn").gameObject;
        mHornBtn = mSystemHorn.transform.Find("QianLi").gameObject;
        mHornContent = mSystemHorn.transform.Find("HornContent").GetComponent<UIInput>();
        mHornVoice = mSystemHorn.transform.Find("Voice").gameObject;
        friendGrid = mFriendBG.transform.Find("Scroll/Grid").gameObject.AddComponent<PrivateChatGrid>();
        guildRed = mGongHui.transform.Find("Red").gameObject;
        privateChatRed = mSiLiao.transform.Find("Red").gameObject;
        rogueLikeRed = mRogueLike.transform.Find("Red").gameObject;
        mZuiJinTgl = GameUtils.FindDeepChild<UIToggle>(mFriendBG, "zuijin");
        mFriendTgl = GameUtils.FindDeepChild<UIToggle>(mFriendBG, "haoyou");
    }
    private void EventBind()
    {
        UIEventListener.Get(mHornBtn).onClick += OnSubmitClicked;
        UIEventListener.Get(mShiJie.gameObject).onClick += OnShiJieClicked;
        UIEventListener.Get(mXiTong.gameObject).onClick += OnXiTongClicked;
        UIEventListener.Get(mBack).onClick += OnBackClicked;
        UIEventListener.Get(mGongHui.gameObject).onClick += OnGongHuiClicked;
        UIEventListener.Get(mSiLiao.gameObject).onClick += OnSiLiaoClicked;
        UIEventListener.Get(mTalkSend.gameObject).onClick += onSendBtnClicked;
        UIEventListener.Get(mRogueLike.gameObject).onClick += OnTeamClicked;
        EventDelegate.Add(mZuiJinTgl.onChange, () => ToggleChange(mZuiJinTgl));
        EventDelegate.Add(mFriendTgl.onChange, () => ToggleChange(mFriendTgl));
        Singleton<EventManager>.Instance.AddEventListener<EChatType>(EventId.RefreshChatRoom, HandleRefreshChatRoom);

    }

    private void InitChatMessageGrid()
    {
        mChatScroll = mBG.transform.Find("ChatBG/ChatScroll").gameObject;
        mMessageGridObj = mChatScroll.transform.Find("Grid").gameObject;
        messageGrid = mMessageGridObj.GetComponent<GUIChatMessageGrid>();
        if (messageGrid == null)
        {
            messageGrid = mMessageGridObj.AddComponent<GUIChatMessageGrid>();
            messageGrid.arrangement = UICustomChatGrid.Arrangement.Vertical;
            messageGrid.maxPerLine = 1;
            messageGrid.cellWidth = 592;
            messageGrid.cellHeight = 80f;
            messageGrid.gapHeight = 5f;
            messageGrid.bgScrollView = mChatBg;
        }
        mChatScroll.SetActive(false);
    }

    private void InitSystemMessageGrid()
    {
        mSystemScroll = mBG.transform.Find("ChatBG/SystemScroll").gameObject;
        mSystemGridObj = mSystemScroll.transform.Find("Grid").gameObject;
        systemMessageGrid = mSystemScroll.GetComponent<GUISystemMessageGrid>();
        if (systemMessageGrid == null)
        {
            systemMessageGrid = mSystemGridObj.AddComponent<GUISystemMessageGrid>();
            systemMessageGrid.arrangement = UICustomChatGrid.Arrangement.Vertical;
            systemMessageGrid.maxPerLine = 1;
            systemMessageGrid.cellWidth = 592;
            systemMessageGrid.cellHeight = 55f;
            systemMessageGrid.gapHeight = 5f;
            systemMessageGrid.bgScrollView = mChatBg;
        }
        mSystemScroll.SetActive(false);
    }

    private void InitUnreadRed(uint type)
    {
        if(type == 0)
        {
            guildRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(1));
            privateChatRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(2));
            rogueLikeRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(3));
        }
        else if(type == 1)
        {
            guildRed.SetActive(false);
            privateChatRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(2));
            rogueLikeRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(3));
        }
        else if(type == 2)
        {
            guildRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(1));
            privateChatRed.SetActive(false);
            rogueLikeRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(3));
        }
        else if(type == 3)
        {
            guildRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(1));
            privateChatRed.SetActive(MainCtroller._instance.chatManager.GetUnreadState(2));
            rogueLikeRed.SetActive(false);
        }
    }

    private void InitFriendGrid()
    {
        friendGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        friendGrid.cellHeight = 70f;
        friendGrid.gapHeight = 5f;
        friendGrid.maxPerLine = 1;
        friendGrid.yOffset = 35;
    }

    void OnSubmitClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (string.IsNullOrEmpty(mHornContent.value))
        {
            return;
        }
        CommonParameter param = new CommonParameter(null, null, null);
        param.mContent = string.Format(Singleton<StringManager>.Instance.GetString("HornAlert"), 10);
        param.mConfirmEvent = CommitQianLiMsg;
        param.mTitle = Singleton<StringManager>.Instance.GetString("HornTitle");
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, param, false);
    }

    void CommitQianLiMsg()
    {
        MainCtroller._instance.chatManager.RequestChat(EChatType.HornChat, toUserInfo, mHornContent.value, 0, 0, () => { mHornContent.value = string.Empty; });
    }

    private void onSendBtnClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (fsm.State == States.XiTong)
        {
            return;
        }
        EChatType type = EChatType.SystemChat;
        if (fsm.State == States.ShiJie)
        {
            type = EChatType.WorldChat;
        }
        if (fsm.State == States.GongHui)
        {
            type = EChatType.GuildChat;
        }
        if (fsm.State == States.SiLiao)
        {
            type = EChatType.PToPChat;
        }
        if (fsm.State == States.RogueLike)
        {
            type = EChatType.RogueChat;
        }
        if ((int)type == 0 && toUserInfo == null)
        {
            return;
        }
        Debug.Log(type);
        MainCtroller._instance.chatManager.RequestChat(type, toUserInfo, mTalkContent.value, 0, 0, () => { mTalkContent.value = string.Empty; });
    }

    void OnBackClicked(GameObject go)
    {
        DoClose();
    }

    void OnTeamClicked(GameObject go)
    {
        if (mChatType == null || (mChatType != null && mChatType.chatType != ChatType.Team))
            return;
        rogueLikeRed.SetActive(false);
        MainCtroller._instance.chatManager.ClearUnreadValue(3);
        fsm.ChangeState(States.RogueLike);
    }

    void OnSiLiaoClicked(GameObject go)
    {
        privateChatRed.SetActive(false);
        fsm.ChangeState(States.SiLiao);
    }

    void OnGongHuiClicked(GameObject go)
    {
        if(MainCtroller._instance.guildManager.guildInfo == null)
        {
            return;
        }
        guildRed.SetActive(false);
        MainCtroller._instance.chatManager.ClearUnreadValue(1);
        fsm.ChangeState(States.GongHui);
    }

    void OnShiJieClicked(GameObject go)
    {
        fsm.ChangeState(States.ShiJie);
    }

    void OnXiTongClicked(GameObject go)
    {
        fsm.ChangeState(States.XiTong);
    }

    private void HandleRefreshChatRoom(EChatType chatType)
    {
        switch ((int)chatType)
        {
            case (int)EChatType.PToPChat:
                {
                    if (fsm.State == States.SiLiao) { RefreshPrivateChatCon(toUserInfo); }
                    InitUnreadRed(2);
                    break;
                }
            case (int)EChatType.WorldChat:
                {
                    if (fsm.State == States.ShiJie) { RefreshMessageItem(); }
                    InitUnreadRed(0);
                    break;
                }
            case (int)EChatType.GuildChat:
                {
                    if (fsm.State == States.GongHui) { RefreshMessageItem(); }
                    InitUnreadRed(1);
                    break;
                }
            case (int)EChatType.RogueChat:
                {
                    if (fsm.State == States.RogueLike) { RefreshMessageItem(); }
                    InitUnreadRed(3);
                    break;
                }
            case (int)EChatType.HornChat:
            case (int)EChatType.SystemChat:
                {
                    if (fsm.State == States.XiTong) { RefreshMessageItem(); }
                    InitUnreadRed(1);
                    break;
                }
            case (int)EChatType.GoddessLevelUpChat: break;
        }
        HandleRefreshFriend();
    }
    private void RefreshMessageItem()
    {
        if (fsm.State == States.XiTong)
        {
            systemMessageGrid.ClearData();
            List<CMD_GS_S_ChatAck> messages = MainCtroller._instance.GetChatMessage("SystemChat", 0);
            if (messages == null || messages.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < messages.Count; i++)
            {
                SystemMessageItemData itemMsg = new SystemMessageItemData();
                itemMsg.ID = messages.Count;
                itemMsg.messageItem = messages[i];
                systemMessageGrid.AddData(itemMsg);
            }
        }
        else
        {
            string key = string.Empty;
            switch (fsm.State)
            {
                case States.ShiJie: key = "WorldChat"; break;
                case States.GongHui: key = "GuildChat"; break;
                case States.SiLiao: key = "PToPChat"; break;
                case States.RogueLike: key = "RogueChat"; break;
            }
            messageGrid.ClearData();
            List<CMD_GS_S_ChatAck> messages = MainCtroller._instance.GetChatMessage(key, 0);
            if (messages == null || messages.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < messages.Count; i++)
            {
                MessageItemData itemMsg = new MessageItemData();
                itemMsg.ID = messages.Count;
                itemMsg.messageItem = messages[i];
                messageGrid.AddData(itemMsg);
            }
            messageGrid.Reposition(true);
        }
    }
    #region 系統
    void XiTong_Enter()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mHornContent.value = string.Empty;
        mXiTong.spriteName = "Common1_5";
        mSystemHorn.gameObject.SetActive(true);
        mSystemScroll.SetActive(true);
        RefreshMessageItem();
    }

    void XiTong_Exit()
    {
        mXiTong.spriteName = "Common1_4";
        mSystemHorn.gameObject.SetActive(false);
        mSystemScroll.SetActive(false);
    }
    #endregion
    #region 世界
    void ShiJie_Enter()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mTalkContent.value = string.Empty;
        mShiJie.spriteName = "Common1_5";
        mTalk.gameObject.SetActive(true);
        mChatScroll.SetActive(true);
        RefreshMessageItem();
    }

    void ShiJie_Exit()
    {
        mShiJie.spriteName = "Common1_4";
        mTalk.gameObject.SetActive(false);
        mChatScroll.SetActive(false);
    }
    #endregion
    #region 公会
    void GongHui_Enter()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mTalkContent.value = string.Empty;
        mGongHui.spriteName = "Common1_5";
        mTalk.gameObject.SetActive(true);
        mChatScroll.SetActive(true);
        RefreshMessageItem();
    }

    void GongHui_Exit()
    {
        mGongHui.spriteName = "Common1_4";
        mTalk.gameObject.SetActive(false);
        mChatScroll.SetActive(false);
    }
    #endregion
    #region 私聊
    void SiLiao_Enter()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mTalkContent.value = string.Empty;
        mSiLiao.spriteName = "Common1_5";
        messageGrid.ClearData();
        messageGrid.ClearGridItem();
        TweenPosition.Begin(mFriendBG, 0.1f, friendEndPos);
        TweenPosition.Begin(mBack, 0.1f, backEndPos);
        if (mFriendTgl.value)
        {
            RefreshFriends();
        }
        else if (mZuiJinTgl.value)
        {
            RefreshRecentFriends();
        }
    }

    void SiLiao_Exit()
    {
        mSiLiao.spriteName = "Common1_4";
        mTalk.gameObject.SetActive(false);
        mChatScroll.SetActive(false);
        toUserInfo = null;
        TweenPosition.Begin(mFriendBG, 0.1f, friendInitPos);
        TweenPosition.Begin(mBack, 0.1f, backInitPos);
        friendGrid.ClearGridItem();
        friendGrid.ClearData();
    }
    #endregion
    #region 高塔
    void RogueLike_Exit()
    {
        mRogueLike.spriteName = "Common1_4";
        mTalk.gameObject.SetActive(false);
        mChatScroll.SetActive(false);
    }

    void RogueLike_Enter()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mRogueLike.spriteName = "Common1_5";
        mTalk.gameObject.SetActive(true);
        mChatScroll.SetActive(true);
        RefreshMessageItem();
    }
    #endregion

    private void ToggleChange(UIToggle toggle)
    {
        if (fsm.State == States.SiLiao)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            if (toggle.value)
            {
                if (toggle == mFriendTgl)
                {
                    RefreshFriends();
                }
                if (toggle == mZuiJinTgl)
                {
                    RefreshRecentFriends();
                }
            }
        }
    }
    private void HandleRefreshFriend()
    {
        if (fsm.State == States.SiLiao)
        {
            if (mFriendTgl.value)
            {
                RefreshFriends();
            }
            if (mZuiJinTgl.value)
            {
                RefreshRecentFriends();
            }
        }
    }
    private void RefreshRecentFriends()
    {
        friendGrid.ClearGridItem();
        friendGrid.ClearData();
        var shareFriends = ChatMessageCache.GetRecentFriends();
        if (shareFriends == null)
        {
            return;
        }
        if (shareFriends != null && shareFriends.Count >= 2)
        {
            shareFriends.Sort((RecentFriendInfo x, RecentFriendInfo y) => { return -x.lastTime.CompareTo(y.lastTime); });
        }
        foreach (var item in shareFriends)
        {
            PrivateChatData chatItem = new PrivateChatData();
            chatItem.LastTime = item.lastTime;
            chatItem.msgInfo = item.friendInfo;
            chatItem.clickAction = RefreshPrivateChatCon;
            chatItem.isRemind = MainCtroller._instance.chatManager.GetFriendUnreadState(item.friendInfo.user_id);
            if (mChatType != null && (int)mChatType.chatType == 0)
            {
                if (mChatType.userID == item.friendInfo.user_id)
                {
                    chatItem.isSelect = true;
                }
                else
                {
                    chatItem.isSelect = false;
                }
            }
            else
            {
                chatItem.isSelect = false;
            }
            friendGrid.AddData(chatItem);
        }
        friendGrid.repositionNow = true;
    }
    private void RefreshFriends()
    {
        friendGrid.ClearGridItem();
        friendGrid.ClearData();
        foreach (var item in MainCtroller._instance.friendManager.friendInfoList)
        {
            PrivateChatData chatItem = new PrivateChatData();
            chatItem.msgInfo = item;
            chatItem.LastTime = 0;
            chatItem.clickAction = RefreshPrivateChatCon;
            chatItem.isRemind = MainCtroller._instance.chatManager.GetFriendUnreadState(item.user_id);
            friendGrid.AddData(chatItem);
        }
        friendGrid.repositionNow = true;
    }
    private void RefreshPrivateChatCon(msgFriendInfo friendInfo)
    {
        mTalk.gameObject.SetActive(true);
        mChatScroll.SetActive(true);
        messageGrid.ClearData();
        toUserInfo = friendInfo;
        List<CMD_GS_S_ChatAck> messages = ChatMessageCache.GetChatMessageCache(friendInfo.user_id);
        if (messages == null || messages.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < messages.Count; i++)
        {
            MessageItemData itemMsg = new MessageItemData();
            itemMsg.ID = messages.Count;
            itemMsg.messageItem = messages[i];
            messageGrid.AddData(itemMsg);
        }
        messageGrid.Reposition(true);
    }
    public override void DoPrePosTween()
    {
        base.DoPrePosTween();
        TweenPosition.Begin(mBG, 0.3f, chatEndPos);
    }

    public override void DoClose()
    {
        TweenPosition comp = TweenPosition.Begin(mBG, 0.3f, chatInitPos);
        EventDelegate.Add(comp.onFinished, OnPosMoveEnd);
    }

    void OnPosMoveEnd()
    {
        Close();
        MainCtroller._instance.chatManager.ClearUnreadValue(0);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using Ixnotia;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Chat of every channel. A message is sent with RequestChat (CMD_GS_C_ChatReq, 230/1); the
/// server hands each message of a channel the player is in, the player's own included, to every
/// listener as CMD_GS_S_ChatAck (230/2). An arriving message goes into MainCtroller's chat lists
/// (AddChatMessage), counts as unread when someone else sent it, and raises
/// EventId.RefreshChatRoom with its channel (and EventId.RefreshRogueLikeChatInfo for the
/// rogue-like room). A horn message also scrolls across the top of the screen.
/// Unread counts are kept per tab of the chat window (GUIChatWindow.States): 0 world, 1 guild,
/// 2 private (per sender), 3 rogue-like; system and horn messages have no red dot.
/// </summary>
public class ChatManager
{
    private const int MainChat = 230;
    private const int SubChatReq = 1;
    private const int SubChatAck = 2;

    /// <summary>
    /// Diamonds a horn message costs, the price the chat window's confirmation names.
    /// </summary>
    private const uint HornCost = 10;

    private const int UnreadWorld = 0;
    private const int UnreadGuild = 1;
    private const int UnreadPrivate = 2;
    private const int UnreadRogue = 3;

    /// <summary>
    /// The tab the chat window opens on when it is opened without a chat type; None opens the
    /// world tab. The rogue-like room sets its own tab while it is open.
    /// </summary>
    public GUIChatWindow.States curChatRoom = GUIChatWindow.States.None;

    private readonly int[] mUnread = new int[4];
    private readonly Dictionary<uint, int> mUnreadPrivate = new Dictionary<uint, int>();
    /// <summary>
    /// What to run when the player's own message of a channel comes back from the server.
    /// </summary>
    private readonly Dictionary<uint, Action> mSendCallbacks = new Dictionary<uint, Action>();
    /// <summary>
    /// The addressees of the private messages sent and not yet come back, in sending order.
    /// </summary>
    private readonly Queue<uint> mPrivateAddressees = new Queue<uint>();

    public ChatManager()
    {
        Globals.Instance.CliSession.Register(MainChat, SubChatAck, HandleChat);
    }

    /// <summary>
    /// Sends text to a channel: to the player toUser for private chat (nothing is sent without
    /// one), to the player's guild (only when in a guild), to the world, the rogue-like room, or
    /// as a horn message that every player sees (it costs HornCost diamonds). msgType says what
    /// the text holds (EChatMsgType: 3 is a rogue-like invite "room:copy"); param is the extra
    /// value of that kind, 0 for text. callBack runs when the message comes back from the server,
    /// which means it was sent.
    /// </summary>
    public void RequestChat(EChatType chatType, msgFriendInfo toUser, string msg, int msgType, int param, Action callBack)
    {
        if (string.IsNullOrEmpty(msg) || msg.Trim().Length == 0)
        {
            return;
        }
        switch (chatType)
        {
            case EChatType.PToPChat:
                if (toUser == null)
                {
                    return;
                }
                break;
            case EChatType.GuildChat:
                if (MainCtroller._instance.guildManager.guildInfo == null)
                {
                    Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildAlert_8"), 1f, UILayerType.Alert);
                    return;
                }
                break;
            case EChatType.HornChat:
                if (MainCtroller._instance.m_UserInfo.u_diamond < HornCost)
                {
                    MainCtroller._instance.userManager.DiamondInsuffice();
                    return;
                }
                break;
            case EChatType.SystemChat:
            case EChatType.GoddessLevelUpChat:
                // Only the server writes to these.
                return;
        }

        CMD_GS_C_ChatReq request = new CMD_GS_C_ChatReq();
        request.chat_type = (uint)chatType;
        request.msg_type = (uint)msgType;
        request.to_userid = toUser != null ? toUser.user_id : 0;
        request.msg = msg;
        request.param = param;
        if (!Globals.Instance.CliSession.SendPacket(MainChat, SubChatReq, request))
        {
            return;
        }
        mSendCallbacks[(uint)chatType] = callBack;
        if (chatType == EChatType.PToPChat)
        {
            mPrivateAddressees.Enqueue(toUser.user_id);
            // The addressee becomes a recent chat partner.
            RecentFriendInfo recent = new RecentFriendInfo();
            recent.friendInfo = toUser;
            recent.lastTime = GameUtils.GetNowServerTime();
            ChatMessageCache.SetRecentFriends(recent);
        }
    }

    /// <summary>
    /// Whether any tab holds a message the player has not seen (the chat button's red dot).
    /// </summary>
    public bool GetUnreadState()
    {
        for (int i = 0; i < mUnread.Length; i++)
        {
            if (GetUnreadState(i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether the tab index (0 world, 1 guild, 2 private, 3 rogue-like) holds an unseen message.
    /// </summary>
    public bool GetUnreadState(int index)
    {
        if (index == UnreadPrivate)
        {
            foreach (int count in mUnreadPrivate.Values)
            {
                if (count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        if (index < 0 || index >= mUnread.Length)
        {
            return false;
        }
        return mUnread[index] > 0;
    }

    /// <summary>
    /// Marks the tab index as seen; for the private tab, the messages of every partner.
    /// </summary>
    public void ClearUnreadValue(int index)
    {
        if (index == UnreadPrivate)
        {
            mUnreadPrivate.Clear();
            return;
        }
        if (index >= 0 && index < mUnread.Length)
        {
            mUnread[index] = 0;
        }
    }

    /// <summary>
    /// Whether the player userID has sent private messages the player has not opened.
    /// </summary>
    public bool GetFriendUnreadState(uint userID)
    {
        int count;
        return mUnreadPrivate.TryGetValue(userID, out count) && count > 0;
    }

    /// <summary>
    /// Marks the private messages of userID as seen (the player opened that conversation).
    /// </summary>
    public void ClearUnreadPrivateChat(uint userID)
    {
        mUnreadPrivate.Remove(userID);
    }

    private void HandleChat(MemoryStream stream)
    {
        CMD_GS_S_ChatAck chat = Serializer.Deserialize<CMD_GS_S_ChatAck>(stream);
        if (chat.from_info == null)
        {
            chat.from_info = new msgFriendInfo();
        }
        EChatType chatType = (EChatType)chat.chat_type;
        bool isMine = chat.from_info.user_id == Globals.Instance.CliSession.userid;

        MainCtroller._instance.AddChatMessage(chat);

        if (isMine)
        {
            if (chatType == EChatType.PToPChat && mPrivateAddressees.Count > 0)
            {
                ChatMessageCache.SetAddressee(chat, mPrivateAddressees.Dequeue());
            }
            if (chatType == EChatType.HornChat)
            {
                MainCtroller._instance.userManager.ExpendDiamond(HornCost);
            }
            Action callBack;
            if (mSendCallbacks.TryGetValue(chat.chat_type, out callBack))
            {
                mSendCallbacks.Remove(chat.chat_type);
                if (callBack != null)
                {
                    callBack();
                }
            }
        }
        else
        {
            switch (chatType)
            {
                case EChatType.WorldChat:
                    mUnread[UnreadWorld]++;
                    break;
                case EChatType.GuildChat:
                    mUnread[UnreadGuild]++;
                    break;
                case EChatType.RogueChat:
                    mUnread[UnreadRogue]++;
                    break;
                case EChatType.PToPChat:
                    int count;
                    mUnreadPrivate.TryGetValue(chat.from_info.user_id, out count);
                    mUnreadPrivate[chat.from_info.user_id] = count + 1;
                    // The sender becomes a recent chat partner.
                    RecentFriendInfo recent = new RecentFriendInfo();
                    recent.friendInfo = chat.from_info;
                    recent.lastTime = chat.send_time != 0 ? chat.send_time : GameUtils.GetNowServerTime();
                    ChatMessageCache.SetRecentFriends(recent);
                    break;
            }
        }

        if (chatType == EChatType.HornChat)
        {
            Singleton<AlertManager>.Instance.HornAlert(string.Format("{0}：{1}", chat.from_info.nick, chat.msg));
        }
        if (chatType == EChatType.RogueChat)
        {
            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRogueLikeChatInfo);
        }
        Singleton<EventManager>.Instance.DispachEvent<EChatType>(EventId.RefreshChatRoom, chatType);
    }

    /// <summary>
    /// A chat message sent by the player (230/1). to_userid is the addressee of a private
    /// message, 0 for the other channels; param is the extra value of msg_type, 0 for text.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_ChatReq")]
    public class CMD_GS_C_ChatReq : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"chat_type", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint chat_type { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"msg_type", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint msg_type { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"to_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint to_userid { get; set; }

        private string _msg = "";
        [ProtoMember(4, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"param", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int param { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

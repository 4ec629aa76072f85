using System;
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The player's friends, the players asking to become friends, the blocked players and the
/// recommended players. The three lists of the player come at login in CMD_GS_S_UserExtraDataNtf
/// (203/81, the pair NTFManager also handles), which the server sends again whenever another player changes them (a request, an
/// acceptance, a removal). Every operation is a CMD_GS_C_FriendOperateReq on its own pair of
/// main 231 (request, reply): recommend 1/2, add (ask to be friends) 3/4, answer a request 5/6,
/// remove a friend 7/8, block 9/10, unblock 11/12, send or claim stamina 13/14. The reply is a
/// CMD_GS_S_FriendOperateAck; an error code other than 0 shows the server's text and changes
/// nothing. user_id uint.MaxValue stands for every player of the list concerned.
/// The popups follow through EventId.RefreshFriend, RefreshFriendApply, RefreshFriendBlackList
/// and RefreshFriendState (one msgFriendStatePhyPowerInfo per friend whose stamina state changed).
/// </summary>
public class FriendManager
{
    private const int MainFriend = 231;
    private const int SubRecommendReq = 1;
    private const int SubRecommendAck = 2;
    private const int SubAddReq = 3;
    private const int SubAddAck = 4;
    private const int SubApplyReq = 5;
    private const int SubApplyAck = 6;
    private const int SubDelReq = 7;
    private const int SubDelAck = 8;
    private const int SubAddBlackReq = 9;
    private const int SubAddBlackAck = 10;
    private const int SubDelBlackReq = 11;
    private const int SubDelBlackAck = 12;
    private const int SubPhyPowerReq = 13;
    private const int SubPhyPowerAck = 14;
    private const int MainUser = 203;
    private const int SubUserExtraDataNtf = 81;

    /// <summary>
    /// Whether the recommendations have come; the friend popup asks for them only once.
    /// </summary>
    public bool isRecommended = false;
    public List<msgFriendInfo> friendInfoList = new List<msgFriendInfo>();
    private List<msgFriendInfo> applyFriendList = new List<msgFriendInfo>();
    private List<msgFriendInfo> blackList = new List<msgFriendInfo>();
    private List<msgFriendInfo> recommendFriendList = new List<msgFriendInfo>();

    /// <summary>
    /// Callbacks waiting for the reply of one operation on one player, keyed by Key(sub, user).
    /// </summary>
    private readonly Dictionary<ulong, Action> mCallbacks = new Dictionary<ulong, Action>();

    public FriendManager()
    {
        ClientSession session = Globals.Instance.CliSession;
        session.Register(MainUser, SubUserExtraDataNtf, HandleUserExtraData);
        session.Register(MainFriend, SubRecommendAck, HandleRecommend);
        session.Register(MainFriend, SubAddAck, HandleAddFriend);
        session.Register(MainFriend, SubApplyAck, HandleApplyFriend);
        session.Register(MainFriend, SubDelAck, HandleDelFriend);
        session.Register(MainFriend, SubAddBlackAck, HandleAddBlackList);
        session.Register(MainFriend, SubDelBlackAck, HandleDelBlackList);
        session.Register(MainFriend, SubPhyPowerAck, HandleSendGetPhyPower);
    }

    public List<msgFriendInfo> GetFriendInfoList()
    {
        return friendInfoList;
    }

    public List<msgFriendInfo> GetApplyFriendList()
    {
        return applyFriendList;
    }

    public List<msgFriendInfo> GetRecommendFriendList()
    {
        return recommendFriendList;
    }

    public List<msgFriendInfo> GetFriendBlackList()
    {
        return blackList;
    }

    /// <summary>
    /// The friend button's red dot: someone asks to become a friend, or a friend's stamina waits
    /// to be claimed.
    /// </summary>
    public bool FriendRemind()
    {
        if (applyFriendList.Count > 0)
        {
            return true;
        }
        return friendInfoList.Exists(f => f.get_state == 1);
    }

    public void RequestRecommendFriend()
    {
        Send(SubRecommendReq, 0, 0, null);
    }

    /// <summary>
    /// Asks userID to become a friend; callBack runs once the request is on its way to them.
    /// </summary>
    public void RequestAddFriend(uint userID, Action callBack = null)
    {
        if (userID == Globals.Instance.CliSession.userid)
        {
            return;
        }
        Send(SubAddReq, userID, 0, callBack);
    }

    public void RemoveItemFromRecommendList(uint userID)
    {
        recommendFriendList.RemoveAll(f => f.user_id == userID);
    }

    /// <summary>
    /// Accepts (agree) or refuses the request of userID, or of everyone with uint.MaxValue.
    /// </summary>
    public void RequestApplyFriend(uint userID, bool agree, Action callBack = null)
    {
        if (userID == uint.MaxValue && applyFriendList.Count == 0)
        {
            return;
        }
        Send(SubApplyReq, userID, agree ? 1u : 0u, callBack);
    }

    public void RequestDelFriend(uint userID)
    {
        Send(SubDelReq, userID, 0, null);
    }

    public void RequestAddBlackList(uint userID)
    {
        Send(SubAddBlackReq, userID, 0, null);
    }

    /// <summary>
    /// Unblocks userID, or every blocked player with uint.MaxValue.
    /// </summary>
    public void RequestDelBlackList(uint userID)
    {
        if (userID == uint.MaxValue && blackList.Count == 0)
        {
            return;
        }
        Send(SubDelBlackReq, userID, 0, null);
    }

    /// <summary>
    /// Sends stamina to userID (isSend) or claims the stamina userID sent. With uint.MaxValue
    /// and isSend the server sends to every friend not yet sent to and claims every gift waiting.
    /// callBack runs when the reply has been applied.
    /// </summary>
    public void RequestSendGetPhyPower(uint userID, bool isSend, Action callBack)
    {
        Send(SubPhyPowerReq, userID, isSend ? 1u : 0u, callBack);
    }

    private void Send(int sub, uint userID, uint operate, Action callBack)
    {
        CMD_GS_C_FriendOperateReq request = new CMD_GS_C_FriendOperateReq();
        request.user_id = userID;
        request.operate = operate;
        if (Globals.Instance.CliSession.SendPacket(MainFriend, sub, request) && callBack != null)
        {
            mCallbacks[Key(sub + 1, userID)] = callBack;
        }
    }

    private static ulong Key(int sub, uint userID)
    {
        return ((ulong)(uint)sub << 32) | userID;
    }

    /// <summary>
    /// Reads a reply; on an error shows it, drops the waiting callback and returns null.
    /// </summary>
    private CMD_GS_S_FriendOperateAck ReadAck(MemoryStream stream, int sub)
    {
        CMD_GS_S_FriendOperateAck ack = Serializer.Deserialize<CMD_GS_S_FriendOperateAck>(stream);
        if (ack.u_errorcode != 0)
        {
            mCallbacks.Remove(Key(sub, ack.user_id));
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(ack.u_errorcode), 1.5f, UILayerType.Alert);
            return null;
        }
        return ack;
    }

    private void RunCallback(int sub, uint userID)
    {
        Action callBack;
        if (mCallbacks.TryGetValue(Key(sub, userID), out callBack))
        {
            mCallbacks.Remove(Key(sub, userID));
            callBack();
        }
    }

    private static void RemoveUsers(List<msgFriendInfo> list, uint userID)
    {
        if (userID == uint.MaxValue)
        {
            list.Clear();
        }
        else
        {
            list.RemoveAll(f => f.user_id == userID);
        }
    }

    /// <summary>
    /// Puts each player of infos in list, in place of an entry for the same player.
    /// </summary>
    private static void AddUsers(List<msgFriendInfo> list, List<msgFriendInfo> infos)
    {
        foreach (msgFriendInfo info in infos)
        {
            int index = list.FindIndex(f => f.user_id == info.user_id);
            if (index >= 0)
            {
                list[index] = info;
            }
            else
            {
                list.Add(info);
            }
        }
    }

    private void HandleUserExtraData(MemoryStream stream)
    {
        CMD_GS_S_UserExtraDataNtf ntf = Serializer.Deserialize<CMD_GS_S_UserExtraDataNtf>(stream);
        friendInfoList.Clear();
        friendInfoList.AddRange(ntf.friend_list);
        applyFriendList.Clear();
        applyFriendList.AddRange(ntf.apply_list);
        blackList.Clear();
        blackList.AddRange(ntf.black_list);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriend);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendApply);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendBlackList);
    }

    private void HandleRecommend(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubRecommendAck);
        if (ack == null)
        {
            return;
        }
        isRecommended = true;
        recommendFriendList.Clear();
        foreach (msgFriendInfo info in ack.friend_list)
        {
            // Friends and the player are no recommendations.
            if (info.user_id != Globals.Instance.CliSession.userid && !friendInfoList.Exists(f => f.user_id == info.user_id))
            {
                recommendFriendList.Add(info);
            }
        }
    }

    private void HandleAddFriend(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubAddAck);
        if (ack == null)
        {
            return;
        }
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("FriendAlert_1"), 1.5f, UILayerType.Alert);
        RunCallback(SubAddAck, ack.user_id);
    }

    /// <summary>
    /// The answered requests leave the request list; accepted players (friend_list) become
    /// friends.
    /// </summary>
    private void HandleApplyFriend(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubApplyAck);
        if (ack == null)
        {
            return;
        }
        RemoveUsers(applyFriendList, ack.user_id);
        if (ack.operate == 1)
        {
            AddUsers(friendInfoList, ack.friend_list);
            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriend);
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendApply);
        RunCallback(SubApplyAck, ack.user_id);
    }

    private void HandleDelFriend(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubDelAck);
        if (ack == null)
        {
            return;
        }
        RemoveUsers(friendInfoList, ack.user_id);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriend);
    }

    /// <summary>
    /// A blocked player (friend_list) leaves the friends, the requests and the recommendations.
    /// </summary>
    private void HandleAddBlackList(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubAddBlackAck);
        if (ack == null)
        {
            return;
        }
        RemoveUsers(friendInfoList, ack.user_id);
        RemoveUsers(applyFriendList, ack.user_id);
        RemoveUsers(recommendFriendList, ack.user_id);
        AddUsers(blackList, ack.friend_list);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriend);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendApply);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendBlackList);
    }

    private void HandleDelBlackList(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubDelBlackAck);
        if (ack == null)
        {
            return;
        }
        RemoveUsers(blackList, ack.user_id);
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFriendBlackList);
    }

    /// <summary>
    /// Each changed friend gets its new stamina states (state_list), which every friend row
    /// receives through EventId.RefreshFriendState.
    /// </summary>
    private void HandleSendGetPhyPower(MemoryStream stream)
    {
        CMD_GS_S_FriendOperateAck ack = ReadAck(stream, SubPhyPowerAck);
        if (ack == null)
        {
            return;
        }
        foreach (msgFriendStatePhyPowerInfo state in ack.state_list)
        {
            msgFriendInfo friend = friendInfoList.Find(f => f.user_id == state.user_id);
            if (friend != null)
            {
                friend.send_state = (uint)state.send_state;
                friend.get_state = (uint)state.get_state;
            }
            Singleton<EventManager>.Instance.DispachEvent<msgFriendStatePhyPowerInfo>(EventId.RefreshFriendState, state);
        }
        RunCallback(SubPhyPowerAck, ack.user_id);
    }

    /// <summary>
    /// A friend operation (231, odd subs): the player it concerns (uint.MaxValue: all of the
    /// list) and, for answering a request, 1 accept / 0 refuse; for stamina, 1 send / 0 claim.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_FriendOperateReq")]
    public class CMD_GS_C_FriendOperateReq : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"operate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint operate { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The reply to a friend operation (231, even subs): the request's user_id and operate
    /// echoed, the players the result brings (recommended players, accepted friends, the blocked
    /// player) and the stamina states changed.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_FriendOperateAck")]
    public class CMD_GS_S_FriendOperateAck : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_errorcode { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"operate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint operate { get; set; }

        private readonly List<msgFriendInfo> _friend_list = new List<msgFriendInfo>();
        [ProtoMember(4, Name = @"friend_list", DataFormat = DataFormat.Default)]
        public List<msgFriendInfo> friend_list
        {
            get { return _friend_list; }
        }

        private readonly List<msgFriendStatePhyPowerInfo> _state_list = new List<msgFriendStatePhyPowerInfo>();
        [ProtoMember(5, Name = @"state_list", DataFormat = DataFormat.Default)]
        public List<msgFriendStatePhyPowerInfo> state_list
        {
            get { return _state_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

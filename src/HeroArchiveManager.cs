/*
 * Keeps the hero archive on the client and sends its requests to the server. It turns the server's
 * collection digit string into activation flags, one per handbook, and builds a dictionary of
 * HeroArchiveData keyed by handbook from the hero table. It also sends archive-info, hero-like,
 * comment, comment-list and comment-like requests. The archive-info, comment, comment-list and
 * comment-like requests store their target or callback in a field. The matching response handler
 * registered in the constructor reads that field, uses it and clears it, so each of those kinds
 * has at most one pending request. For the server flags to take effect, GetArchiveHeroInfo(list)
 * has to run before the dictionary is first built, because the dictionary is built only once.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CMD_GameServer;
using PublicMessage;
using cylemex;

public class HeroArchiveManager : Singleton<HeroArchiveManager>
{
    /// <summary>
    /// Activation flags by position: an entry of 1 at index i activates handbook key i + 1.
    /// StringToIntList replaces the whole list. It starts empty, so a dictionary built before any
    /// parse has nothing activated.
    /// </summary>
    private List<int> mHeroArchiveInfoList = new List<int>();

    /// <summary>
    /// Scratch buffers from the last parse. mIntArray keeps its old contents when a new string
    /// yields fewer than two characters, and in that case StringToIntList reuses the older digits.
    /// </summary>
    private char[] mCharArray;
    private int[] mIntArray;

    /// <summary>
    /// Null until first requested, then built once by GetArchiveHeroInfo() and only changed in
    /// place after that.
    /// </summary>
    private Dictionary<int, HeroArchiveData> mHeroArchiveInfoDic;

    /// <summary>
    /// The like handler invokes this callback and the button-state callback with fixed values; the
    /// comment handler invokes only the button-state callback.
    /// </summary>
    public Action<uint, uint> OnRefreshArchiveLikeLabel;

    public Action<bool, bool> OnRefreshArchiveBtnState;

    public Action<List<stHeroCommentInfo>> OnRefreshArchiveComment;

    //cache for request
    private HeroArchiveData mHeroData;

    /// <summary>
    /// HeroCommentRequest replaces this only when it is given a non-null callback, so a later call
    /// without one keeps the earlier callback. It is cleared after a successful comment response.
    /// </summary>
    private Action<bool> mOnRefreshSendCommentBar;

    /// <summary>
    /// A single-use callback: while it is set, the next comment-list response goes to it instead of
    /// OnRefreshArchiveComment.
    /// </summary>
    private Action<List<stHeroCommentInfo>> mGetCommentAction;

    /// <summary>
    /// The item and its callback are stored together. Both must be non-null for the callback to
    /// fire on a successful comment-like response.
    /// </summary>
    private Action<UIHeroArchiveCommentItem> mCommentLikeAction;
    private UIHeroArchiveCommentItem mCommentItem;

    public HeroArchiveManager()
    {
        // Routes each server acknowledgement sub-id to its handler, and each handler reads the
        // stream with protobuf-net.
        Globals.Instance.CliSession.Register((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOLLECTINFOACK, HandHeroArchiveInfoResponse);
        Globals.Instance.CliSession.Register((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROTHUMBSUPACK, HandHeroLikeResponse);
        Globals.Instance.CliSession.Register((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROGIVECOMMENTACK, HandHeroGiveCommentResponse);
        Globals.Instance.CliSession.Register((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOMMENTLISTACK, HandHeroCommentListResponse);
        Globals.Instance.CliSession.Register((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_S_HEROCOMMENTTHUMBSUPACK, HandHeroCommentLikeResponse);
    }

    public void HeroArchiveInfoRequest(HeroArchiveData data)
    {
        CMD_GS_C_HeroCollectInfoReq msg = new CMD_GS_C_HeroCollectInfoReq();
        // Cached before sending so the response handler can attach the server's archive info to
        // this same object. A second request made before the reply replaces it.
        mHeroData = data;
        msg.hero_id = data.mHeroInfo.id;

        if (Globals.Instance.CliSession.SendPacket((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOLLECTINFOREQ, msg))
        {
            Debug.Log("HeroArchiveInfoRequest Success!");
        }
    }

    private void HandHeroArchiveInfoResponse(System.IO.MemoryStream stream)
    {
        CMD_GS_S_HeroCollectInfoAck msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroCollectInfoAck), stream) as CMD_GS_S_HeroCollectInfoAck;

        if (msg.error != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + msg.error));
            return;
        }

        // A response with no cached request is dropped. After the popup opens, the cache is
        // cleared, so a duplicate response does nothing.
        if (null == mHeroData)
        {
            return;
        }
        mHeroData.mArchiveData = msg.info;
        GUIPopupManager.Instance.CreatePopup<UIHeroArchivePopup>(null, mHeroData);
        mHeroData = null;
    }

    public void HeroLikeRequsest(uint id)
    {
        CMD_GS_C_HeroThumbsUpReq msg = new CMD_GS_C_HeroThumbsUpReq();
        msg.hero_id = id;

        if (Globals.Instance.CliSession.SendPacket((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROTHUMBSUPREQ, msg))
        {
            Debug.Log("HeroLikeRequsest Success!");
        }
    }

    private void HandHeroLikeResponse(System.IO.MemoryStream stream)
    {
        CMD_GS_S_HeroThumbsUpAck msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroThumbsUpAck), stream) as CMD_GS_S_HeroThumbsUpAck;

        if (msg.error != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + msg.error));
            return;
        }

        // On success the label callback receives the fixed pair 1, 0 and the button-state callback
        // receives true, false. The comment handler below passes false, true to the same
        // button-state callback.
        OnRefreshArchiveLikeLabel((uint)1, 0);
        OnRefreshArchiveBtnState(true, false);
    }

    public void HeroCommentRequest(uint id, string info, Action<bool> action = null)
    {
        if (null != action)
        {
            mOnRefreshSendCommentBar = action;
        }

        CMD_GS_C_HeroGiveCommentReq msg = new CMD_GS_C_HeroGiveCommentReq();
        msg.hero_id = id;
        msg.comment = info;

        if (Globals.Instance.CliSession.SendPacket((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROGIVECOMMENTREQ, msg))
        {
            Debug.Log("HeroLikeRequsest Success!");
        }
    }    

    private void HandHeroGiveCommentResponse(System.IO.MemoryStream stream)
    {
        CMD_GS_S_HeroGiveCommentAck msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroGiveCommentAck), stream) as CMD_GS_S_HeroGiveCommentAck;

        if (msg.error != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + msg.error));
            return;
        }

        OnRefreshArchiveBtnState(false, true);

        // The stored bar callback fires once with true and is then cleared. An error response
        // returns earlier and leaves it set for the next response.
        if (null != mOnRefreshSendCommentBar)
        {
            mOnRefreshSendCommentBar(true);
        }

        mOnRefreshSendCommentBar = null;
    }    

    public void HeroCommentListRequest(int index, uint heroID, Action<List<stHeroCommentInfo>> getCommentAction = null)
    {
        // Always overwritten, so passing null sends the reply to OnRefreshArchiveComment.
        mGetCommentAction = getCommentAction;
        CMD_GS_C_HeroCommentListReq msg = new CMD_GS_C_HeroCommentListReq();
        msg.start_index = (uint)index;
        msg.hero_id = heroID;

        if (Globals.Instance.CliSession.SendPacket((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOMMENTLISTREQ, msg))
        {
            Debug.Log("HeroLikeRequsest Success!");
        }
    }

    private void HandHeroCommentListResponse(System.IO.MemoryStream stream)
    {
        CMD_GS_S_HeroCommentListAck msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroCommentListAck), stream) as CMD_GS_S_HeroCommentListAck;
        // A pending callback from HeroCommentListRequest receives the list once and is cleared.
        // Otherwise the list goes to the public OnRefreshArchiveComment subscriber.
        if (null != mGetCommentAction)
        {
            mGetCommentAction(msg.comment_list);
            mGetCommentAction = null;
            return;
        }

        OnRefreshArchiveComment(msg.comment_list);
    }

    public void HeroCommentLikeRequest(uint heroID, uint userID, Action<UIHeroArchiveCommentItem> action = null, UIHeroArchiveCommentItem item = null)
    {
        CMD_GS_C_HeroCommentThumbsUpReq msg = new CMD_GS_C_HeroCommentThumbsUpReq();
        msg.hero_id = heroID;
        msg.user_id = userID;
        mCommentItem = item;
        mCommentLikeAction = action;

        if (Globals.Instance.CliSession.SendPacket((int)MSG_MAINID.MSG_MAINID_GAMESERVER, (int)CMD_SUB_GAMESERVER.CMD_SUB_GS_C_HEROCOMMENTTHUMBSUPREQ, msg))
        {
            Debug.Log("HeroCommentLikeRequest Success!");
        }
    }

    private void HandHeroCommentLikeResponse(System.IO.MemoryStream stream)
    {
        CMD_GS_S_HeroCommentThumbsUpAck msg = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroCommentThumbsUpAck), stream) as CMD_GS_S_HeroCommentThumbsUpAck;

        if (msg.error != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + msg.error));
            return;
        }

        // Both stored values are cleared after a success. An error response returns first and
        // leaves them in place until the next request overwrites them.
        if (null != mCommentLikeAction && null != mCommentItem)
        {
            mCommentLikeAction(mCommentItem);
        }
        mCommentLikeAction = null;
        mCommentItem = null;
    }

    public void GetArchiveHeroInfo(List<msgUserCollectInfo> list)
    {
        // Only the first entry of the hero collection type is parsed. A list without such an entry
        // leaves the flags and the dictionary unchanged.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].type == enumCollectType.CollectType_Hero)
            {
                StringToIntList(list[i].collect_info);
                break;
            }
        }
    }

    /*
     * 更新英雄图鉴
     */
    public void RefreshArchiveHeroInfo(HERO_INFO heroinfo = null, msgHeroInfo msgheroinfo = null)
    {
        // The HERO_INFO comes from heroinfo when it is given, otherwise from the hero table by
        // msgheroinfo.u_heroid. Its handbook value is the dictionary key to activate. Activation
        // only moves from false to true, and nothing changes when the dictionary is not built yet
        // or has no entry for that handbook.
        HERO_INFO info;
        if (null != heroinfo)
        {
            info = heroinfo;
        }
        else if (null != msgheroinfo)
        {
            info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_heroid);
        }
        else
        {
            Debug.LogError("Refresh Hero Archive Come To Nothing!");
            return;
        }

        HeroArchiveData data = null;
        if (null != mHeroArchiveInfoDic)
        {
            mHeroArchiveInfoDic.TryGetValue(info.handbook, out data);
        }
        else
        {
            Debug.LogError("mHeroArchiveInfoDic == null, Refresh Archive Come To Nothing!");
        }
        if (null != data && false == data.mIsActivate)
        {
            data.mIsActivate = true;
            mHeroArchiveInfoDic[info.handbook] = data;
        }
    }

    /// <summary>
    /// Builds the dictionary on the first call from the full hero table and the current flags.
    /// Later calls return the same instance, so every caller shares it and sees activations made in
    /// place.
    /// </summary>
    public Dictionary<int, HeroArchiveData> GetArchiveHeroInfo()
    {
        if (null == mHeroArchiveInfoDic)
        {
            mHeroArchiveInfoDic = GetArchiveHeroInfo(GetAllHeroInfo(), mHeroArchiveInfoList);
        }

        return mHeroArchiveInfoDic;
    }

    private Dictionary<int, HeroArchiveData> GetArchiveHeroInfo(List<HERO_INFO> AllList, List<int> list)
    {
        Dictionary<int, HeroArchiveData> dic = new Dictionary<int, HeroArchiveData>();
        // One entry per distinct handbook: when several heroes share a handbook, the first one met
        // in the table's enumeration order is kept.
        for (int i = 0; i < AllList.Count; i++)
        {
            HERO_INFO info = AllList[i];
            int key = info.handbook;
            if (false == dic.ContainsKey(key))
            {
                HeroArchiveData data = new HeroArchiveData(info, false);
                dic.Add(key, data);
            }
        }
        // Flags map to handbook keys by position: flags [0, 1, 1] activate keys 2 and 3. A flag
        // whose key has no hero is skipped.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == 1)
            {
                int key = i + 1;
                HeroArchiveData data;
                dic.TryGetValue(key, out data);
                if (null != data && false == data.mIsActivate)
                {
                    data.mIsActivate = true;
                    dic[key] = data;
                }
            }
        }

        return dic;
    }

    private List<HERO_INFO> GetAllHeroInfo()
    {
        List<HERO_INFO> templist = new List<HERO_INFO>();

        // Loads the hero table on demand when it is empty, so the archive can be built before
        // anything else has read the table.
        if (Singleton<ExcelReadManager>.Instance.HeroInfoDic.Count == 0)
        {
            Singleton<ExcelReadManager>.Instance.LoadHeroInfoDic();
        }
        foreach (var item in Singleton<ExcelReadManager>.Instance.HeroInfoDic)
        {
            templist.Add(item.Value);
        }

        return templist;
    }

    /// <summary>
    /// Example: "1103" loses its last character to become "110", which converts to [1, 1, 0] and
    /// reverses to [0, 1, 1], so handbooks 2 and 3 become active. When no digits have ever been
    /// parsed, the list becomes ninety zeros instead.
    /// </summary>
    private void StringToIntList(string str)
    {
        StringToCharArray(str);
        if (null == mIntArray)
        {
            mHeroArchiveInfoList = new List<int>();
            for (int i = 0; i < 90; i++)
            {
                mHeroArchiveInfoList.Add(0);
            }
        }
        else
        {
            mHeroArchiveInfoList = new List<int>(mIntArray);
            mHeroArchiveInfoList.Reverse();
        }
        // Builds the dictionary only if it is still null. An existing dictionary does not pick up
        // the new flags.
        GetArchiveHeroInfo();
    }

    private void StringToCharArray(string str)
    {
        // The final character is dropped before conversion. An empty string skips this step and
        // produces no digits.
        if (str != string.Empty)
        {
            str = str.Remove(str.Length - 1, 1);
        }

        mCharArray = str.ToCharArray();
        CharArrayToIntArray(mCharArray);
    }

    private void CharArrayToIntArray(char[] array)
    {
        // Each character is converted by subtracting '0', so the digits 0 to 9 become 0 to 9.
        // Arrays of zero or one character are not converted at all.
        if (null != array && array.Length > 1)
        {
            mIntArray = new int[array.Length];
            for (int i = 0; i < mIntArray.Length; i++)
            {
                mIntArray[i] = array[i] - '0';
            }
        }
    }
}

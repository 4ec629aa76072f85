/*
 * Keeps the client's goddess state and talks to the game server about it: donation, goddess level
 * info, level ranking and active buffs. The constructor subscribes four reply handlers on the
 * shared client session. The request methods only send packets, and the replies come back through
 * those handlers. Buff replies are merged into one list that is pruned of expired entries whenever
 * it is read. After a successful donation reply, the level info is queried again. The
 * `mIsCreatePopup` flag, set when that query is sent, decides whether the reply opens a popup or
 * is broadcast as an event.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using cylemex;
using CMD_GameServer;

public class CSGoddessMgr : Singleton<CSGoddessMgr>
{
    /// <summary>
    /// Active buffs, one list for all buff types. Expiry is stored as an absolute Unix time once an
    /// entry is in the list, and expired entries are dropped only when `GetGoddessBuffInfo` runs.
    /// </summary>
    private List<msgGoddessBuff> mGoddessBuffInfoList = new List<msgGoddessBuff>();

    public CMD_GS_S_QueryGoddessRankAck mGoddessLevelRankInfo;

    public Action mRefreshLevelRankAction;

    /// <summary>
    /// Set by `RequestGoddessInfo` and read when the reply arrives. If a second request is sent
    /// before the first reply, both replies use the second request's value.
    /// </summary>
    private bool mIsCreatePopup;

    /// <summary>
    /// Each reply handler is bound to the main game command and its own sub-command. They run only
    /// after this singleton has been constructed.
    /// </summary>
    public CSGoddessMgr()
    {
        Globals.Instance.CliSession.Register((int)CMD_GAME_SERVER.MDM_S_GS_GAME, (int)CMD_GAME_SERVER.SUB_S_GS_GAME_NEWGODDESSLEVEL_ACK, HandleGoddessInfo);
        Globals.Instance.CliSession.Register((int)CMD_GAME_SERVER.MDM_S_GS_GAME, (int)CMD_GAME_SERVER.SUB_S_GS_GAME_GODDESS_RANK_ACK, HandleGoddessLevelRankInfo);
        Globals.Instance.CliSession.Register((int)CMD_GAME_SERVER.MDM_S_GS_GAME, (int)CMD_GAME_SERVER.SUB_S_GS_GODDESS_BUFF_INFO, HandleGoddessBuffInfo);
        Globals.Instance.CliSession.Register((int)CMD_GAME_SERVER.MDM_S_GS_GAME, (int)CMD_GAME_SERVER.SUB_S_GS_GAME_QUERYGODDESSINFO_ACK, HandleGoddessLevelInfo);
    }

    #region Buff
    public void RefreshGoddessBuffInfo(msgGoddessBuff buffInfo)
    {
        // Same list object as `mGoddessBuffInfoList`, but expired entries are removed first, so
        // the index found below is valid in either name.
        List<msgGoddessBuff> mBuffInfoList = GetGoddessBuffInfo();

        int index = mBuffInfoList.FindIndex(s => s.buff_type == buffInfo.buff_type);
        if (index >= 0)
        {
            // An incoming `expired_ts` is a duration in seconds, not a timestamp. For an existing
            // buff it extends the stored expiry: an expiry at T plus an incoming 3600 gives T + 1
            // hour.
            DateTime expiredTime = GameUtils.GetDateTime(mGoddessBuffInfoList[index].expired_ts);
            TimeSpan duration = new TimeSpan(0, 0, Convert.ToInt32(buffInfo.expired_ts));
            mGoddessBuffInfoList[index].expired_ts = (uint)GameUtils.GetUnixTime(expiredTime.Add(duration));
        }
        else
        {
            // For a new buff type, the duration counts from the current server time, and the
            // message itself is rewritten and stored.
            DateTime serverTime = GameUtils.GetServerTime();
            TimeSpan duration = new TimeSpan(0, 0, Convert.ToInt32(buffInfo.expired_ts));
            buffInfo.expired_ts = (uint)GameUtils.GetUnixTime(serverTime.Add(duration));
            mGoddessBuffInfoList.Add(buffInfo);
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGoddessBuffInfo);
    }

    /// <summary>
    /// Appends the entries as given: their `expired_ts` is not converted, and entries with the same
    /// `buff_type` are not merged.
    /// </summary>
    public void RefreshGoddessBuffInfo(List<msgGoddessBuff> info, bool isFirst = false)
    {
        if (info == null || info.Count == 0)
            return;

        for (int i = 0; i < info.Count; i++)
        {
            mGoddessBuffInfoList.Add(info[i]);
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshGoddessBuffInfo);
    }

    public List<msgGoddessBuff> GetGoddessBuffInfo()
    {
        // Runs backwards so removing an entry does not shift the ones still to be visited.
        for (int i = mGoddessBuffInfoList.Count - 1; i >= 0; i--)
        {
            msgGoddessBuff info = mGoddessBuffInfoList[i];
            if (IsRemoveBuffInfo(info))
            {
                mGoddessBuffInfoList.Remove(info);
            }
        }
        return mGoddessBuffInfoList;
    }

    public bool IsRemoveBuffInfo(msgGoddessBuff info)
    {
        bool isRemove = true;
        DateTime serverTime = GameUtils.GetServerTime();
        DateTime expired_ts = GameUtils.GetDateTime(info.expired_ts);
        TimeSpan ts = expired_ts.Subtract(serverTime);
        // All components of a TimeSpan share its sign, so this holds exactly when the expiry is at
        // or after server time. Ten seconds remaining keeps the buff; one second past removes it.
        if (ts.Days >= 0 && ts.Hours >= 0 && ts.Minutes >= 0 && ts.Seconds >= 0)
        {
            isRemove = false;
        }
        return isRemove;
    }

    private void HandleGoddessInfo(MemoryStream stream)
    {
        CMD_GS_S_NewbeeProcessAck result = GameUtils.SerializerResult<CMD_GS_S_NewbeeProcessAck>(stream);

        // On failure, the error text is shown as a delayed alert after 1.5 seconds.
        if (result.error != (int)eGAME_ERROR.GAME_SUCCESS)
        {
            Debug.Log(result.error);
			Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent((uint)result.error), 1.5f, UILayerType.Alert);
        }
        else
        {
            // After a successful donation, the level info is fetched again without a popup, so the
            // reply goes out as `RefreshGoddessLevelInfo`.
            RequestGoddessInfo(false);
        }
    }
    #endregion

    public void RequestGoddessDonate()
    {
        if (Globals.Instance.CliSession.SendPacket((int)CMD_GAME_SERVER.MDM_C_GS_GAME, (int)CMD_GAME_SERVER.SUB_C_GS_GAME_NEWGODDESSLEVEL_REQ))
        {
            Debug.Log("RequestGoddessDonate Success!");
        }
    }

    private void HandleGoddessBuffInfo(MemoryStream stream)
    {
        msgGoddessBuff info = GameUtils.SerializerResult<msgGoddessBuff>(stream);
        RefreshGoddessBuffInfo(info);
    }

    public void RequestGoddessLevelRankInfo()
    {
        if (Globals.Instance.CliSession.SendPacket((int)CMD_GAME_SERVER.MDM_C_GS_GAME, (int)CMD_GAME_SERVER.SUB_C_GS_GAME_GODDESS_RANK_REQ))
        {
            Debug.Log("RequestGoddessLevelRankInfo Success!");
        }
    }

    private void HandleGoddessLevelRankInfo(MemoryStream stream)
    {
        CMD_GS_S_QueryGoddessRankAck mInfo = GameUtils.SerializerResult<CMD_GS_S_QueryGoddessRankAck>(stream);
        // The latest rank reply replaces the previous one. Listeners are notified only if a
        // callback is assigned.
        mGoddessLevelRankInfo = mInfo;
        if (mRefreshLevelRankAction != null)
        {
            mRefreshLevelRankAction();
        }
    }

    public void RequestGoddessInfo(bool isCreatePopup)
    {
        mIsCreatePopup = isCreatePopup;
        if (Globals.Instance.CliSession.SendPacket((int)CMD_GAME_SERVER.MDM_C_GS_GAME, (int)CMD_GAME_SERVER.SUB_C_GS_GAME_QUERYGODDESSINFO_REQ))
        {
            Debug.Log("RequestGoddessInfo Success!");
        }
    }

    private void HandleGoddessLevelInfo(MemoryStream stream)
    {
        CMD_GS_S_QueryGoddessInfoAck info = GameUtils.SerializerResult<CMD_GS_S_QueryGoddessInfoAck>(stream);
        // `true` opens `UIGoddessPopup` with the reply. Otherwise open UI receives it through the
        // event manager.
        if (mIsCreatePopup)
        {
            GUIPopupManager.Instance.CreatePopup<UIGoddessPopup>(null,info);
        }
        else
        {
            Singleton<EventManager>.Instance.DispachEvent <CMD_GS_S_QueryGoddessInfoAck>( EventId .RefreshGoddessLevelInfo, info);
        }
    }
	
}

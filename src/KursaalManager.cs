/*
 * Client side of the claw-machine hall: each operation sends a request on message channel 210 and
 * handles the server's reply on the next sub-id up, with handlers registered once in the
 * constructor. Replies update the shared kursaalInfo snapshot and raise KursaalRefresh so the UI
 * redraws. Won dolls from manual and automatic claws are queued by remaining claw count and shown
 * in one reward popup only once the claw count reaches zero. Insert-coin and reset-doll requests
 * share one pending callback field that the matching reply invokes once and clears.
 */
using CMD_GameServer;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class KursaalManager
{
    /// <summary>
    /// Game-coin total from the latest claw reply, held until the reward popup is shown.
    /// </summary>
    private uint gameCoin;
    /// <summary>
    /// Single pending callback shared by InsertClawCoinRequest and ResetDollRequest; a second
    /// request replaces the first one's callback before its reply arrives.
    /// </summary>
    private Action<object> action;
    /// <summary>
    /// Won doll ids queued per claw result, keyed by the claw count left after that result.
    /// </summary>
    private Dictionary<uint, List<uint>> dollRewardDIc = new Dictionary<uint, List<uint>>();

    public msgKursaalInfo kursaalInfo { get; set; }

    /// <summary>
    /// Handlers are registered here, so replies are dispatched as long as this instance was created
    /// before requests are sent.
    /// </summary>
    public KursaalManager()
    {
        Register();
    }

    /// <summary>
    /// Queues a claw result under the current u_clawcount, so kursaalInfo must be set and the
    /// caller must update the claw count first. Dictionary.Add throws if that count is already
    /// queued. The ids are copied so later changes to the response list do not affect the queue.
    /// CheckRewardShow runs after the delay.
    /// </summary>
    public void AddRewardToDic(List<uint> dollids, uint gameCoin, float delay = 1.5f)
    {
        List<uint> temp = new List<uint>();
        temp.AddRange(dollids);
        dollRewardDIc.Add(kursaalInfo.u_clawcount,temp);
        this.gameCoin = gameCoin;
        // The 1.5 s default holds back the reward display after a manual claw; the auto-claw path
        // passes 0.
        MainCtroller._instance.TimeMgr.DelayDoSomething(CheckRewardShow, delay);
    }

    /// <summary>
    /// Rewards are shown only once all claws are used. Example: results queued under keys 2 → [3],
    /// 1 → [] and 0 → [4, 8] stay pending until the check sees a count of 0, then one popup shows
    /// [3, 4, 8].
    /// </summary>
    public void CheckRewardShow()
    {
        if (kursaalInfo.u_clawcount > 0)
        {
            // Claws remain, so the queue is kept and the start button is re-enabled for the next
            // claw.
            Singleton<EventManager>.Instance.DispachEvent(EventId.ResetBeginBtn);
        }
        else
        {
            List<uint> s = new List<uint>();
            foreach (List<uint> lists in dollRewardDIc.Values)
            {
                foreach (uint u in lists)
                {
                    s.Add(u);
                }
            }
            dollRewardDIc.Clear();
            // The coin total is applied only here, so the shown balance changes together with the
            // reward popup.
            kursaalInfo.u_gamecoin = gameCoin;
            Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
            if (s.Count > 0)
            {
                GUIPopupManager.Instance.CreatePopup<UICatchDollRewardPopup>(null, s, false, false, 0);
                // Reset only when a popup was shown; with no dolls the stored total stays and is
                // applied again on the next check.
                gameCoin = 0;
            }
        }
    }

    private void Register()
    {
        // Sub-ids are paired: each request goes out on an odd id and its reply comes back on the
        // next even id, e.g. 1 → 2 for the hall query.
        Globals.Instance.CliSession.Register(210, 2, HandleQueryKursaal);
        Globals.Instance.CliSession.Register(210, 4, HandleBuyGameCoin);
        Globals.Instance.CliSession.Register(210, 6, HandleClawDoll);
        Globals.Instance.CliSession.Register(210, 8, HandleInsertClawCoin);
        Globals.Instance.CliSession.Register(210, 10, HandleAutoClawDoll);
        Globals.Instance.CliSession.Register(210, 12, HandleResetDoll);
    }

    /// <summary>
    /// 请求游戏厅信息
    /// </summary>
    public void QueryKursaalRequest()
    {
        CMD_GS_C_QueryKursaalInfo request = new CMD_GS_C_QueryKursaalInfo();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket(210, 1, request))
        {

        }
    }
    /// <summary>
    /// 得到游戏厅相关信息
    /// </summary>
    /// <param name="stream"></param>
    private void HandleQueryKursaal(MemoryStream stream)
    {
        CMD_GS_S_QueryKursaalInfo respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryKursaalInfo), stream) as CMD_GS_S_QueryKursaalInfo;
        if (respone.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20);
        }
        else
        {
            kursaalInfo = respone.m_kursaalinfo;
            // If claws are still pending when the hall is queried, an auto-claw request is sent to
            // settle them.
            if (respone.m_kursaalinfo.u_clawcount > 0)
            {
                AutoClawDollRequest();
            }
            Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
        }
    }

    /// <summary>
    /// 请求购买游戏币
    /// </summary>
    public void BuyGameCoinRequest(uint count)
    {
        CMD_GS_C_BuyGameCoin request = new CMD_GS_C_BuyGameCoin();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        request.u_count = count;
        if (Globals.Instance.CliSession.SendPacket(210, 3, request))
        {

        }
    }
    /// <summary>
    /// 购买游戏币
    /// </summary>
    /// <param name="stream"></param>
    private void HandleBuyGameCoin(MemoryStream stream)
    {
        CMD_GS_S_BuyGameCoin respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyGameCoin), stream) as CMD_GS_S_BuyGameCoin;
        if (respone.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20);
        }
        else
        {
            // kursaalInfo stays null until a query reply arrives, so the coin total is only stored
            // if a snapshot exists.
            if (kursaalInfo!=null)
            {
                kursaalInfo.u_gamecoin = respone.u_gamecoin;
            }
            // The diamond value comes from the server reply and is passed on unchanged.
            MainCtroller._instance.userManager.ExpendDiamond(respone.u_diamond);
            Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
        }
    }

    /// <summary>
    /// 请求玩抓娃娃
    /// </summary>
    public void ClawDollRequest(List<uint> dollIds, uint isSafe)
    {
        CMD_GS_C_ClawDoll request = new CMD_GS_C_ClawDoll();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // Doll ids are copied into the request's own list.
        GameUtils.ListAToListB(dollIds, request.u_dollid);
        request.u_issafe = isSafe;
        if (Globals.Instance.CliSession.SendPacket(210, 5, request))
        {
        }
    }
    /// <summary>
    /// 玩抓娃娃返回
    /// </summary>
    /// <param name="stream"></param>
    private void HandleClawDoll(MemoryStream stream)
    {
        CMD_GS_S_ClawDoll respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ClawDoll), stream) as CMD_GS_S_ClawDoll;
        if (respone.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20);
            return;
        }
        if (kursaalInfo != null)
        {
            // The claw count is updated before AddRewardToDic so the result is queued under the
            // count that remains.
            kursaalInfo.u_clawcount = respone.u_clawcount;
        }
        MainCtroller._instance.userManager.RefreshRuneChip(respone.u_runechip);

        AddRewardToDic(respone.u_dollid, respone.u_gamecoin);//暂缓娃娃显示时间
        Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
    }

    /// <summary>
    /// 再来一次请求
    /// </summary>
    /// <param name="count"></param>
    /// <param name="isFree"></param>
    public void InsertClawCoinRequest(uint count, uint isFree, Action<object> callBack=null)
    {
        CMD_GS_C_InsertClawCoin request = new CMD_GS_C_InsertClawCoin();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        request.u_count = count;
        request.u_isfree = isFree;
        // Stored before sending so the reply handler can find it.
        action = callBack;
        if (Globals.Instance.CliSession.SendPacket(210, 7, request))
        { }
    }
    private void HandleInsertClawCoin(MemoryStream stream)
    {
        CMD_GS_S_InsertClawCoin respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_InsertClawCoin), stream) as CMD_GS_S_InsertClawCoin;
        if (respone.u_errorcode != 0)
        { Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20); }
        else
        {
            // An open reward popup is closed before the new snapshot is shown.
            if (GUIPopupManager.Instance.ExistsPopUp<UICatchDollRewardPopup>($"{nameof(UICatchDollRewardPopup)}"))
            { GUIPopupManager.Instance.ClosePopUp<UICatchDollRewardPopup>($"{nameof(UICatchDollRewardPopup)}"); }
            // The whole snapshot is replaced, not patched field by field.
            kursaalInfo =respone.m_kursaalinfo;
            Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
            if (action!=null)
            {
                // The callback gets the new snapshot's doll list; it is cleared after one call.
                action(respone.m_kursaalinfo.u_dollid);
                action = null;
            }
        }
    }


    /// <summary>
    /// 一键转娃娃
    /// </summary>
    public void AutoClawDollRequest()
    {
        CMD_GS_C_AutoClawDoll request = new CMD_GS_C_AutoClawDoll();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket(210, 9, request))
        {

        }
    }
    private void HandleAutoClawDoll(MemoryStream stream)
    {
        CMD_GS_S_AutoClawDoll respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_AutoClawDoll), stream) as CMD_GS_S_AutoClawDoll;
        if (respone.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20);
        }
        else
        {
            // The count is forced to 0 so the result is queued under key 0 and the check takes the
            // display branch.
            kursaalInfo.u_clawcount = 0;
            kursaalInfo.u_gamecoin = respone.u_gamecoin;
            MainCtroller._instance.userManager.RefreshRuneChip(respone.u_runechip);
            AddRewardToDic(respone.u_dollid, respone.u_gamecoin,0);
            Singleton<EventManager>.Instance.DispachEvent(EventId.KursaalRefresh);
        }
    }

    /// <summary>
    /// 一键换娃娃
    /// </summary>
    public void ResetDollRequest(Action<object> callBack =null)
    {
        CMD_GS_C_ResetDoll request = new CMD_GS_C_ResetDoll();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        action = callBack;
        if (Globals.Instance.CliSession.SendPacket(210, 11, request))
        {
        }
    }
    private void HandleResetDoll(MemoryStream stream)
    {
        CMD_GS_S_ResetDoll respone = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ResetDoll), stream) as CMD_GS_S_ResetDoll;
        if (respone.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(respone.u_errorcode), 1, 20);
        }
        else
        {
            // Cleared first so the list holds only the server's new dolls after the copy.
            kursaalInfo.u_dollid.Clear();
            GameUtils.ListAToListB(respone.u_dollid, kursaalInfo.u_dollid);
            kursaalInfo.u_dollresetcount = respone.u_dollresetcount;
            if (action!=null)
            {
                // The callback gets the reply's doll list, not the copy kept in kursaalInfo.
                action(respone.u_dollid);
                action = null;
            }
        }
    }
}

/*
 * Keeps the client-side state of the skin tower mode and exchanges its request and reply packets
 * with the game server. Init registers five reply handlers under main code 207, each on the even
 * sub-code one above its request's odd sub-code (1→2, 3→4, 5→6, 7→8, 9→10). Each handler
 * deserializes its reply with protobuf and shows a delayed alert and stops on a nonzero error
 * code. Otherwise it updates the floor, water-drop, rank, gold, experience or hero data kept here
 * or on MainCtroller, then switches UI sessions or raises a callback. RequestQueryTowerInfo stores
 * its two flags in fields that the later reply handler reads, so the reply's UI behavior follows
 * the most recent request.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using System;
using System.IO;
using Umeng;
using DG.Tweening;
using UnityEngine.UI;

public class SkinTowerSubSystem
{
    /// <summary>
    /// Last nonzero floor reported by the server; a reply with floor 0 leaves it unchanged.
    /// </summary>
    public uint CurrentFloor;
    /// <summary>
    /// Overwritten from the server by the info, fight-end and buy-water replies, together with
    /// WaterStampTime.
    /// </summary>
    public int WaterDrop = 0;
    public long WaterStampTime = 0;
    public List<CMD_GameServer.msgTowerRank> SkinTowerRankInfo;
    /// <summary>
    /// Floor ID exactly as received, so it becomes 0 when the server reports no floor, unlike
    /// CurrentFloor, which keeps its old value then.
    /// </summary>
    public uint mServerFloorInfoID;
    /// <summary>
    /// Floor config row looked up from spreadsheet data; when the server reports floor 0 it is row
    /// 220001.
    /// </summary>
    public cylemex.FLOOR mCurrentFloorInfo;
    /// <summary>
    /// Set by RequestQueryTowerInfo and read only when its reply arrives; a second request sent
    /// before the first reply overwrites both flags.
    /// </summary>
    private bool isCanBackMainPanel = true;
    private bool isShowSkinTowerPanel = true;
    /// <summary>
    /// Invoked after a successful water-drop purchase reply; null means no listener.
    /// </summary>
    public Action HandleBuyWaterFinish;
    /// <summary>
    /// Invoked after each successful rank reply, after the rank popup has been ensured.
    /// </summary>
    public Action SkinTowerRankRefresh;
    /// <summary>
    /// Resets the floor to 0 and the rank list to empty, and registers the handlers that receive
    /// the replies to this class's requests, so call it before sending any request.
    /// </summary>
    internal void Init()
    {
        CurrentFloor = 0;
        SkinTowerRankInfo = new List<CMD_GameServer.msgTowerRank>();
        Globals.Instance.CliSession.Register(207, 2, HandleQueryTowerInfo);
        Globals.Instance.CliSession.Register(207, 4, HandleTowerFightStart);
        Globals.Instance.CliSession.Register(207, 6, HandleTowerFightEnd);
        Globals.Instance.CliSession.Register(207, 8, HandleQueryTowerRank);
        Globals.Instance.CliSession.Register(207, 10, HandleQueryBuyWater);
    }
    /// <summary>
    /// 查询爬塔信息
    /// </summary>
    public void RequestQueryTowerInfo(bool isCanBack = true, bool isShowSkinTowerPanel = true)
    {
        CMD_GameServer.CMD_GS_C_QueryTowerInfo pak = new CMD_GameServer.CMD_GS_C_QueryTowerInfo();
        pak.u_userid = Globals.Instance.CliSession.userid;
        pak.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // Kept in fields because the reply arrives later in HandleQueryTowerInfo, which needs them
        // to decide whether to open the panel and allow going back.
        isCanBackMainPanel = isCanBack;
        this.isShowSkinTowerPanel = isShowSkinTowerPanel;
        if (Globals.Instance.CliSession.SendPacket(207, 1, pak))
        {

        }
    }
    void HandleQueryTowerInfo(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryTowerInfo pak = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryTowerInfo), stream) as CMD_GameServer.CMD_GS_S_QueryTowerInfo;
        if (pak.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + pak.u_errorcode), 1.5f);
            return;
        }
        // Floor 0 from the server means no floor reached: the config falls back to row 220001
        // while CurrentFloor keeps its previous value.
        if (pak.u_floor != 0)
        {
            mServerFloorInfoID = pak.u_floor;
            CurrentFloor = pak.u_floor;
            mCurrentFloorInfo = Singleton<ExcelReadManager>.Instance.GetFloorInfoByID(CurrentFloor);
        }
        else
        {
            mServerFloorInfoID = 0;
            mCurrentFloorInfo = Singleton<ExcelReadManager>.Instance.GetFloorInfoByID(220001);
        }
        WaterDrop = (int)pak.u_waterdrop;
        WaterStampTime = (long)pak.u_waterdroptime;
        // With isShowSkinTowerPanel false the reply only refreshes state, so callers can re-sync
        // without opening the panel.
        if (isShowSkinTowerPanel)
        {
            GameUIManager.mInstance.ChangeSession<GUISkinTowerPanel>(null, isCanBackMainPanel);
        }
    }
    /// <summary>
    /// Hero unique IDs are sent in list order; the team used in battle is the one the server
    /// returns in its reply.
    /// </summary>
    public void RequestTowerFightStart(List<ulong> HeroIDList)
    {
        CMD_GameServer.CMD_GS_C_TowerFightStart pak = new CMD_GameServer.CMD_GS_C_TowerFightStart();
        pak.u_userid = Globals.Instance.CliSession.userid;
        pak.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        for (int i = 0; i < HeroIDList.Count; i++)
        {
            pak.u_herouid.Add(HeroIDList[i]);
        }
        if (Globals.Instance.CliSession.SendPacket(207, 3, pak))
        {

        }
    }
    void HandleTowerFightStart(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_TowerFightStart pak = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_TowerFightStart), stream) as CMD_GameServer.CMD_GS_S_TowerFightStart;
        if (pak.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + pak.u_errorcode), 1.5f);
            return;
        }
        // The combat team is rebuilt from the heroes the server returned, and the tower scene is
        // then loaded with their info.
        MainCtroller._instance.CombatTeam.Clear();
        for (int i = 0; i < pak.m_heroinfo.Count; i++)
        {
            MainCtroller._instance.CombatTeam.Add(pak.m_heroinfo[i].u_uniqueid);
        }
        Globals.Instance.ActorMgr.DoLoadScene(pak.m_heroinfo, BaseScene.SceneType.SkinTowerScene);
    }
    public void RequestTowerFightEnd(List<double> HeroHPList, uint time)
    {
        CMD_GameServer.CMD_GS_C_TowerFightEnd pak = new CMD_GameServer.CMD_GS_C_TowerFightEnd();
        pak.u_userid = Globals.Instance.CliSession.userid;
        pak.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // HP values are sent in list order, and time is sent as u_usetime.
        for (int i = 0; i < HeroHPList.Count; i++)
        {
            pak.d_herohp.Add(HeroHPList[i]);
        }
        pak.u_usetime = time;
        if (Globals.Instance.CliSession.SendPacket(207, 5, pak))
        {

        }
    }
    void HandleTowerFightEnd(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_TowerFightEnd pak = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_TowerFightEnd), stream) as CMD_GameServer.CMD_GS_S_TowerFightEnd;
        if (pak.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + pak.u_errorcode), 1.5f);
            return;
        }
        WaterDrop = (int)pak.u_waterdrop;
        WaterStampTime = (long)pak.u_waterdroptime;
        MainCtroller._instance.userManager.RefeshGold(pak.u_usergold);
        MainCtroller._instance.userManager.RefreshUserExp(pak.u_userlevel, pak.u_userexp);
        // Only heroes already present in AllHeroInfoDic are replaced; returned heroes with unknown
        // IDs are not added.
        for (int i = 0; i < pak.m_heroinfo.Count; i++)
        {
            PublicMessage.msgHeroInfo heroInfo = null;
            ulong uid = pak.m_heroinfo[i].u_uniqueid;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(uid, out heroInfo);
            if (heroInfo != null)
            {
                MainCtroller._instance.AllHeroInfoDic[uid] = pak.m_heroinfo[i];
            }
        }
        // Win or loss is read from ActorMgr rather than from the reply, and both result screens
        // receive the whole reply packet.
        if (Globals.Instance.ActorMgr.win)
        {
            GameUIManager.mInstance.ChangeSession<GUISkinTowerSuccess>(null, false, pak);
        }
        else
        {
            GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>(null, false, pak);
        }
    }
    public void RequestQueryTowerRank()
    {
        CMD_GameServer.CMD_GS_C_QueryTowerRank pak = new CMD_GameServer.CMD_GS_C_QueryTowerRank();
        pak.u_userid = Globals.Instance.CliSession.userid;
        pak.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket(207, 7, pak))
        {

        }
    }
    void HandleQueryTowerRank(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryTowerRank pak = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryTowerRank), stream) as CMD_GameServer.CMD_GS_S_QueryTowerRank;
        if (pak.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + pak.u_errorcode), 1.5f);
            return;
        }
        // Replaces the list reference with the packet's list, so code still holding the old list
        // does not see the new ranks.
        SkinTowerRankInfo = pak.m_towerrank;
        // The popup is created only when none is open, so repeated rank replies don't stack
        // popups; the refresh callback fires in both cases.
        if (!GUIPopupManager.Instance.ExistsPopUp<GUICommonRankPopUp>("GUICommonRankPopUp"))
        {
            GUIPopupManager.Instance.CreatePopup<GUICommonRankPopUp>(null, CommonRankType.SkinTower, false, true);
        }
        if(SkinTowerRankRefresh!=null)
        SkinTowerRankRefresh();
    }
    /// <summary>
    /// count is the number of water drops to buy; the new totals and diamond balance come back in
    /// the reply.
    /// </summary>
    public void RequestQueryBuyWater(uint count)
    {
        CMD_GameServer.CMD_GS_C_BuyWaterDrop pak = new CMD_GameServer.CMD_GS_C_BuyWaterDrop();
        pak.u_userid = Globals.Instance.CliSession.userid;
        pak.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        pak.u_count = count;
        if (Globals.Instance.CliSession.SendPacket(207, 9, pak))
        {

        }
    }
    void HandleQueryBuyWater(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_BuyWaterDrop pak = Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_BuyWaterDrop), stream) as CMD_GameServer.CMD_GS_S_BuyWaterDrop;
        if (pak.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + pak.u_errorcode), 1.5f);
            return;
        }
        // Water drops, their timestamp and the diamond balance are all taken from the server
        // reply, so the client never subtracts the cost itself.
        WaterDrop = (int)pak.u_waterdrop;
        WaterStampTime = (long)pak.u_waterdroptime;
        MainCtroller._instance.userManager.RefeshDiamond(pak.u_diamond);
        if(HandleBuyWaterFinish!=null)
        HandleBuyWaterFinish();
    }
}

/*
 * Sends map battle start and end requests to the game server and handles the server's replies.
 * Init registers the two reply handlers with the client session for the battle map order. A start
 * request remembers the map and hero IDs it sent. A successful start reply updates stamina, stores
 * the returned hero info, rebuilds the combat team and loads the world scene. An end request sends
 * each hero's HP and remembers the map. Its reply refreshes known heroes, records progress on a
 * win, opens a success or failure screen and then raises MapFightEndEvent.
 */
using System;
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using MiniJSON;
using PublicMessage;

public class SceneCombatSubSystem
{
    /// <summary>
    /// Map of the last end request, which HandleMapFightEnd reads when recording a win.
    /// </summary>
    private uint mapId;
    public delegate void MapFightEndCallback(CMD_GS_S_MapFightEnd reply);

    /// <summary>
    /// Raised only after a successful end reply has updated state and switched screens; error
    /// replies never raise it.
    /// </summary>
    public MapFightEndCallback MapFightEndEvent;
    uint requestMapID;
    /// <summary>
    /// Limits the error 77 retry to one resend; every call to RequestMapFightStart clears it.
    /// </summary>
    bool resentAfterError77;
    public List<msgHeroInfo> msgHeroInfos = new List<msgHeroInfo>();
    /// <summary>
    /// The hero IDs last sent in a start request, kept so the error 77 resend can repeat them.
    /// </summary>
    List<UInt64> requestHeroIDs = new List<ulong>();
    internal void Init()
    {
        Globals.Instance.CliSession.Register((ushort)EClientOrder.OrderID_BattleMap, (ushort)EMapBattleSubCmd_S.SubCmd_MapFightStart, HandleMapFightStart);
        Globals.Instance.CliSession.Register((ushort)EClientOrder.OrderID_BattleMap, (ushort)EMapBattleSubCmd_S.SubCmd_MapFightEnd, HandleMapFightEnd);
    }

    public void RequestMapFightStart(uint mapID, List<UInt64> heroIDs)
    {
        CMD_GS_C_MapFightStart packet = new CMD_GS_C_MapFightStart();
        packet.u_userid = Globals.Instance.CliSession.userid;
        packet.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        packet.u_mapid = mapID;
        requestMapID = mapID;
        resentAfterError77 = false;
        requestHeroIDs.Clear();
        for (int i = 0, n = heroIDs.Count; i < n; i++)
        {
            packet.u_herouid.Add(heroIDs[i]);
        }
        // Refilled from the packet's own list, so it matches exactly what was sent.
        requestHeroIDs.AddRange(packet.u_herouid);

        // The send result is not acted on; the outcome arrives through HandleMapFightStart.
        if ((Globals.Instance.CliSession.SendPacket((ushort)EClientOrder.OrderID_BattleMap, (ushort)EMapBattleSubCmd_C.SubCmd_MapFightStart, packet)))
        {
        }
    }

    void HandleMapFightStart(MemoryStream stream)
    {
        CMD_GS_S_MapFightStart packet = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_MapFightStart), stream) as CMD_GS_S_MapFightStart;
        if (packet.u_errorcode == 77 && !resentAfterError77)
        {
            MainCtroller._instance.mapManager.QueryMapRequest();
            // Error 77 refreshes map data, then resends the start request once with the same map and
            // heroes; a copy is passed because the request clears requestHeroIDs before refilling
            // it.
            RequestMapFightStart(requestMapID, new List<UInt64>(requestHeroIDs));
            // Set after the resend because the resend itself clears the flag; a second 77 reply
            // then falls through to the generic alert below.
            resentAfterError77 = true;
            return;
        }
        // Other non-zero codes show a delayed alert whose text key is "ESessionError_" plus the
        // code, for example "ESessionError_12", and leave all state unchanged.
        if (packet.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + packet.u_errorcode), 1.5f, (int)AlertManager.AlertLayer.AboveAll);
            return;
        }
        MainCtroller._instance.userManager.RefeshPhysicalPower(packet.u_physicalpower);
        MainCtroller._instance.m_UserInfo.u_physicalpowertime = packet.u_physicalpowertime;
        msgHeroInfos.Clear();
        // Replaces the list reference with the packet's list instead of copying into the cleared
        // one.
        msgHeroInfos = packet.m_heroinfo;
        // The combat team is rebuilt from the returned unique IDs in the order the server sent
        // them.
        MainCtroller._instance.CombatTeam.Clear();
        for (int i = 0; i < packet.m_heroinfo.Count; i++)
        {
            MainCtroller._instance.CombatTeam.Add(packet.m_heroinfo[i].u_uniqueid);
        }

        // Loading the scene comes last, after stamina, hero data and the team are updated.
        Globals.Instance.ActorMgr.DoLoadScene(msgHeroInfos, BaseScene.SceneType.WorldScene);

    }


    public void RequestMapFightEnd(uint mapID, List<double> herohp)
    {
        CMD_GS_C_MapFightEnd packet = new CMD_GS_C_MapFightEnd();
        packet.u_userid = Globals.Instance.CliSession.userid;
        packet.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        packet.u_mapid = mapID;
        mapId = mapID;
        for (int i = 0, n = herohp.Count; i < n; i++)
        {
            packet.d_herohp.Add(herohp[i]);
        }

        if ((Globals.Instance.CliSession.SendPacket((ushort)EClientOrder.OrderID_BattleMap, (ushort)EMapBattleSubCmd_C.SubCmd_MapFightEnd, packet)))
        {
        }
    }


    void HandleMapFightEnd(MemoryStream stream)
    {
        CMD_GS_S_MapFightEnd packet = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_MapFightEnd), stream) as CMD_GS_S_MapFightEnd;
        if (packet.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + packet.u_errorcode), 1.5f, (int)AlertManager.AlertLayer.AboveAll);
            return;
        }
        // Only heroes already present in AllHeroInfoDic are overwritten; IDs in the reply that are
        // not in the dictionary are not added.
        for (int i = 0; i < packet.m_heroinfo.Count; i++)
        {
            UInt64 s = packet.m_heroinfo[i].u_uniqueid;
            msgHeroInfo res;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(s, out res);
            if (res != null)
                MainCtroller._instance.AllHeroInfoDic[s] = packet.m_heroinfo[i];
        }
        // Win or loss is read from the actor manager, not from the reply; a win also records the
        // map with the actor manager's score.
        if (Globals.Instance.ActorMgr.win)
        {
            MainCtroller._instance.userManager.RefreshUserExp(packet.u_userlevel, packet.u_userexp);
            MainCtroller._instance.RefreshUserMapInfo(mapId, 1, 0, (uint)Globals.Instance.ActorMgr.Score);
            GameUIManager.mInstance.ChangeSession<GUIWorldSuccess>(null, false, packet);
        }
        else
        {
            GameUIManager.mInstance.ChangeSession<GUIWorldSceneFailure>(null, false, packet);
        }
        
        if (MapFightEndEvent != null)
        {
            MapFightEndEvent(packet);
        }
    }

   
}

/*
 * Asks the server for one rank type's data, stores the reply in rankInfo and then notifies
 * listeners. Init must register HandleQueryRank on the session first. Each QueryRankRequest
 * overwrites the remembered rank type and the one-shot callback, and the handler reads both back
 * when the reply arrives.
 */
using UnityEngine;
using CMD_GameServer;
using System;
using System.IO;

public class CommonRankSubSystem
{
    public CMD_GS_S_QueryRankAck rankInfo = null;

    public Action<enumRankType> RankDataRefresh;

    enumRankType rankType;
    Action mAction;

    internal void Init()
    {
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_EQUIP, (ushort)Command_Described.SUB_GS_S_RANKINFO, HandleQueryRank);
    }

    public void QueryRankRequest(enumRankType rankType, Action action = null)
    {
        this.rankType = rankType;
        CMD_GS_C_QueryRankReq req = new CMD_GS_C_QueryRankReq();
        req.type = rankType;
        this.mAction = action;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_EQUIP,
            (ushort)Command_Described.SUB_GS_C_QUERYRANK, req))
        {
            Debug.Log("QueryRankRequest!!");
        }
    }

    private void HandleQueryRank(System.IO.MemoryStream stream)
    {
        var info = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryRankAck), stream) as CMD_GS_S_QueryRankAck;
        this.rankInfo = info;
        if(this.RankDataRefresh != null)
        {
            // The type passed here comes from the latest request, not from the reply.
            this.RankDataRefresh(rankType);
        }
        if (this.mAction != null)
        {
            this.mAction();
            // Cleared after running, so the callback fires once per request.
            this.mAction = null;
        }
    }
}

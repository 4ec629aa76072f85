/*
 * Claims a daily or weekly quest reward from the server. RequestQueryDailyWeeklyReward sends the
 * quest id and sub-index and remembers the quest id. The reply handler registered in Init then
 * either shows the error alert or passes that remembered id to RefreshQuestData.
 */
using CMD_GameServer;
using System;
using System.IO;

public class DailyWeeklyQuestSubSystem
{
    public Action<uint> RefreshQuestData;
    uint questInfoID;
    internal void Init()
    {
        Globals.Instance.CliSession.Register((ushort)Command_Main.MAIN_C_QUEST, (ushort)Command_Described.SUB_GS_S_DAILYWEEKLYQUESTAWARD, HandleDailyWeeklyReward);
    }

    public void RequestQueryDailyWeeklyReward(uint questID, uint subIndex)
    {
        CMD_GS_C_DailyWeeklyQuestAwardReq req = new CMD_GS_C_DailyWeeklyQuestAwardReq();
        req.quest_id = questID;
        this.questInfoID = questID;
        req.sub_index = subIndex;
        if (Globals.Instance.CliSession.SendPacket((ushort)Command_Main.MAIN_C_QUEST,
           (ushort)Command_Described.SUB_GS_C_DAILYWEEKLYQUESTAWARD, req))
        {
        }
    }

    private void HandleDailyWeeklyReward(MemoryStream stream)
    {
        var rsp = (CMD_GS_S_DailyWeeklyQuestAwardAck)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_DailyWeeklyQuestAwardAck), stream);
        if (rsp.error != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + rsp.error));
            return;
        }
        // The reply is not read for a quest id; listeners get the id from the latest request, so a
        // newer request overwrites it.
        if (this.RefreshQuestData != null)
            RefreshQuestData(this.questInfoID);
    }
}

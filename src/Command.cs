/// <summary>
/// Main codes of the game server modules that CopySubSystem, CommonRankSubSystem and
/// DailyWeeklyQuestSubSystem use. The copies sit between dispatch (208) and the claw machine
/// (210); the rank query is appended to the item and equipment module (205, whose own messages
/// take the subs 1 to 24, see PublicMessage.MSG_ITEM); the daily and weekly quests take the next
/// free code after the claw machine. Values stay below 256.
/// </summary>
public enum Command_Main
{
    MAIN_C_EQUIP = 205,
    MAIN_C_COPY = 209,
    MAIN_C_QUEST = 211,
}

/// <summary>
/// Sub codes under Command_Main, request then reply in the order of each module's messages.
/// Copies (MAIN_C_COPY): QueryCopyInfo 1/2, CopyFightStart 3/4, CopyFightEnd 5/6, CopySweep 7/8,
/// BuyCopyFight 9/10. Rank (MAIN_C_EQUIP): QueryRank 25/26, after the item module's DrawCard
/// 23/24. Quests (MAIN_C_QUEST): DailyWeeklyQuestAward 1/2. The same number under two main codes
/// is two different messages.
/// </summary>
public enum Command_Described
{
    SUB_GS_C_QUERYCOPYINFO = 1,             //CMD_GS_C_QueryCopyInfo
    SUB_GS_S_QUERYCOPYINFO = 2,             //CMD_GS_S_QueryCopyInfo
    SUB_GS_C_COPYFIGHTSTART = 3,            //CMD_GS_C_CopyFightStart
    SUB_GS_S_COPYFIGHTSTART = 4,            //CMD_GS_S_CopyFightStart
    SUB_GS_C_COPYFIGHTEND = 5,              //CMD_GS_C_CopyFightEnd
    SUB_GS_S_COPYFIGHTEND = 6,              //CMD_GS_S_CopyFightEnd
    SUB_GS_C_COPYSWEEP = 7,                 //CMD_GS_C_CopySweep
    SUB_GS_S_COPYSWEEP = 8,                 //CMD_GS_S_CopySweep
    SUB_GS_C_BUYCOPYFIGHT = 9,              //CMD_GS_C_BuyCopyFight
    SUB_GS_S_BUYCOPYFIGHT = 10,             //CMD_GS_S_BuyCopyFight

    SUB_GS_C_QUERYRANK = 25,                //CMD_GS_C_QueryRankReq
    SUB_GS_S_RANKINFO = 26,                 //CMD_GS_S_QueryRankAck

    SUB_GS_C_DAILYWEEKLYQUESTAWARD = 1,     //CMD_GS_C_DailyWeeklyQuestAwardReq
    SUB_GS_S_DAILYWEEKLYQUESTAWARD = 2,     //CMD_GS_S_DailyWeeklyQuestAwardAck
}

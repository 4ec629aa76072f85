/// <summary>
/// Main codes of the game server modules that ActivityManager talks to. The task-activity module
/// has no number written in the code; the charge module is 214, the main code that RMBShopManager
/// writes as a literal for the real-money shop (214/6..10). The rank query is the one that
/// CommonRankSubSystem sends (Command_Main.MAIN_C_EQUIP 205, subs 25/26): the same request and the
/// same reply, so the same pair.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "MainCmdID")]
public enum MainCmdID
{
    /// <summary>
    /// Recharge: the growth fund purchase (SUB_GS_CHARGE).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_CHARGE", Value = 214)]
    SUB_GS_CHARGE = 214,
    /// <summary>
    /// Activity award claims and festival exchanges (SUB_GS_TASK_ACTIVITY).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_TASK_ACTIVITY", Value = 215)]
    SUB_GS_TASK_ACTIVITY = 215,
    /// <summary>
    /// Rank lists of the rank races (SUB_GS_RANK), Command_Main.MAIN_C_EQUIP.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_RANK", Value = 205)]
    SUB_GS_RANK = 205,
}

/// <summary>
/// Sub codes under MainCmdID.SUB_GS_TASK_ACTIVITY, request then reply: the activity award claim
/// 1/2 (CMD_GS_C_QueryGetActivityAwardReq / CMD_GS_S_QueryGetActivityAwardAck) and the festival
/// exchange 3/4 (CMD_GS_C_ExchangeItemReq / CMD_GS_S_ExchangeItemAck, SevenDayActivityMgr).
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "SUB_GS_TASK_ACTIVITY")]
public enum SUB_GS_TASK_ACTIVITY
{
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_C_QUERY_GET_ACTIVITY_AWARD", Value = 1)]
    SUB_GS_C_QUERY_GET_ACTIVITY_AWARD = 1,
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_S_QUERY_GET_ACTIVITY_AWARD", Value = 2)]
    SUB_GS_S_QUERY_GET_ACTIVITY_AWARD = 2,
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_C_EXCHANGE_ITEM", Value = 3)]
    SUB_GS_C_EXCHANGE_ITEM = 3,
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_S_EXCHANGE_ITEM", Value = 4)]
    SUB_GS_S_EXCHANGE_ITEM = 4,
}

/// <summary>
/// Sub codes under MainCmdID.SUB_GS_RANK, those of Command_Described.SUB_GS_C_QUERYRANK and
/// SUB_GS_S_RANKINFO: CMD_GS_C_QueryRankReq 25, CMD_GS_S_QueryRankAck 26.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "SUB_GS_RANK")]
public enum SUB_GS_RANK
{
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_C_RANK", Value = 25)]
    SUB_GS_C_RANK = 25,
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_S_RANK", Value = 26)]
    SUB_GS_S_RANK = 26,
}

/// <summary>
/// Sub codes under MainCmdID.SUB_GS_CHARGE (214). 6 to 10 are RMBShopManager's literals, so the
/// growth fund purchase follows them: CMD_GS_C_BuyGrowFundReq 11, CMD_GS_S_BuyGrowFundAck 12.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "SUB_GS_CHARGE")]
public enum SUB_GS_CHARGE
{
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_C_BUY_GROW_FUND", Value = 11)]
    SUB_GS_C_BUY_GROW_FUND = 11,
    [global::ProtoBuf.ProtoEnum(Name = "SUB_GS_S_BUY_GROW_FUND", Value = 12)]
    SUB_GS_S_BUY_GROW_FUND = 12,
}

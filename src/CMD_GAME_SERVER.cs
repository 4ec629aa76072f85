/// <summary>
/// Command pairs of the goddess (CSGoddessMgr): main code 233 for both directions, sub codes in
/// the order of the messages, request then reply. Requests carry no message; the replies are
/// CMD_GS_S_QueryGoddessInfoAck, CMD_GS_S_NewbeeProcessAck (the donation result),
/// CMD_GS_S_QueryGoddessRankAck and msgGoddessBuff (a buff the server grants, pushed alone).
/// </summary>
public enum CMD_GAME_SERVER
{
    /// <summary>
    /// Main code of the client's goddess requests.
    /// </summary>
    MDM_C_GS_GAME = 233,
    /// <summary>
    /// Main code of the server's goddess replies, the same number: one module.
    /// </summary>
    MDM_S_GS_GAME = 233,

    SUB_C_GS_GAME_QUERYGODDESSINFO_REQ = 1,
    SUB_S_GS_GAME_QUERYGODDESSINFO_ACK = 2,
    SUB_C_GS_GAME_NEWGODDESSLEVEL_REQ = 3,
    SUB_S_GS_GAME_NEWGODDESSLEVEL_ACK = 4,
    SUB_C_GS_GAME_GODDESS_RANK_REQ = 5,
    SUB_S_GS_GAME_GODDESS_RANK_ACK = 6,
    SUB_S_GS_GODDESS_BUFF_INFO = 7,
}

/// <summary>
/// Result codes of the game server's replies that carry an int error (CMD_GS_S_NewbeeProcessAck).
/// Any other value is an error whose text is the server string "ESessionError_&lt;code&gt;".
/// </summary>
public enum eGAME_ERROR
{
    GAME_SUCCESS = 0,
}

/// <summary>
/// What a goddess buff applies to, in msgGoddessBuff.param1; the popup's texts are
/// "GoddessBuffType_1" and "GoddessBuffType_2".
/// </summary>
public enum eGodessBuffOwener
{
    eGODDESS_BUFF_OWENER_HERO = 1,
    eGODDESS_BUFF_OWENER_ITEM = 2,
}

/// <summary>
/// Main code of the game server's hero archive (HeroArchiveManager): collected-hero info, likes and
/// comments. No other module uses it.
/// </summary>
public enum MSG_MAINID
{
    MSG_MAINID_GAMESERVER = 234,
}

/// <summary>
/// Sub codes under MSG_MAINID.MSG_MAINID_GAMESERVER, request then reply, in the order
/// HeroArchiveManager sends them.
/// </summary>
public enum CMD_SUB_GAMESERVER
{
    CMD_SUB_GS_C_HEROCOLLECTINFOREQ = 1,
    CMD_SUB_GS_S_HEROCOLLECTINFOACK = 2,
    CMD_SUB_GS_C_HEROTHUMBSUPREQ = 3,
    CMD_SUB_GS_S_HEROTHUMBSUPACK = 4,
    CMD_SUB_GS_C_HEROGIVECOMMENTREQ = 5,
    CMD_SUB_GS_S_HEROGIVECOMMENTACK = 6,
    CMD_SUB_GS_C_HEROCOMMENTLISTREQ = 7,
    CMD_SUB_GS_S_HEROCOMMENTLISTACK = 8,
    CMD_SUB_GS_C_HEROCOMMENTTHUMBSUPREQ = 9,
    CMD_SUB_GS_S_HEROCOMMENTTHUMBSUPACK = 10,
}

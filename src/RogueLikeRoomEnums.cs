/// <summary>
/// Type of a message in the rogue-like room chat (CMD_GS_S_ChatAck.msg_type); a room invite is
/// type 3.
/// </summary>
public enum RogueLikeChatType
{
    Normal = 0,
}

/// <summary>
/// What CMD_PVP_C_Ready.u_ready asks for.
/// </summary>
public enum RogueLikeUserReadyState
{
    Ready = 1,
    Cancel = 0,
}

/// <summary>
/// Lock state of a rogue-like room (CMD_PVP_S_RoomInfo.u_islock); only the leader changes it.
/// </summary>
public enum RoomLockState
{
    Unlock = 0,
    lock_in = 1,
}

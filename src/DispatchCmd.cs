/// <summary>
/// Main command of the dispatch module. It is the same number as CMD_DISPATCH.DISPATCH_CMD, under
/// which MainCtroller counts the login query reply, so both see the same packets.
/// </summary>
public enum MSG
{
    MSG_DISPATCH = 208,
}

/// <summary>
/// Dispatch requests, client to game server. Each request is followed by its reply's number in
/// CMD_GS_DISPATCH (request then reply, in the order of DispatchManager's messages).
/// </summary>
public enum CMD_GC_DISPATCH
{
    SUB_GC_OPENSENDTASK = 1,        // CMD_GS_C_QueryDispatchInfo
    SUB_GC_STARTSEND = 3,           // CMD_GS_C_DispatchStart
    SUB_GC_GETSENDREWARD = 5,       // CMD_GS_C_DispatchFinish
    SUB_GC_CANCELSEND = 7,          // CMD_GS_C_DispatchCancel
    SUB_GC_USESENDCARD = 9,         // CMD_GS_C_UseDispatchScroll
    SUB_GC_REFRESHSEND = 11,        // CMD_GS_C_RefreshDispatchTask
    SUB_GC_SENDQUICK = 13,          // CMD_GS_C_AccelerateDispatch
    SUB_GC_MODIFYTASKSTATE = 15,    // CMD_GS_C_ModifyDispatchState
}

/// <summary>
/// Dispatch replies, game server to client. SUB_GS_OPENSENDTASK is the pair 208/2 that MainCtroller
/// registers as CMD_DISPATCH.SubCmd_QueryDispatchResponse.
/// </summary>
public enum CMD_GS_DISPATCH
{
    SUB_GS_OPENSENDTASK = 2,        // CMD_GS_S_QueryDispatchInfo
    SUB_GS_STARTSEND = 4,           // CMD_GS_S_DispatchStart
    SUB_GS_GETSENDREWARD = 6,       // CMD_GS_S_DispatchFinish
    SUB_GS_CANCELSEND = 8,          // CMD_GS_S_DispatchCancel
    SUB_GS_USESENDCARD = 10,        // CMD_GS_S_UseDispatchScroll
    SUB_GS_REFRESHSEND = 12,        // CMD_GS_S_RefreshDispatchTask
    SUB_GS_SENDQUICK = 14,          // CMD_GS_S_AccelerateDispatch
    SUB_GS_MODIFYTASKSTATE = 16,    // CMD_GS_S_ModifyDispatchState
}

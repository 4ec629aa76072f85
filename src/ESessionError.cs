/// <summary>
/// Error codes of the servers' replies (u_errorcode). Their text is the server string
/// "ESessionError_" + code (StringManager.GetServerString). The logon codes are those of the
/// GameServer stand-in: 1 no such account, 2 wrong password, 3 account taken, 4 no role on that
/// server, 5 nickname taken, 6 nickname empty, 7 bad dynamic pass. Only the codes the client
/// acts on by name are listed.
/// </summary>
public enum ESessionError
{
    /// <summary>
    /// The account has no role on the game server it logged on to (CMD_GS_S_LogonError): the
    /// role is created first (GUICreateUserPopUp).
    /// </summary>
    NoRole = 4,
    /// <summary>
    /// A hook cannot start while an award is unclaimed (CMD_GS_S_MapHookStart): MapManager
    /// claims it and starts again.
    /// </summary>
    ClaimChapterAward = 8,
}

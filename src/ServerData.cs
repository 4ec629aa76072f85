using PublicMessage;

/// <summary>
/// One row of the server list (ServerItem), made from a msgServerInfo of the logon server's
/// list: the server's name, its state (u_servertype, a ServerStatus value) and whether it is the
/// newest server of the list.
/// </summary>
public class ServerData
{
    /// <summary>
    /// The state a server is shown with: its busy light and tag.
    /// </summary>
    public enum ServerStatus
    {
        Normal = 0,
        Busy = 1,
        Fluency = 2,
        Maintenance = 3,
    }

    public string Name;
    /// <summary>
    /// A ServerStatus value; an unknown one keeps the row's previous light.
    /// </summary>
    public uint Status;
    public bool NewServer;
    /// <summary>
    /// The listing the row was made from; its u_regionid is the region that is entered.
    /// </summary>
    public msgServerInfo Info;

    public ServerData(msgServerInfo info, bool newServer)
    {
        Info = info;
        Name = info.s_servername;
        Status = info.u_servertype;
        NewServer = newServer;
    }
}

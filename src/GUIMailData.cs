using CMD_GameServer;

/// <summary>
/// One mail of the mail popup's list; MailSubSystem.RefreshDes shows it.
/// </summary>
public class GUIMailData : BaseData
{
    public msgEmailInfo mEmailInfo;

    public override ulong GetID()
    {
        return mEmailInfo.u_emailid;
    }
}

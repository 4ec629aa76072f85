/// <summary>
/// Adapter keeping all no-op base behaviour while reporting the PLATFORM_TAP id.
/// </summary>
public class SDKForAndroid_Tap : SDKBase
{
    public override CMD_LogonServer.EPlatformId PlatformType
    {
        get { return  CMD_LogonServer.EPlatformId.PLATFORM_TAP; }
    }
}

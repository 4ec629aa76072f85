/*
 * Adapter that keeps all no-op base behaviour and reports the default platform id.
 */
using UnityEngine;
using CMD_LogonServer;

public class SDKForAndroid_Official : SDKBase
{
    public override CMD_LogonServer.EPlatformId PlatformType
    {
        get { return CMD_LogonServer.EPlatformId.PLATFORM_DEFAULT; }
    }
}

using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using CMD_LogonServer;
using ProtoBuf;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The game servers of the logon server's list (GameCache.Data.ServerInfo), one row
/// each; a row chooses the server (GameSetting.Data.serverRegion), and EnterBtn enters it: the
/// logon server gives its address, the client connects and logs on with the dynamic pass. With a
/// role there, the player's info comes back and the initial data is asked for; MainCtroller opens
/// UIMainPanel once it is in. Without one, the first fight and the novice guide come first, and
/// GUICreateUserPopUp makes it.
/// </summary>
public class GUISelectServerPopUp : GUIPopupBase
{
    /// <summary>
    /// The servers that the game server named at logon (m_serverinfo of its reply).
    /// </summary>
    public static List<msgServerInfo> mGameServerInfo = new List<msgServerInfo>();

    private UILabel mCurServerName;
    private ServerItemGrid mServerGrid;
    private UIButton mEnterBtn;
    private UIButton mBackBtn;

    /// <summary>
    /// The server chosen, null while the list is empty.
    /// </summary>
    private ServerData mSelected;

    /// <summary>
    /// The session the reply handlers were registered with (once for each session).
    /// </summary>
    private static ClientSession mRegisteredSession;

    public override void OnInit(object message = null)
    {
        mCurServerName = GameUtils.FindDeepChild<UILabel>(gameObject, "CurServerName", true);
        mServerGrid = GameUtils.FindDeepChild<ServerItemGrid>(gameObject, "ServerGrid", true);
        mEnterBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "EnterBtn", true);
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);

        mServerGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mServerGrid.maxPerLine = 2;
        mServerGrid.cellWidth = 300f;
        mServerGrid.cellHeight = 80f;
        // Set before the rows are made: each row copies it.
        mServerGrid.OnIconClickEvent = OnServerClicked;

        EventDelegate.Add(mEnterBtn.onClick, EnterClick);
        EventDelegate.Add(mBackBtn.onClick, BackClick);

        RegisterHandlers();
        RefreshServerList();
    }

    private static void RegisterHandlers()
    {
        ClientSession session = Globals.Instance.CliSession;
        if (mRegisteredSession == session)
        {
            return;
        }
        mRegisteredSession = session;
        session.Register((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_QUERY_GAMESERVER_RESULT, HandleQueryGameServer);
        session.Register((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON_RESULT, HandleLogonGameServer);
        session.Register((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON_ERROR, HandleLogonError);
    }

    /// <summary>
    /// Fills the rows from the cached list. The server chosen last stays chosen, else the first
    /// of the list; the one with the highest id of several servers is the new one.
    /// </summary>
    internal void RefreshServerList()
    {
        List<msgServerInfo> servers = GameCache.Data.ServerInfo;
        uint newestId = 0;
        for (int i = 0; i < servers.Count; i++)
        {
            if (servers[i].u_serverid > newestId)
            {
                newestId = servers[i].u_serverid;
            }
        }

        uint region = (uint)GameSetting.Data.serverRegion;
        mSelected = null;
        mServerGrid.ClearData();
        for (int i = 0; i < servers.Count; i++)
        {
            ServerItemData data = new ServerItemData();
            data.msgGameServer = new ServerData(servers[i], servers.Count > 1 && servers[i].u_serverid == newestId);
            mServerGrid.AddData(data);
            // The first row until the row of the region chosen last comes.
            if (mSelected == null || (servers[i].u_regionid == region && mSelected.Info.u_regionid != region))
            {
                mSelected = data.msgGameServer;
            }
        }
        mServerGrid.Reposition();
        RefreshSelected();
    }

    private void RefreshSelected()
    {
        mCurServerName.text = mSelected != null ? mSelected.Name : string.Empty;
    }

    private void OnServerClicked(ServerItem item)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mSelected = item.Data.msgGameServer;
        GameSetting.Data.serverRegion = (int)mSelected.Info.u_regionid;
        GameSetting.UpdateNow = true;
        RefreshSelected();
    }

    private void EnterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (mSelected == null)
        {
            return;
        }
        GameSetting.Data.serverRegion = (int)mSelected.Info.u_regionid;
        GameSetting.UpdateNow = true;

        CMD_LS_C_QueryGameServerReq query = new CMD_LS_C_QueryGameServerReq();
        query.u_region_id = mSelected.Info.u_regionid;
        GameUIManager.mInstance.ShowNetWorkFade();
        if (!Globals.Instance.CliSession.SendLogonPacket((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_QUERY_GAMESERVER, query))
        {
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    private void BackClick()
    {
        DoClose();
    }

    /// <summary>
    /// The address of the chosen region's game server: the client connects to it and logs on
    /// with the account and the dynamic pass of the logon.
    /// </summary>
    private static void HandleQueryGameServer(MemoryStream stream)
    {
        CMD_LS_S_QueryGameServerAck ack = Serializer.NonGeneric.Deserialize(typeof(CMD_LS_S_QueryGameServerAck), stream) as CMD_LS_S_QueryGameServerAck;
        if (ack.error != 0)
        {
            GameUIManager.mInstance.HideNetWorkFade();
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + ack.error), 1.5f);
            return;
        }

        ClientSession session = Globals.Instance.CliSession;
        if (!session.ConnectGameServer(ack.server_ip, (int)ack.server_port))
        {
            // ClientSession has logged why.
            GameUIManager.mInstance.HideNetWorkFade();
            return;
        }

        CMD_GS_C_LogonGameServer logon = new CMD_GS_C_LogonGameServer();
        logon.u_accountid = (uint)GameSetting.Data.acountid;
        logon.s_dynamicpass = session.mDynamicpass;
        if (!session.SendPacket((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_LOGON, logon))
        {
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    private static void HandleLogonGameServer(MemoryStream stream)
    {
        CMD_GS_S_LogonGameServer result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_LogonGameServer), stream) as CMD_GS_S_LogonGameServer;
        if (result.u_errorcode != 0)
        {
            GameUIManager.mInstance.HideNetWorkFade();
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f);
            return;
        }
        EnterGame(result.m_userinfo, result.u_servertime, result.m_serverinfo);
    }

    /// <summary>
    /// The game server refused the logon: without a role on it the first fight starts, the novice
    /// guide over it, whose step 10 opens GUICreateUserPopUp to make the role; any other code shows
    /// its text.
    /// </summary>
    private static void HandleLogonError(MemoryStream stream)
    {
        CMD_GS_S_LogonError error = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_LogonError), stream) as CMD_GS_S_LogonError;
        GameUIManager.mInstance.HideNetWorkFade();
        if (error.u_errorcode == (uint)ESessionError.NoRole)
        {
            GUIPopupManager.Instance.ClosePopUp<GUISelectServerPopUp>("GUISelectServerPopUp");
            Singleton<CSGuideMgr>.Instance.InitFirstGuideInfo();
            return;
        }
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + error.u_errorcode), 1.5f);
    }

    /// <summary>
    /// Logged on to the game server, with a role found or just made (GUICreateUserPopUp): the
    /// player's info and the server time are kept, the login popups close, and the initial data
    /// is asked for. The hero bag comes first: its last page asks for the battle array, the
    /// dispatch tasks, the outside fetters and the tower. The waiting overlay stays until
    /// UIMainPanel opens.
    /// </summary>
    internal static void EnterGame(msgUserInfo userInfo, ulong serverTime, List<msgServerInfo> serverInfo)
    {
        MainCtroller main = MainCtroller._instance;
        Globals.Instance.CliSession.userid = userInfo.u_userid;
        main.m_UserInfo = userInfo;
        LocalPlayer.mInstance.ServerTimeStamp = serverTime;
        main.m_TimeOffset = (long)serverTime - GameUtils.GetCurrentTimeUnix();
        mGameServerInfo = serverInfo;

        GUIPopupManager.Instance.ClosePopUp<GUICreateUserPopUp>("GUICreateUserPopUp");
        GUIPopupManager.Instance.ClosePopUp<GUISelectServerPopUp>("GUISelectServerPopUp");

        GameUIManager.mInstance.ShowNetWorkFade();
        main.RequestData();
        main.heroBagManager.QueryHeroBagRequest();
        main.bagManager.QueryBagRequest();
        main.mapManager.QueryMapRequest();
        main.mapManager.QueryHookInfoRequest();
        main.userManager.QueryUserAttrRequest(0);
    }
}

using System;
using System.IO;
using CMD_LogonServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The first screen (Globals.StartInit): the account and password of the last logon,
/// logging on with them, as a visitor, or registering (GUIRegisterPopUp). The logon result
/// (also of an SDK logon, SDKManager.OnLoginSuccess) is kept in GameSetting and the logon server's
/// list in GameCache; the server is chosen in GUISelectServerPopUp. The screen stays until the
/// initial data is in and UIMainPanel replaces it.
/// </summary>
public class GUILoginPanel : GameUISession
{
    /// <summary>
    /// Where the visitor's machine id is kept (PlayerPrefs): a visitor keeps its account on the
    /// logon server from one run to the next.
    /// </summary>
    private const string MachineIdKey = "MachineId";

    private UIInput mAccountInput;
    private UIInput mPasswordInput;
    private UIButton mLoginBtn;
    private UIButton mRegisterBtn;
    private UIButton mVisitorBtn;

    /// <summary>
    /// The session the reply handlers were registered with: a session keeps every handler
    /// registered, so they are registered once for each.
    /// </summary>
    private static ClientSession mRegisteredSession;

    /// <summary>
    /// Set while a visitor logon waits for its result.
    /// </summary>
    private static bool mIsVisitorLogon;

    protected override void OnPostLoadGUI(object data = null)
    {
        mAccountInput = GameUtils.FindDeepChild<UIInput>(gameObject, "AccountInput", true);
        mPasswordInput = GameUtils.FindDeepChild<UIInput>(gameObject, "PasswordInput", true);
        mLoginBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LoginBtn", true);
        mRegisterBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RegisterBtn", true);
        mVisitorBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "VisitorBtn", true);

        mAccountInput.value = GameSetting.Data.Account;
        mPasswordInput.value = GameSetting.Data.Password;

        EventDelegate.Add(mLoginBtn.onClick, LoginClick);
        EventDelegate.Add(mRegisterBtn.onClick, RegisterClick);
        EventDelegate.Add(mVisitorBtn.onClick, VisitorClick);

        RegisterHandlers();
    }

    protected override void OnPreDestroyGUI()
    {
    }

    private static void RegisterHandlers()
    {
        ClientSession session = Globals.Instance.CliSession;
        if (mRegisteredSession == session)
        {
            return;
        }
        mRegisteredSession = session;
        session.Register((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_LOGON_RESULT, HandleLogonResult);
        session.Register((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_SERVER_LIST, HandleServerList);
    }

    private void LoginClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        Logon(mAccountInput.value, mPasswordInput.value);
    }

    private void RegisterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUIRegisterPopUp>(null, null, false, true);
    }

    private void VisitorClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        string machineId = PlayerPrefs.GetString(MachineIdKey);
        if (string.IsNullOrEmpty(machineId))
        {
            machineId = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(MachineIdKey, machineId);
        }

        CMD_LS_C_VisitorLogon visitorLogon = new CMD_LS_C_VisitorLogon();
        visitorLogon.s_machineid = machineId;
        // A visitor has no account or password of its own to remember.
        Globals.Instance.CliSession.mAccountInputValue = string.Empty;
        Globals.Instance.CliSession.mPasswordInputValue = string.Empty;
        mIsVisitorLogon = true;
        Send((int)ESessionSubCmd.SESSION_SUB_VISITOR_LOGON, visitorLogon);
    }

    /// <summary>
    /// Logs on with an account; an empty account or password is refused here.
    /// GUIRegister1PopUp logs on with the account just registered.
    /// </summary>
    internal void Logon(string account, string password)
    {
        mAccountInput.value = account;
        mPasswordInput.value = password;
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("LoginAlert_0"), 1.5f);
            return;
        }

        CMD_LS_C_LogonAccount logonAccount = new CMD_LS_C_LogonAccount();
        logonAccount.s_account = account;
        logonAccount.s_logonpass = password;
        logonAccount.u_platform_id = (uint)SDKManager._instance.SDKAPI.PlatformType;
        Globals.Instance.CliSession.mAccountInputValue = account;
        Globals.Instance.CliSession.mPasswordInputValue = password;
        mIsVisitorLogon = false;
        Send((int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, logonAccount);
    }

    private static void Send(int subCmd, object message)
    {
        GameUIManager.mInstance.ShowNetWorkFade();
        if (!Globals.Instance.CliSession.SendLogonPacket((int)ESessionCmd.SESSION_CMD_LOGON, subCmd, message))
        {
            // No connection to the logon server: ClientSession has logged why.
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    /// <summary>
    /// The logon result, of an account, a visitor or an SDK logon. On success the account is
    /// kept for the next run and the server list opens; the logon server then sends its list.
    /// </summary>
    private static void HandleLogonResult(MemoryStream stream)
    {
        CMD_LS_S_LogonResult result = Serializer.NonGeneric.Deserialize(typeof(CMD_LS_S_LogonResult), stream) as CMD_LS_S_LogonResult;
        GameUIManager.mInstance.HideNetWorkFade();
        bool isVisitor = mIsVisitorLogon;
        mIsVisitorLogon = false;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f);
            return;
        }

        ClientSession session = Globals.Instance.CliSession;
        session.mDynamicpass = result.s_dynamicpass;

        GameSetting.Data.acountid = (int)result.u_account_id;
        GameSetting.Data.dynamicpass = result.s_dynamicpass;
        GameSetting.Data.IsVisitor = isVisitor;
        GameSetting.Data.Account = session.mAccountInputValue;
        GameSetting.Data.Password = session.mPasswordInputValue;
        GameSetting.UpdateNow = true;

        if (Application.platform != RuntimePlatform.WindowsEditor && UMengAnalysisManager._Instince != null)
        {
            UMengAnalysisManager._Instince.Login(result.u_account_id.ToString());
        }

        if (!GUIPopupManager.Instance.ExistsPopUp<GUISelectServerPopUp>("GUISelectServerPopUp"))
        {
            GUIPopupManager.Instance.CreatePopup<GUISelectServerPopUp>();
        }
    }

    /// <summary>
    /// The logon server's list of game servers, pushed after a logon: kept in the cache (the list
    /// shows it until the next one comes) and shown by the open server list.
    /// </summary>
    private static void HandleServerList(MemoryStream stream)
    {
        CMD_LS_S_ServerList serverList = Serializer.NonGeneric.Deserialize(typeof(CMD_LS_S_ServerList), stream) as CMD_LS_S_ServerList;
        GameCache.Data.ServerInfo.Clear();
        GameCache.Data.ServerInfo.AddRange(serverList.m_serverlist);
        GameCache.UpdateNow = true;

        GUISelectServerPopUp popup = GUIPopupManager.Instance.GetPopUp<GUISelectServerPopUp>("GUISelectServerPopUp") as GUISelectServerPopUp;
        if (popup != null)
        {
            popup.RefreshServerList();
        }
    }
}

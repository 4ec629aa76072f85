using System.IO;
using CMD_LogonServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Registers an account on the logon server (account, password typed twice); once
/// registered, GUIRegister1PopUp shows the account and logs on with it.
/// </summary>
public class GUIRegisterPopUp : GUIPopupBase
{
    private UIInput mAccountInput;
    private UIInput mPasswordInput;
    private UIInput mConfirmPasswordInput;
    private UIButton mConfirmBtn;
    private UIButton mBackBtn;

    /// <summary>
    /// The session the reply handler was registered with (once for each session).
    /// </summary>
    private static ClientSession mRegisteredSession;

    /// <summary>
    /// The account and password sent, waiting for the result.
    /// </summary>
    private static string mAccount;
    private static string mPassword;

    public override void OnInit(object message = null)
    {
        mAccountInput = GameUtils.FindDeepChild<UIInput>(gameObject, "AccountInput", true);
        mPasswordInput = GameUtils.FindDeepChild<UIInput>(gameObject, "PasswordInput", true);
        mConfirmPasswordInput = GameUtils.FindDeepChild<UIInput>(gameObject, "ConfirmPasswordInput", true);
        mConfirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn", true);
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);

        EventDelegate.Add(mConfirmBtn.onClick, ConfirmClick);
        EventDelegate.Add(mBackBtn.onClick, BackClick);

        ClientSession session = Globals.Instance.CliSession;
        if (mRegisteredSession != session)
        {
            mRegisteredSession = session;
            session.Register((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_REGISTER_RESULT, HandleRegisterResult);
        }
    }

    private void ConfirmClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        string account = mAccountInput.value;
        string password = mPasswordInput.value;
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("LoginAlert_0"), 1.5f);
            return;
        }
        if (password != mConfirmPasswordInput.value)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("LoginAlert_1"), 1.5f);
            return;
        }

        CMD_LS_C_RegisterAccount registerAccount = new CMD_LS_C_RegisterAccount();
        registerAccount.s_account = account;
        registerAccount.s_logonpass = password;
        // The region of the server chosen last (0 before any).
        registerAccount.u_region_id = (uint)GameSetting.Data.serverRegion;
        mAccount = account;
        mPassword = password;
        GameUIManager.mInstance.ShowNetWorkFade();
        if (!Globals.Instance.CliSession.SendLogonPacket((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_REGISTER_ACCOUNT, registerAccount))
        {
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    private void BackClick()
    {
        DoClose();
    }

    /// <summary>
    /// A refused account (taken) shows the server's text and the form stays open.
    /// </summary>
    private static void HandleRegisterResult(MemoryStream stream)
    {
        CMD_LS_S_RegisterResult result = Serializer.NonGeneric.Deserialize(typeof(CMD_LS_S_RegisterResult), stream) as CMD_LS_S_RegisterResult;
        GameUIManager.mInstance.HideNetWorkFade();
        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f);
            return;
        }

        if (Application.platform != RuntimePlatform.WindowsEditor && UMengAnalysisManager._Instince != null)
        {
            UMengAnalysisManager._Instince.EventAnalysis(UmengEvent.RegisterAccount, result.u_account_id.ToString());
        }

        // Closed through the manager, which takes it off its list at once, before the next
        // popup is added.
        GUIPopupManager.Instance.ClosePopUp<GUIRegisterPopUp>("GUIRegisterPopUp");
        GUIPopupManager.Instance.CreatePopup<GUIRegister1PopUp>(null, new string[] { mAccount, mPassword });
    }
}

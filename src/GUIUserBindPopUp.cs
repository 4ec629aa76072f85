/*
 * Binds a visitor's account. BindClick checks the inputs and sends a bind request to the logon
 * server. The static HandleBindAccount, registered on the client session, reads the reply. A
 * network fade covers the wait: the reply hides it, or it is hidden at once when the send fails.
 * On success the reply's account and password go into the settings and the session, and the popup
 * is closed.
 */
using System.IO;
using CMD_LogonServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// A visitor gives its account an account name and a password (typed twice) on the
/// logon server; once bound, it logs on with them as any account does.
/// </summary>
public class GUIUserBindPopUp : GUIPopupBase
{
    private UIInput mAccountInput;
    private UIInput mPasswordInput;
    private UIInput mConfirmPasswordInput;
    private UIButton mBindBtn;
    private UIButton mBackBtn;

    /// <summary>
    /// The session the reply handler was registered with (once for each session).
    /// </summary>
    private static ClientSession mRegisteredSession;

    public override void OnInit(object message = null)
    {
        mAccountInput = GameUtils.FindDeepChild<UIInput>(gameObject, "AccountInput", true);
        mPasswordInput = GameUtils.FindDeepChild<UIInput>(gameObject, "PasswordInput", true);
        mConfirmPasswordInput = GameUtils.FindDeepChild<UIInput>(gameObject, "ConfirmPasswordInput", true);
        mBindBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BindBtn", true);
        mBackBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);

        EventDelegate.Add(mBindBtn.onClick, BindClick);
        EventDelegate.Add(mBackBtn.onClick, BackClick);

        ClientSession session = Globals.Instance.CliSession;
        // A popup opened again on the same session does not add the handler a second time; a
        // different session gets it registered once.
        if (mRegisteredSession != session)
        {
            mRegisteredSession = session;
            session.Register((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_BIND_ACCOUNT_RESULT, HandleBindAccount);
        }
    }

    private void BindClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        string account = mAccountInput.value;
        string password = mPasswordInput.value;
        // An empty account or password stops here with LoginAlert_0, and nothing is sent.
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("LoginAlert_0"), 1.5f, 20);
            return;
        }
        // Both password fields must match exactly, or LoginAlert_1 is shown.
        if (password != mConfirmPasswordInput.value)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("LoginAlert_1"), 1.5f, 20);
            return;
        }

        CMD_LS_C_BindAccount bindAccount = new CMD_LS_C_BindAccount();
        bindAccount.u_accountid = (uint)GameSetting.Data.acountid;
        bindAccount.s_account = account;
        bindAccount.s_logonpass = password;
        GameUIManager.mInstance.ShowNetWorkFade();
        // When the packet cannot be sent no reply will come, so the fade is hidden here instead of
        // in HandleBindAccount.
        if (!Globals.Instance.CliSession.SendLogonPacket((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_BIND_ACCOUNT, bindAccount))
        {
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    private void BackClick()
    {
        DoClose();
    }

    /// <summary>
    /// Bound: the account is no longer a visitor's, and its name and password are kept for the
    /// next logon.
    /// </summary>
    private static void HandleBindAccount(MemoryStream stream)
    {
        CMD_LS_S_BindAccount result = Serializer.NonGeneric.Deserialize(typeof(CMD_LS_S_BindAccount), stream) as CMD_LS_S_BindAccount;
        GameUIManager.mInstance.HideNetWorkFade();
        if (result.u_errorcode != 0)
        {
            // A nonzero code shows the server string built from it, e.g. code 3 reads
            // "ESessionError_3"; the settings stay unchanged.
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f, 20);
            return;
        }

        GameSetting.Data.IsVisitor = false;
        GameSetting.Data.Account = result.s_account;
        GameSetting.Data.Password = result.s_logonpass;
        // This only marks the settings to be written; nothing is saved here.
        GameSetting.UpdateNow = true;
        Globals.Instance.CliSession.mAccountInputValue = result.s_account;
        Globals.Instance.CliSession.mPasswordInputValue = result.s_logonpass;

        // The handler is static and holds no popup instance, so it closes the popup through the
        // manager by name.
        GUIPopupManager.Instance.ClosePopUp<GUIUserBindPopUp>("GUIUserBindPopUp");
        Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("BindSuccess"), 1.5f, 20);
    }
}

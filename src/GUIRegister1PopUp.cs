using UnityEngine;

/// <summary>
/// Shows the account just registered and its password (message: string[] { account,
/// password }) to be remembered; LoginBtn logs on with them through the login screen.
/// </summary>
public class GUIRegister1PopUp : GUIPopupBase
{
    private UILabel mAccountLabel;
    private UILabel mPasswordLabel;
    private UIButton mLoginBtn;

    private string mAccount = string.Empty;
    private string mPassword = string.Empty;

    public override void OnInit(object message = null)
    {
        string[] account = message as string[];
        if (account != null && account.Length >= 2)
        {
            mAccount = account[0];
            mPassword = account[1];
        }

        mAccountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "AccountLabel", true);
        mPasswordLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "PasswordLabel", true);
        mLoginBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LoginBtn", true);

        mAccountLabel.text = mAccount;
        mPasswordLabel.text = mPassword;
        EventDelegate.Add(mLoginBtn.onClick, LoginClick);
    }

    private void LoginClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Off the manager's list before the logon's server list opens.
        GUIPopupManager.Instance.ClosePopUp<GUIRegister1PopUp>("GUIRegister1PopUp");
        GUILoginPanel loginPanel = GameUIManager.mInstance.GetSession<GUILoginPanel>();
        if (loginPanel != null)
        {
            loginPanel.Logon(mAccount, mPassword);
        }
    }
}

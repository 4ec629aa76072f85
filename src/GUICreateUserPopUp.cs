using System.IO;
using CMD_GameServer;
using CMD_LogonServer;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Makes the player's role on the game server logged on to, with the nickname typed;
/// the server refuses an empty or taken name with its text. Made, the role enters the game the
/// way a logon does (GUISelectServerPopUp.EnterGame). Opened by the novice guide (step 10 of the
/// first fight, which an account with no role on the game server plays).
/// </summary>
public class GUICreateUserPopUp : GUIPopupBase
{
    private UIInput mNameInput;
    private UIButton mConfirmBtn;

    /// <summary>
    /// The session the reply handler was registered with (once for each session).
    /// </summary>
    private static ClientSession mRegisteredSession;

    public override void OnInit(object message = null)
    {
        mNameInput = GameUtils.FindDeepChild<UIInput>(gameObject, "NameInput", true);
        mConfirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn", true);
        EventDelegate.Add(mConfirmBtn.onClick, ConfirmClick);

        ClientSession session = Globals.Instance.CliSession;
        if (mRegisteredSession != session)
        {
            mRegisteredSession = session;
            session.Register((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER_RESULT, HandleRegisterUser);
        }
    }

    private void ConfirmClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CMD_GS_C_RegisterUser registerUser = new CMD_GS_C_RegisterUser();
        registerUser.u_accountid = (uint)GameSetting.Data.acountid;
        registerUser.s_nickname = mNameInput.value;
        registerUser.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        registerUser.u_platform_id = (uint)SDKManager._instance.SDKAPI.PlatformType;
        GameUIManager.mInstance.ShowNetWorkFade();
        if (!Globals.Instance.CliSession.SendPacket((int)ESessionCmd.SESSION_CMD_GS_LOGON, (int)ESessionSubCmd.SESSION_SUB_GS_REGISTER_USER, registerUser))
        {
            GameUIManager.mInstance.HideNetWorkFade();
        }
    }

    private static void HandleRegisterUser(MemoryStream stream)
    {
        CMD_GS_S_RegisterUser result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_RegisterUser), stream) as CMD_GS_S_RegisterUser;
        if (result.u_errorcode != 0)
        {
            GameUIManager.mInstance.HideNetWorkFade();
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f);
            return;
        }

        if (Application.platform != RuntimePlatform.WindowsEditor && UMengAnalysisManager._Instince != null)
        {
            UMengAnalysisManager._Instince.EventAnalysis(UmengEvent.CreateRole, result.m_userinfo.u_userid.ToString());
        }
        GUISelectServerPopUp.EnterGame(result.m_userinfo, result.u_servertime, result.m_serverinfo);
    }
}

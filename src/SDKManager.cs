/*
 * Holds the active platform adapter and routes the game's init, login, pay and logout calls to it.
 * It also receives string callbacks that carry a numeric status code. A successful login becomes a
 * logon packet sent through the client session. A successful payment refreshes the shop record,
 * fires a one-shot refresh callback and starts a once-per-second order-status poll that stops on
 * success or timeout; outside the Windows editor it also reports the purchase to analytics. Awake
 * sets both the static accessor and the adapter, so they are null before it runs.
 */
using UnityEngine;
using System;
using CMD_LogonServer;
using cylemex;

public class SDKManager : MonoBehaviour
{
    private static SDKManager _ins;

    public static SDKManager _instance
    {
        get { return _ins; }
    }

    public SDKBase SDKAPI;

    //是否支付成功，小米支付用到
    public bool mPaySuccess;

    //查到订单号后几秒停止查询
    public float StopQueryOrderTime = 5f;
    /// <summary>
    /// Counts the StartCounting ticks since the last successful payment, one per second, and is
    /// compared against StopQueryOrderTime.
    /// </summary>
    private float time;

    // Use this for initialization
    void Awake()
    {
        _ins = this;
        // Awake picks the PLATFORM_TAP adapter; replacing SDKAPI changes both the SDK calls and
        // the platform id sent at logon.
        SDKAPI = new SDKForAndroid_Tap();
    }
    public void OnSDKLoginCallBack(string args)
    {
        // Callback text is underscore-separated with the numeric code first, e.g. "10001_u42_s9"
        // gives uid u42 and session s9. A non-numeric code makes int.Parse throw, and unknown
        // codes are ignored.
        string[] paras = args.Split('_');
        switch (int.Parse(paras[0]))
        {
            case 10001:
                OnLoginSuccess(paras[1], paras[2]);
                break;
            case 10002:
                OnErrorLoginFail();
                break;
            case 10003:
                OnErrorLoginCancel();
                break;
            case 10004:
                OnErrorActionExecuted();
                break;
            default:
                break;
        }
    }

    public void OnLoginSuccess(string uid, string sessionID)
    {
        Debug.Log("登录成功: UID : " + uid + " 平台类型: " + SDKAPI.PlatformType);

        GameUIManager.mInstance.ShowNetWorkFade();
        CMD_LS_C_LogonAccount pLogonAccount = new CMD_LS_C_LogonAccount();
        // The account field is the session and the uid joined by ';', e.g. s9;u42. It is sent with
        // an empty password and the adapter's platform id, after the stored input values are
        // cleared.
        pLogonAccount.s_account = sessionID + ";" + uid;
        pLogonAccount.s_logonpass = string.Empty;
        pLogonAccount.u_platform_id = (uint)SDKAPI.PlatformType;
        Globals.Instance.CliSession.mAccountInputValue = string.Empty;
        Globals.Instance.CliSession.mPasswordInputValue = string.Empty;
        if (Globals.Instance.CliSession.SendLogonPacket((int)ESessionCmd.SESSION_CMD_LOGON, (int)ESessionSubCmd.SESSION_SUB_LOGON_ACCOUNT, pLogonAccount))
        {
            Debug.Log("SendLogonAccountMsg success!");
        }

    }
    public void OnErrorLoginFail()
    {
        Debug.Log("登录失败");
    }
    public void OnErrorLoginCancel()
    {
        Debug.Log("取消登录");
    }
    public void OnErrorActionExecuted()
    {
        Debug.Log("正在登陆");
    }

    public void OnSDKPayCallBack(string args)
    {
        // Same layout as the login callback: code 20001 carries the token shop id in the second
        // field, e.g. "20001_270001".
        string[] paras = args.Split('_');
        switch (int.Parse(paras[0]))
        {
            case 20001:
                int id = int.Parse(paras[1]);
                OnPaySuccess(id);
                break;
            case 20002:
                OnPayCancel();
                break;
            case 20003:
                OnPayFailure();
                break;
            case 20004:
                OnPayActionExecuted();
                break;
            default:
                break;
        }
    }

    public void OnPaySuccess(int tokenShopID)
    {
        MainCtroller._instance.rmbShopManager.RefreshRecordShop(tokenShopID);
        if (MainCtroller._instance.rmbShopManager.mRefreshPayItemState != null)
        {
            MainCtroller._instance.rmbShopManager.mRefreshPayItemState();
            MainCtroller._instance.rmbShopManager.mRefreshPayItemState = null;
        }
        // Resets the counter and success flag before polling starts; with a delay of 0,
        // InvokeRepeating runs the first query at once and then one every second.
        time = 0;
        mPaySuccess = false;
        InvokeRepeating("StartCounting", 0, 1);

        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            TOKENSHOP tokenInfo = Singleton<ExcelReadManager>.Instance.GetTokenShopInfo((uint)tokenShopID);
            //  根据货币来定价
            uint num = 0;
            // 民间钻石数量
            if(tokenInfo.shoptype == 1)
            {
                // The price is reported as price * 0.01, e.g. 3000 gives 30.0. Shop type 1 ids
                // 270001 and 270002 are reported by name with count 1.
                if (tokenShopID == 270001)
                {
                    UMengAnalysisManager._Instince.GetPay(tokenInfo.price * 0.01, Umeng.GA.PaySource.Source21,"LittleMonthCard", 1, 0);
                }
                else if (tokenShopID == 270002)
                {
                    UMengAnalysisManager._Instince.GetPay(tokenInfo.price * 0.01, Umeng.GA.PaySource.Source21, "BigMonthCard", 1, 0);
                }
                else
                {
                    // The amount is reward_num plus additional, plus first_acquire when
                    // MyRecordShop lacks this id; that check runs after RefreshRecordShop above.
                    // For example, 60 + 6 + 60 gives 126.
                    REWARD rewardInfo = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(tokenInfo.rewardid));

                    //  民间
                    num += uint.Parse(rewardInfo.reward_num);
                    //  额外送
                    num += tokenInfo.additional;
                    //  首次额外送
                    if (!MainCtroller._instance.rmbShopManager.MyRecordShop.Contains((uint)tokenShopID))
                    {
                        num += tokenInfo.first_acquire;
                    }
                    UMengAnalysisManager._Instince.GetPay(tokenInfo.price * 0.01, Umeng.GA.PaySource.Source21, (double)num);
                }
                
            }
            else
            {
                // Other shop types are reported under a name built from LimitShop_ and the shop
                // id, with count 1.
                UMengAnalysisManager._Instince.GetPay(tokenInfo.price * 0.01, Umeng.GA.PaySource.Source21, Singleton<StringBuilderManager>.Instance.Append("LimitShop_", tokenShopID), 1, 0);
            }
        }
    }

    /// <summary>
    /// With StopQueryOrderTime 5, the ticks where time is 0 to 4 each send a query and show the
    /// fade. The tick where time reaches 5 shows the timeout alert, hides the fade and cancels the
    /// repeat; a tick that finds mPaySuccess true also hides the fade and stops.
    /// </summary>
    void StartCounting()
    {
        if (mPaySuccess == false)
        {
            if (StopQueryOrderTime > time)
            {
                time ++ ;
                // Queries the status of rmbShopManager's current order id, passing the platform
                // id's enum name as text.
                MainCtroller._instance.rmbShopManager.QueryBuyOrderIDState(MainCtroller._instance.rmbShopManager.mOrderID,SDKAPI.PlatformType.ToString());
                GameUIManager.mInstance.ShowNetWorkFade();
            }
            else
            {
                Debug.Log("超时未返回");
                Singleton<AlertManager>.Instance.DelayAlert("服务器返回异常,请重新登录领取商品!",3);
                GameUIManager.mInstance.HideNetWorkFade();
                CancelInvoke("StartCounting");
            }
        }
        else
        {
            GameUIManager.mInstance.HideNetWorkFade();
            CancelInvoke("StartCounting");
        }
    }

    public void OnPayCancel()
    {

    }
    public void OnPayFailure()
    {

    }
    public void OnPayActionExecuted()
    {

    }



    /// <summary>
    ///  初始化接口
    /// </summary>
    public void Init()
    {
        SDKAPI.Init();
    }

    public void Login()
    {
        SDKAPI.Login();
    }

    /// <summary>
    /// Forwards to the adapter's Pay_Consume, not its Pay(int, string).
    /// </summary>
    public void Pay(int num, string orderID, string goodsName, int tokenShopID)
    {
        SDKAPI.Pay_Consume(num, orderID, goodsName, tokenShopID);
    }

    public void LogOut()
    {
        SDKAPI.LogOut();
    }

    public void OnQureyOrderFinish()
    {
    }
}

/*
 * Adapter that forwards init, login, logout, payment and game-center requests as static calls on
 * the Java class named below. Before login it registers the names that the SDK's results should be
 * sent back to.
 */
using UnityEngine;

public class SDKForAndroid_MI : SDKBase
{
    protected override string javaClassName
    {
        get
        {
            return "com.sdkUtil.API";
        }
    }

    public override CMD_LogonServer.EPlatformId PlatformType
    {
        get { return CMD_LogonServer.EPlatformId.PLATFORM_MI; }
    }
    public override void Init()
    {
        CallStaticMethod("Init", new object[0]);
    }
    public override void Login()
    {
        InitSDKCallBackInfo();
        CallStaticMethod("Login", new object[0]);
    }
    // 支付接口
    public override void Pay(int num, string orderId)
    {
    }

    /// <summary>
    /// Arguments reach the Java Pay method in this order: num, orderId, goodsName, tokenShopID.
    /// </summary>
    public override void Pay_Consume(int num, string orderId, string goodsName, int tokenShopID)
    {
        CallStaticMethod("Pay", new object[] { num, orderId, goodsName, tokenShopID });
    }

    public override void LogOut()
    {
        CallStaticMethod("LogOut", new object[0]);
    }
    public override void GameCenter()
    {
        CallStaticMethod("GameCenter", new object[0]);
    }


    public  void InitSDKCallBackInfo()
    {
        Debug.Log(SDKManager._instance.gameObject);
        // The first two names match SDKManager's OnSDKLoginCallBack and OnSDKPayCallBack methods,
        // which parse the result strings.
        CallStaticMethod("InitCallBackInfo", new object[]{ "OnSDKLoginCallBack", "OnSDKPayCallBack", "Globals" });
    }
}

/*
 * Default platform adapter. Every operation is a no-op, the platform id is the default one, and
 * the Java class name is empty. Subclasses override the operations, and CallStaticMethod calls a
 * static method on the Java class named by javaClassName.
 */
using CMD_LogonServer;
using UnityEngine;

public class SDKBase
{

    public virtual EPlatformId PlatformType
    {
        get { return EPlatformId.PLATFORM_DEFAULT; }
    }
    public virtual void Init()
    {
    }
    public virtual void Login()
    {
    }
    public virtual void LogOut()
    {
    }
    public virtual void Pay(int num, string orderId) { }
    public virtual void Pay_Consume(int num, string orderId, string goodsName, int tokenShopID) { }
    public virtual void GameCenter()
    { }

    /// <summary>
    /// Subclasses that call CallStaticMethod must override this with a real Java class name.
    /// </summary>
    protected virtual string javaClassName
    {
        get { return string.Empty; }
    }

    protected string AppID
    {
        get
        {
            return "YOUR_APP_ID";
        }
    }

    protected string AppKey
    {
        get
        {
            return "YOUR_APP_KEY";
        }
    }

    protected string AppSecret
    {
        get
        {
            return "YOUR_APP_SECRET";
        }
    }

    public void CallStaticMethod(string methodName, params object[] args)
    {
        // A new Java class handle is created for each call and disposed by the using block once
        // the static call returns.
        using (AndroidJavaClass unityClass = new AndroidJavaClass(javaClassName))
        {
            unityClass.CallStatic(methodName, args);
        }
    }
}

/*
 * Single-instance MonoBehaviour that forwards game events to the Umeng analytics SDK through its
 * Analytics and GA classes. Awake keeps the first instance in _Instince and destroys the
 * GameObject of any later one. Init starts the SDK with the app key and the channel's enum name
 * and turns SDK logging off; the other methods are one-call pass-throughs.
 */
using UnityEngine;
using System;
using DG.Tweening;
#pragma warning disable
using Umeng;


public class UMengAnalysisManager : MonoBehaviour
{
    public static string UmengAppKey = "YOUR_UMENG_APP_KEY";
    public static UMengAnalysisManager _Instince;
    private void Awake()
    {
        if (_Instince == null)
        {
            _Instince = this;
        }
        else if (_Instince != this)
        {
            GameObject.Destroy(gameObject);
        }
    }

    public void Init(UmengChannel channelid)
    {
        // Concatenating with an empty string turns the channel enum into its name.
        Analytics.StartWithAppKeyAndChannelId(UmengAppKey, channelid + "");
        Analytics.SetLogEnabled(false);
    }

    //账号登录
    public void Login(string userId)
    {
        GA.ProfileSignIn(userId);
    }
    //账号登录（指定来源）
    public void Login(string userId, string provider)
    {
        GA.ProfileSignIn(userId, provider);
    }
    //通用自定义事件
    public void EventAnalysis(UmengEvent eventId, string label)
    {
        // The event ID is sent as the enum member's name; a null or empty label sends the event
        // without a label.
        if (string.IsNullOrEmpty(label))
        {
            Analytics.Event(Enum.GetName(typeof(UmengEvent), eventId));
        }
        else
        {
            Analytics.Event(Enum.GetName(typeof(UmengEvent), eventId), label);
        }
    }
    //充值统计（人民币）
    public void GetPay(double cash, GA.PaySource source, double diamond)
    {
        GA.Pay(cash, source, diamond);
    }

    /// <summary>
    /// Overload that records the item bought with the payment, its amount and price.
    /// </summary>
    public void GetPay(double cash, GA.PaySource source, string item, int amount, double price)
    {
        GA.Pay(cash, source, item, amount, price);
    }
    //设置用户等级
    public void SetUserLevel(int level)
    {
        GA.SetUserLevel(level);
    }

    //游戏币获取
    public void GetDiamond(double diamond, GA.BonusSource source)
    {
        GA.Bonus(diamond, source);
    }

    /// <summary>
    /// GA.Bonus takes price before source, so the arguments are reordered here.
    /// </summary>
    public void GetRewards(string item, int amount, GA.BonusSource source, double price)
    {
        GA.Bonus(item, amount, price, source);
    }

    //关卡开始
    public void StartLevel(string level)
    {
        GA.StartLevel(level);
    }
    //关卡完成

    public void FinishLevel(string level)
    {
        GA.FinishLevel(level);
    }

    //关卡失败
    public void FailLevel(string level,string cause)
    {
        GA.FailLevel(level);
    }

    //购买获得
    public void Buy(string item, int amount, double price)
    {
        GA.Buy(item, amount, price);
    }

    //道具消耗
    public void Use(string item, int amount, double price)
    {
        GA.Use(item, amount, price);
    }
    //页面统计
    public void PageBegin(string pageName)
    {
        Analytics.PageBegin(pageName);
    }

    /// <summary>
    /// Pair with PageBegin using the same page name.
    /// </summary>
    public void PageEnd(string pageName)
    {
        Analytics.PageEnd(pageName);
    }

}

/*
 * Creates and tracks the one activity panel on screen, decides whether activities still have an
 * unclaimed reward for red dots, and sends and receives the activity server messages.
 * ChangeActivity destroys the current panel, then CreatActivity or CreatTimeActivity stores the
 * config row in curActivity or curShopItem before the panel is built, because BaseActivity copies
 * those fields on first use. Claim state is kept as bits in the user attribute keyed by the
 * activity id, and every red-dot check reads it through BitValue. Award and growth-fund requests
 * share one callback field that their reply handlers run, so a second request sent before a reply
 * replaces the first callback.
 */
using CMD_GameServer;
using System;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class ActivityManager : Singleton<ActivityManager>
{ 
    /// <summary>
    /// Config row of the activity being built. The new panel's mActivity copies it on first access,
    /// so it must be set before CreatContent runs.
    /// </summary>
    public ACTIVITY curActivity;
    public BaseActivity targetAct;
    /// <summary>
    /// Token shop row for a limit-sell panel. Like curActivity, it must be set before CreatContent,
    /// because mTimeShop copies it on first access.
    /// </summary>
    public TOKENSHOP curShopItem;

    /// <summary>
    /// Callback for the latest award or growth-fund request. Both reply handlers read this one
    /// field, so only the newest request keeps its callback.
    /// </summary>
    Action action;

    public ActivityManager()
    {
        // Pairs each server sub-command with its reply handler on the shared session when the
        // singleton is constructed.
        Globals.Instance.CliSession.Register((ushort)MainCmdID.SUB_GS_TASK_ACTIVITY, (ushort)SUB_GS_TASK_ACTIVITY.SUB_GS_S_QUERY_GET_ACTIVITY_AWARD, HandleQueryGetActivityAward);

        Globals.Instance.CliSession.Register((ushort)MainCmdID.SUB_GS_RANK, (ushort)SUB_GS_RANK.SUB_GS_S_RANK, HandleQueryRank);

        Globals.Instance.CliSession.Register((ushort)MainCmdID.SUB_GS_CHARGE, (ushort)SUB_GS_CHARGE.SUB_GS_S_BUY_GROW_FUND, HandleBuyGrowthFund);
    }

    /// <summary>
    /// 创建活动
    /// </summary>
    public BaseActivity CreatActivity(GameObject parent, uint id)
    {
        // Must come before CreatContent, because the new panel's InitContent reads mActivity,
        // which copies curActivity.
        curActivity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(id);
        switch (curActivity.tab_type)
        {
            //连续充值
            case 1:
                // The instance made with new is only used to call CreatContent. Its GetType picks
                // the prefab, so ContinuePayActivity loads ActivityPanel/ContinuePayActivity. The
                // component on the instantiated prefab then replaces it in targetAct, or null does
                // if the prefab is missing.
                targetAct = new ContinuePayActivity();
                targetAct = targetAct.CreatContent<ContinuePayActivity>(parent);
                break;
            //成长基金
            case 2:
                targetAct = new GrowthFundActivity();
                targetAct = targetAct.CreatContent<GrowthFundActivity>(parent);
                break;
            //每日等级
            case 3:
                targetAct = new LevelActivity();
                targetAct = targetAct.CreatContent<LevelActivity>(parent);
                break;
            //每日签到
            case 4:
                targetAct = new SignInActivity();
                targetAct = targetAct.CreatContent<SignInActivity>(parent);
                break;
            //七天签到
            case 5:
                targetAct = new DisSignInActivity();
                targetAct = targetAct.CreatContent<DisSignInActivity>(parent);
                break;
            //每日充值
            case 6:
                targetAct = new RechargePerDayActivity();
                targetAct = targetAct.CreatContent<RechargePerDayActivity>(parent);
                break;

            //累计充值
            case 7:
                targetAct = new AddUpPayActivity();
                targetAct = targetAct.CreatContent<AddUpPayActivity>(parent);
                break;
            //增加体力
            case 8:
                targetAct = new GetPhysicalActivity();
                targetAct = targetAct.CreatContent<GetPhysicalActivity>(parent);
                break;
            //战斗力榜
            case 9:
				targetAct = new StartCombatRankActivity();
				targetAct = targetAct.CreatContent<StartCombatRankActivity>(parent);
                break;
            //冲级英雄
            case 10:
				targetAct = new StartLevelRankActivity();
				targetAct = targetAct.CreatContent<StartLevelRankActivity>(parent);
                break;
            //钻石扶持
            case 11:
                targetAct = new BackDiamondActivity();
                targetAct = targetAct.CreatContent<BackDiamondActivity>(parent);
                break;
            //首冲豪礼
            case 20:
                targetAct = new FirstRechargeActivity();
                targetAct = targetAct.CreatContent<FirstRechargeActivity>(parent);
                break;
            //节日兑换
            case 12:
                targetAct = new FestivalSwopActivity();
                targetAct = targetAct.CreatContent<FestivalSwopActivity>(parent);
                break;
            //节日材料
            case 13:
                targetAct = new FestivalMaterialsActivity();
                targetAct = targetAct.CreatContent<FestivalMaterialsActivity>(parent);
                break;
            //节日礼包
            case 14:
                targetAct = new FestivalShopActivity();
                targetAct = targetAct.CreatContent<FestivalShopActivity>(parent);
                break;
            // A tab_type with no case leaves targetAct unchanged. When reached through
            // ChangeActivity, that value is null.
            default:
                break;
        }

        return targetAct;
    }


    /// <summary>
    /// 创建限时商店
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public BaseActivity CreatTimeActivity(GameObject parent, uint id)
    {
        // Any id handled here is looked up as a token shop row, and a LimitSellActivity panel is
        // always built for it.
        curShopItem = Singleton<ExcelReadManager>.Instance.GetTokenShopInfo(id);
        targetAct = new LimitSellActivity();
        targetAct = targetAct.CreatContent<LimitSellActivity>(parent);
        return targetAct;
    }

    public BaseActivity ChangeActivity(GameObject parent, uint id)
    {
        if (targetAct != null)
        {
            targetAct.Destory();
        }
        targetAct = null;

        // Ids found in ActivityInfoDic are built as activities. Any other id is treated as a token
        // shop id.
        if (Singleton<ExcelReadManager>.Instance.ActivityInfoDic.ContainsKey(id))
        {
            return CreatActivity(parent, id);
        }
        else
        {
            return CreatTimeActivity(parent, id);
        }
    }

    public void ClearActivity()
    {
        if (targetAct == null)
        {
            return;
        }

        targetAct.Destory();
        targetAct = null;
    }

    /// <summary>
    /// 取活动执行位的某一位
    /// </summary>
    /// <param name="activity">活动</param>
    /// <param name="index">位数</param>
    /// <returns></returns>
    public int BitValue(ACTIVITY activity, int index)
    {
        // The user attribute whose key is the activity id holds one claim bit per reward entry,
        // and GetPositionNValue takes the bit at index. The red-dot checks treat 0 as not yet
        // claimed.
        var attr = MainCtroller._instance.GetUserAttr((int)activity.id);
        var result = GameUtils.GetPositionNValue((ulong)attr, index);
        return result;
    }

    #region 活动红点
    /// <summary>
    /// Returns true as soon as any activity in the set list is inside its time window and has
    /// something to claim. The window runs from date1 to date2, but a cached expiration for this
    /// user and activity replaces date2. Tab types 9, 10 and any type without a case always count
    /// as false.
    /// </summary>
    public bool ATrueIsTrue()
    {
        bool isTrue = false;
        var infos = Singleton<ExcelReadManager>.Instance.GetActivitySetList();

        for (int i = 0; i < infos.Count; i++)
        {
            DateTime sTime = DateTime.Parse(infos[i].date1);
            DateTime eTime = DateTime.Parse(infos[i].date2);

            DateTime et = ActivityCache.GetExpirationDate(Globals.Instance.CliSession.userid, infos[i].activity_id);

            // DateTime.MinValue from the cache means no expiration is stored, so date2 is kept.
            if (et != DateTime.MinValue)
            {
                eTime = et;
            }

            TimeSpan sSpan = GameUtils.GetServerTime() - sTime;
            TimeSpan eSpan = eTime - GameUtils.GetServerTime();

            // Activities that have not started or have already ended are skipped without a claim
            // check.
            if (sSpan.Seconds< 0 || eSpan.Seconds < 0)
            {
                continue;
            }
            var activity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(infos[i].activity_id);
            switch (activity.tab_type)
            {
                case 1:
                    isTrue = ContinuePayFinish(activity);
                    break;
                case 2:
                    isTrue = GrowthFundFinish(activity);
                    break;
                case 3:
                    isTrue = LevelFinish(activity);
                    break;
                case 4:
                    isTrue = SignInFinish(activity);
                    break;
                case 5:
                    isTrue = DisSignInFinish(activity);
                    break;
                case 6:
                    isTrue = RechangePerDayFinish(activity);
                    break;
                case 7:
                    isTrue = AddUpPayFinish(activity);
                    break;
                case 8:
                    isTrue = GetPhysicalFinish(activity);
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    isTrue = BackDiamondFinish(activity);
                    break;
                case 20:
                    isTrue = FirstRechangeFinish(activity);
                    break;
                default:
                    break;
            }

            if (isTrue)
            {
                return isTrue;
            }
        }

        return isTrue;
    }

    public bool IsShowRedDot(uint activityId)
    {
        // Id 0 means no activity and never shows a dot. Unlike ATrueIsTrue, no time window is
        // checked here.
        if (activityId == 0)
        {
            return false;
        }

        var activity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(activityId);

        bool isTrue = false;
        switch (activity.tab_type)
        {
            case 1:
                isTrue = ContinuePayFinish(activity);
                break;
            case 2:
                isTrue = GrowthFundFinish(activity);
                break;
            case 3:
                isTrue = LevelFinish(activity);
                break;
            case 4:
                isTrue = SignInFinish(activity);
                break;
            case 5:
                isTrue = DisSignInFinish(activity);
                break;
            case 6:
                isTrue = RechangePerDayFinish(activity);
                break;
            case 7:
                isTrue = AddUpPayFinish(activity);
                break;
            case 8:
                isTrue = GetPhysicalFinish(activity);
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                isTrue = BackDiamondFinish(activity);
                break;
            case 20:
                isTrue = FirstRechangeFinish(activity);
                break;
            default:
                break;
        }
        return isTrue;
    }

    /// <summary>
    /// 每日签到活动预处理逻辑(每日奖励)
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool SignInFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        // Entries are taken in blocks of 30 chosen by attribute 5007. A value of 45 gives block 1,
        // which covers entries 30 to 59, read against bits 0 to 29.
        uint index = (uint)((uint)MainCtroller._instance.GetUserAttr(5007) / 30);
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            if (i >= (index * 30) && i < ((index + 1) * 30))
            {
                ulong vipLv = MainCtroller._instance.GetUserAttr(5003);
                uint isSignIn = (uint)BitValue(activity, i % 30);
                // An entry counts when its bit is 0 and either attribute 5003 is at least 90 or
                // its remainder by 90 is above the entry index. With 5003 equal to 5, entries 0 to
                // 4 qualify.
                if (isSignIn == (uint)0)
                {
                    //每日可签到 满足条件
                    if ((vipLv % 90 > (uint)i) || (vipLv / 90 > 0 ))
                    {
                        isTrue = true; break;
                    }
                }
            }
            else
            {
                continue;
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 每日签到活动预处理逻辑(十连抽积分)
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool DisSignInFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            ulong vipLv = MainCtroller._instance.GetUserAttr(5003);
            // Uses the same test as SignInFinish, but over every entry with no block. The bit
            // index wraps every 30 entries.
            uint isSignIn = (uint)BitValue(activity, i % 30);
            if (isSignIn == (uint)0)
            {
                //每日可签到 满足条件
                if ((vipLv % 90 > (uint)i) || (vipLv / 90 > 0))
                {
                    isTrue = true; break;
                }
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 连续充值活动预处理逻辑
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool ContinuePayFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        ulong rechargeDay = MainCtroller._instance.GetUserAttr(5056);
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            // Entry i counts only once attribute 5056 is above i. With 5056 at 3, entries 0 to 2
            // are checked for an unset bit.
            if ((uint)i < rechargeDay && BitValue(activity, i) == 0)
            {
                isTrue = true; break;
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 成长基金活动预处理逻辑
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool GrowthFundFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        string[] reward = activity.condition.Split(';');
        ulong growFund = MainCtroller._instance.GetUserAttr(5004);
        for (int i = 0; i < reward.Length; i++)
        {
            // Each entry is a level threshold, and a claim is possible only while attribute 5004
            // is exactly 1. The loop does not stop at the first match, so every entry is parsed,
            // and a non-numeric one throws FormatException.
            if (growFund == 1 && BitValue(activity, i) == 0 && 
                MainCtroller._instance.m_UserInfo.u_level >= uint.Parse(reward[i]))
            {
                isTrue = true;
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 每日等级活动预处理逻辑
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool LevelFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            // Same level test as GrowthFundFinish, without the attribute 5004 condition. Every
            // entry is parsed.
            if (BitValue(activity, i) == 0 && 
               MainCtroller._instance.m_UserInfo.u_level >= uint.Parse(reward[i]))
            {
                isTrue = true;
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 累计充值
    /// </summary>
    /// <param name="activity"></param>
    /// <returns></returns>
    private bool AddUpPayFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        ulong value = MainCtroller._instance.GetUserAttr(5002);
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            // Each entry is amount|..., and only the first field is compared. With condition
            // 100|a;500|b and attribute 5002 at 300, entry 0 qualifies if bit 0 is unset, and
            // entry 1 does not.
            string[] reward2 = reward[i].Split('|');
            if (value >= uint.Parse(reward2[0]) && BitValue(activity, i) == 0)
            {
                return true;
            }
        }
        return isTrue;
    }
    /// <summary>
    /// 钻石扶持
    /// </summary>
    /// <param name="activity"></param>
    /// <returns></returns>
    private bool BackDiamondFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        string[] reward = activity.condition.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            ulong buyTime = 0;
            uint received = 1;
            // Entry 0 reads attributes 5020 and 5023, and every later entry reads 5021 and 5024,
            // so entries past index 1 repeat the second card's state. BackDiamondActivity uses the
            // same mapping.
            if (i == 0)
            {
                buyTime = MainCtroller._instance.GetUserAttr(5020);
                received = IsReceive(MainCtroller._instance.GetUserAttr(5023));
            }
            else
            {
                buyTime = MainCtroller._instance.GetUserAttr(5021);
                received = IsReceive(MainCtroller._instance.GetUserAttr(5024));
            }

            // Claimable when the stored time is non-zero and not earlier than the current server
            // time, and the card was not claimed on today's server date.
            if (buyTime != 0 && received == 0 &&
                buyTime >= GameUtils.GetNowServerTime())
            {
                return true;
            }
        }
        return isTrue;
    }

    /// <summary>
    /// 1 when the card was claimed on today's date.
    /// </summary>
    private uint IsReceive(ulong unix)
    {
        // Time of day is dropped on both sides. A claim stamped at any hour of the current server
        // date gives 1, and a claim on any other date gives 0.
        var serTime = GameUtils.GetServerTime().Date;
        var receTimr = GameUtils.GetDateTime(unix).Date;

        if (receTimr == serTime)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// 首充豪礼
    /// </summary>
    /// <param name="activity"></param>
    /// <returns></returns>
    private bool FirstRechangeFinish(ACTIVITY activity)
    {
        bool isTrue = false;
        // The whole condition is a single number. ulong.Parse throws if it holds a list.
        if (MainCtroller._instance.GetUserAttr(5002) >= ulong.Parse(activity.condition) &&
            BitValue(activity, 0) == 0)
        {
            return true;
        }
        return isTrue;
    }
    /// <summary>
    /// 体力领取
    /// </summary>
    /// <param name="activity"></param>
    /// <returns></returns>
    private bool GetPhysicalFinish(ACTIVITY activity)
    {
        bool isTrue = false;

        Dictionary<uint, KeyValuePair<ulong, ulong>> dic = new Dictionary<uint, KeyValuePair<ulong, ulong>>();

        // Each entry is start-end. Both halves are parsed by DateTime.Parse, turned into unix
        // times and keyed by entry index.
        string[] times = activity.condition.Split(';');
        for (int i = 0; i < times.Length; i++)
        {
            string[] s = times[i].Split('-');
            ulong sTime = GameUtils.GetUnixTime(DateTime.Parse(s[0]));
            ulong eTime = GameUtils.GetUnixTime(DateTime.Parse(s[1]));
            dic.Add((uint)i, new KeyValuePair<ulong, ulong>(sTime, eTime));
        }

        uint index = 0;

        ulong now = GameUtils.GetNowServerTime();

        bool isIn = false;

        // Picks the first window, in entry order, whose end is still ahead. With two windows and
        // now past the first window's end, index becomes 1.
        foreach (var item in dic)
        {
            if (now < item.Value.Value)
            {
                index = item.Key; isIn = true; break;
            }
        }

        if (!isIn)
        {
            // No window is left, so index equals the count, which is not a key. Below, startTime
            // becomes a day after the first window's start while endTime stays 0, which makes the
            // final test false.
            index = (uint)dic.Count;
        }

        ulong startTime = 0;
        ulong endTime = 0;
        if (!dic.ContainsKey(index))
        {
             startTime = GameUtils.GetUnixTime(GameUtils.GetDateTime(dic[0].Key).AddDays(1));
        }
        else
        {
            startTime = dic[index].Key;
            endTime = dic[index].Value;
        }

        // True only inside the chosen window and only while that window's bit is unset.
        if (BitValue(activity, (int)index) == 0 && now >= startTime && now <= endTime)
        {
            return true;
        }
        return isTrue;
    }
    /// <summary>
    /// 每日充值活动预处理逻辑
    /// </summary>
    /// <param name="activity">活动信息</param>
    private bool RechangePerDayFinish(ACTIVITY activity)
    {
        bool isTrue = false;

        // 下标
        uint index = 0;
        //购买小月卡
        ulong month = 0;
        //购买大月卡
        ulong bigMonth = 0;
        month = MainCtroller._instance.GetUserAttr(5020);
        bigMonth = MainCtroller._instance.GetUserAttr(5021);
        //购买大或小月卡
        if (month != 0 || bigMonth != 0)
        {
            // Index picks both the condition entry and the bit. It is 0 when both card attributes
            // are zero, and 1 when 5020 or 5021 is non-zero, in which case the condition needs at
            // least two entries.
            index = 1;
        }
        //充值金额
        ulong value = 0;
        value = MainCtroller._instance.GetUserAttr(1001);
        string[] reward = activity.condition.Split(';');
        // Attribute 1001 must reach the chosen entry's threshold. With condition 6;30 and a card
        // bought, 1001 must be at least 30.
        if (BitValue(activity, (int)index) == 0 && value >= uint.Parse(reward[index]))
        {
            return true;
        }
        return isTrue;
    }
    #endregion

    #region 相关请求
    //领取奖励
    public void QueryGetActivityAwardRequest(uint activityId, uint mainIndex, uint subIndex = 0, Action callBack = null)
    {
        CMD_GS_C_QueryGetActivityAwardReq request = new CMD_GS_C_QueryGetActivityAwardReq();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        request.u_activity_id = activityId;
        request.u_main_index = mainIndex;
        request.u_sub_index = subIndex;

        // The callback is stored only if SendPacket reports success and the callback is non-null.
        // Otherwise any earlier stored callback stays in place.
        if (Globals.Instance.CliSession.SendPacket((ushort)MainCmdID.SUB_GS_TASK_ACTIVITY, (ushort)SUB_GS_TASK_ACTIVITY.SUB_GS_C_QUERY_GET_ACTIVITY_AWARD, request))
        {
            if (callBack != null)
            {
                action = callBack;
            }
        }
    }
    void HandleQueryGetActivityAward(System.IO.MemoryStream stream)
    {
        CMD_GS_S_QueryGetActivityAwardAck ack = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryGetActivityAwardAck), stream) as CMD_GS_S_QueryGetActivityAwardAck;

        // A non-zero error code shows the matching error text as a delayed front-layer alert.
        if (ack.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(ack.u_errorcode), 1f, (int)ENUM_AlertLayer_Priority.PRIORITY_LAYER_FRONT);
        }

        // The red-dot refresh event is sent and the stored callback runs whatever the error code
        // is. The callback is then cleared.
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshActivityRedDot);

        //刷新
        if (action!= null)
        {
            action.Invoke();
        }
        action = null;
    }

    //查询排行榜
    public void QueryRankRequest(CMD_GameServer.enumRankType rankType)
    {
        CMD_GS_C_QueryRankReq request = new CMD_GS_C_QueryRankReq();

		request.type = rankType;

		if (Globals.Instance.CliSession.SendPacket((ushort)MainCmdID.SUB_GS_RANK, (ushort)SUB_GS_RANK.SUB_GS_C_RANK, request)) {
			Debug.Log("QueryRankRequest!!");
		}
    }
    void HandleQueryRank(System.IO.MemoryStream stream)
    {
        CMD_GS_S_QueryRankAck ack = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryRankAck), stream) as CMD_GS_S_QueryRankAck;
        // The decoded reply goes unchanged to listeners of EventId.QueryRank, with no error check
        // here.
        Singleton<EventManager>.Instance.DispachEvent(EventId.QueryRank, ack);
    }


    //购买成长基金
    public void BuyGrowthFundRequest(Action callback = null)
    {
        CMD_GS_C_BuyGrowFundReq request = new CMD_GS_C_BuyGrowFundReq();

        // Stored before sending, so it replaces any pending award callback even when SendPacket
        // fails.
        action = callback;

        if (Globals.Instance.CliSession.SendPacket((ushort)MainCmdID.SUB_GS_CHARGE, (ushort)SUB_GS_CHARGE.SUB_GS_C_BUY_GROW_FUND, request)) 
        {
            Debug.Log("BuyGrowthFundRequest Succeed!!");
        }
    }
    void HandleBuyGrowthFund(System.IO.MemoryStream stream)
    {
        CMD_GS_S_BuyGrowFundAck ack = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyGrowFundAck), stream) as CMD_GS_S_BuyGrowFundAck;

        // The callback runs only for a zero errcode, and this handler does not clear it.
        if (ack.errcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(ack.errcode), 1.5f, (int)ENUM_AlertLayer_Priority.PRIORITY_LAYER_FRONT);
        }
        else
        {
            if (action != null)
            {
                action.Invoke();
            }
        }
    }
    #endregion
}

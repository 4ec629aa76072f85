using System;
using System.Collections.Generic;
using System.IO;
using CMD_GameServer;
using cylemex;
using UnityEngine;

/// <summary>
/// 七日活动与节日活动管理. The condition activities (ACTIVITY.festival_type not 0: 1 a festival,
/// 2 the seven-day event) are shown by UIFestivalActivityPanel and UISevenDayActivityPanel; while
/// one of them is open this manager holds their grouping by tab type (mEverydayActivityInfoDic),
/// the festival pages that are showing, and the prefabs of their goods cells. A changed user
/// attribute (RefreshActivityItemInfo) redraws the open festival page; the red dots of the main
/// panel come from RefreshActivityRemind. It also sends the festival exchange request.
/// </summary>
public class SevenDayActivityMgr : Singleton<SevenDayActivityMgr>
{
    /// <summary>
    /// ACTIVITY.festival_type of the seven-day event's activities.
    /// </summary>
    private const uint SevenDayFestivalType = 2;

    /// <summary>
    /// Set by the open festival panel to redraw its materials red dot; it is also the callback of
    /// a materials claim (UIFestivalMaterialsItem). Null while no panel is open.
    /// </summary>
    public Action RefreshFestivalRedDot;

    //兑换/礼包格子预设 (ActivityPanel/FestivalSwopGoodsItem, ActivityPanel/FestivalSwopGroupItem)
    public GameObject mFestivalSwopGoodsItem;
    public GameObject mFestivalSwopGroupItem;

    /// <summary>
    /// Schedule rows (ACTIVITY_SET) of the activities grouped by the open panel.
    /// </summary>
    public List<ACTIVITY_SET> mAllSevenDayActivitySetList = new List<ACTIVITY_SET>();

    /// <summary>
    /// Tab type → activity id → one entry per ';' part of the activity's condition, mapping that
    /// part to the count held in the activity's attribute at that position (0 when none).
    /// </summary>
    public Dictionary<uint, Dictionary<uint, List<Dictionary<string, uint>>>> mSortConditionDic = new Dictionary<uint, Dictionary<uint, List<Dictionary<string, uint>>>>();

    /// <summary>
    /// Tab type (GameConst.EverydayActivityType for the festival pages) → ids of the activities of
    /// that tab in the open panel. The festival pages read their rows from it.
    /// </summary>
    public Dictionary<uint, List<uint>> mEverydayActivityInfoDic = new Dictionary<uint, List<uint>>();

    /// <summary>
    /// Tab type of the festival page that is showing; each festival page sets it when it opens.
    /// </summary>
    public uint mNowToday;

    /// <summary>
    /// True while the exchange page is open (FestivalSwopActivity sets and clears it).
    /// </summary>
    public bool mIsRefreshActivity;

    //当前显示的节日页面
    private FestivalMaterialsActivity mMaterialsActivity;
    private FestivalShopActivity mShopActivity;
    private FestivalSwopActivity mSwopActivity;
    //兑换页面当前选中的标签和活动
    private UIToggle mSwopToggle;
    private ACTIVITY mSwopActivityInfo;
    //上次兑换付出的物品
    private List<stItemData> mExchangeItems = new List<stItemData>();

    public SevenDayActivityMgr()
    {
        Globals.Instance.CliSession.Register((ushort)MainCmdID.SUB_GS_TASK_ACTIVITY, (ushort)SUB_GS_TASK_ACTIVITY.SUB_GS_S_EXCHANGE_ITEM, HandleExchangeItem);
    }

    /// <summary>
    /// Forgets the grouping and the pages of the panel; the panels call it when they open and when
    /// they close.
    /// </summary>
    public void ClearDic()
    {
        mAllSevenDayActivitySetList.Clear();
        mSortConditionDic.Clear();
        mEverydayActivityInfoDic.Clear();
        mNowToday = 0;
        mMaterialsActivity = null;
        mShopActivity = null;
        mSwopActivity = null;
        mSwopToggle = null;
        mSwopActivityInfo = null;
    }

    public void SetFestivalPrefabItem(GameObject goodsItem, GameObject groupItem)
    {
        mFestivalSwopGoodsItem = goodsItem;
        mFestivalSwopGroupItem = groupItem;
    }

    /// <summary>
    /// Collects the schedule rows of every activity in dic (tab type → activity ids) into
    /// mAllSevenDayActivitySetList, whose conditions and rewards the panel then reads.
    /// </summary>
    public void GetActivityReward(Dictionary<uint, List<uint>> dic)
    {
        mAllSevenDayActivitySetList.Clear();
        foreach (var item in dic)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                ACTIVITY_SET set = Singleton<ExcelReadManager>.Instance.GetActivitySetById(item.Value[i]);
                if (set != null && !mAllSevenDayActivitySetList.Contains(set))
                {
                    mAllSevenDayActivitySetList.Add(set);
                }
            }
        }
    }

    #region 节日页面
    public void GetFestivalMaterialsActivity(FestivalMaterialsActivity activity)
    {
        mMaterialsActivity = activity;
    }

    public void GetFestivalShopActivity(FestivalShopActivity activity)
    {
        mShopActivity = activity;
    }

    /// <summary>
    /// The exchange page shows one activity at a time, the one of the tab that is on.
    /// </summary>
    public void GetFestivalSwopActivity(FestivalSwopActivity activity, UIToggle toggle, ACTIVITY info)
    {
        mSwopActivity = activity;
        mSwopToggle = toggle;
        mSwopActivityInfo = info;
    }

    /// <summary>
    /// Called by MainCtroller for every user attribute that arrives, the login's bulk load
    /// included. Nothing is read while no panel has grouped its activities. An attribute keyed by
    /// a grouped activity id (claimed bits, bought or exchanged counts) or a festival counter
    /// redraws the festival page that is showing, keeping its scroll position, and the materials
    /// red dot. value is the attribute cut to 32 bits, so the stored attribute is read instead.
    /// </summary>
    public void RefreshActivityItemInfo(uint key, uint value)
    {
        if (mEverydayActivityInfoDic.Count == 0)
        {
            return;
        }

        bool isActivityKey = false;
        foreach (var item in mEverydayActivityInfoDic)
        {
            if (item.Value.Contains(key))
            {
                isActivityKey = true;
                RefreshSortCondition(item.Key, key);
            }
        }
        bool isCounterKey = Enum.IsDefined(typeof(GameCmd.enumUserAttribute), (int)key);
        if (!isActivityKey && !isCounterKey)
        {
            return;
        }

        switch (mNowToday)
        {
            case (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity:
                // A row turns claimable with its counter and done with its claimed bit.
                if (mMaterialsActivity != null)
                {
                    mMaterialsActivity.CreateItem(false);
                }
                break;
            case (uint)GameConst.EverydayActivityType.FestivalShopActivity:
                if (isActivityKey && mShopActivity != null)
                {
                    mShopActivity.CreateItem(false);
                }
                break;
            case (uint)GameConst.EverydayActivityType.FestivalSwopActivity:
                if (isActivityKey && mIsRefreshActivity && mSwopActivity != null && mSwopToggle != null
                    && mSwopActivityInfo != null && mSwopActivityInfo.id == key)
                {
                    mSwopActivity.CreateItem(mSwopToggle, mSwopActivityInfo, false);
                }
                break;
        }

        if (RefreshFestivalRedDot != null)
        {
            RefreshFestivalRedDot();
        }
    }

    /// <summary>
    /// Rebuilds the condition entries of one grouped activity from its attribute, as the panel
    /// built them.
    /// </summary>
    private void RefreshSortCondition(uint tabType, uint activityId)
    {
        Dictionary<uint, List<Dictionary<string, uint>>> conditionDic;
        if (!mSortConditionDic.TryGetValue(tabType, out conditionDic) || !conditionDic.ContainsKey(activityId))
        {
            return;
        }
        ACTIVITY info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(activityId);
        if (info == null)
        {
            return;
        }
        Dictionary<uint, uint> counts = GameUtils.GetValueDicFormUlong(MainCtroller._instance.GetUserAttr((int)activityId));
        string[] split = info.condition.Split(';');
        List<Dictionary<string, uint>> list = new List<Dictionary<string, uint>>();
        for (uint num = 0; num < split.Length; num++)
        {
            Dictionary<string, uint> value = new Dictionary<string, uint>();
            value.Add(split[num], counts.ContainsKey(num) ? counts[num] : 0);
            list.Add(value);
        }
        conditionDic[activityId] = list;
    }

    /// <summary>
    /// Reward cells of one row: reward holds reward ids separated by '|'.
    /// </summary>
    public void CreateRewardItem(GameObject parent, string reward, float scale, bool isShowTip)
    {
        GameUtils.CreatReward(parent, reward.Split('|'), isShowTip, scale);
    }
    #endregion

    #region 红点
    /// <summary>
    /// Festival: a running festival materials activity has a row to claim. SevenDay: a running
    /// activity of the seven-day event has a reward to claim (ActivityManager.IsShowRedDot, or the
    /// materials rule for a materials tab).
    /// </summary>
    public bool RefreshActivityRemind(ActivityType type)
    {
        List<ACTIVITY_SET> sets = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        for (int i = 0; i < sets.Count; i++)
        {
            if (!IsRunning(sets[i]))
            {
                continue;
            }
            ACTIVITY info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(sets[i].activity_id);
            if (info == null)
            {
                continue;
            }
            bool isMaterials = info.tab_type == (uint)GameConst.EverydayActivityType.FestivalMaterialsActivity;
            switch (type)
            {
                case ActivityType.Festival:
                    if (info.festival_type != 0 && info.festival_type != SevenDayFestivalType
                        && isMaterials && MaterialsFinish(info))
                    {
                        return true;
                    }
                    break;
                case ActivityType.SevenDay:
                    if (info.festival_type == SevenDayFestivalType &&
                        (isMaterials ? MaterialsFinish(info) : Singleton<ActivityManager>.Instance.IsShowRedDot(info.id)))
                    {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Whether the seven-day event is running: one of its activities is inside its dates.
    /// </summary>
    public bool RefreshSevenDayBtnState()
    {
        List<ACTIVITY_SET> sets = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        for (int i = 0; i < sets.Count; i++)
        {
            ACTIVITY info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(sets[i].activity_id);
            if (info != null && info.festival_type == SevenDayFestivalType && IsRunning(sets[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Between date1 and date2 in server time; a cached per-user expiry replaces date2.
    /// </summary>
    private bool IsRunning(ACTIVITY_SET set)
    {
        DateTime start = DateTime.Parse(set.date1);
        DateTime end = DateTime.Parse(set.date2);
        DateTime expiration = ActivityCache.GetExpirationDate(Globals.Instance.CliSession.userid, set.activity_id);
        if (expiration != DateTime.MinValue)
        {
            end = expiration;
        }
        DateTime now = GameUtils.GetServerTime();
        return (now - start).TotalSeconds >= 0 && (end - now).TotalSeconds >= 0;
    }

    /// <summary>
    /// A materials row can be claimed when its bit in the activity's attribute is clear and the
    /// festival counter is above the row's target, as FestivalMaterialsActivity shows it.
    /// </summary>
    private bool MaterialsFinish(ACTIVITY info)
    {
        string[] conditions = info.condition.Split(';');
        ulong ownValue = MainCtroller._instance.GetUserAttr(GetCounterAttribute(info.condition_type));
        ulong claimed = MainCtroller._instance.GetUserAttr((int)info.id);
        for (int i = 0; i < conditions.Length; i++)
        {
            if (GameUtils.GetPositionNValue(claimed, i) == 0 && ownValue > uint.Parse(conditions[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The user attribute that counts a festival material (condition_type); 0 when unknown.
    /// </summary>
    private int GetCounterAttribute(uint type)
    {
        switch (type)
        {
            case (uint)GameConst.HolidayActLogType.eHLA_ZhengBaDan:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_53;
            case (uint)GameConst.HolidayActLogType.eHLA_OrangeEgg:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_13;
            case (uint)GameConst.HolidayActLogType.eHLA_Firecracker:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_14;
            case (uint)GameConst.HolidayActLogType.eHLA_Eggs:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_15;
            case (uint)GameConst.HolidayActLogType.eHLA_Lantern:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_18;
            case (uint)GameConst.HolidayActLogType.eHLA_YuanXiao:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_19;
            case (uint)GameConst.HolidayActLogType.eHLA_ChouQian:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_12;
            case (uint)GameConst.HolidayActLogType.eHLA_CelebrationCoins:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_16;
            case (uint)GameConst.HolidayActLogType.eHLA_OldPhoto:
                return (int)GameCmd.enumUserAttribute.ATTRIBUTE_70;
        }
        return 0;
    }
    #endregion

    #region 兑换请求
    /// <summary>
    /// 节日兑换: exchanges count times entry index of the activity's condition, paying with the
    /// bag stacks in items.
    /// </summary>
    public void QueryExchangeItemRequest(uint activityId, uint index, List<stItemData> items, uint count)
    {
        CMD_GS_C_ExchangeItemReq request = new CMD_GS_C_ExchangeItemReq();
        request.u_userid = Globals.Instance.CliSession.userid;
        request.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        request.activity_id = activityId;
        request.u_index = index;
        request.o_item_data.AddRange(items);
        request.u_count = count;
        mExchangeItems = new List<stItemData>(items);

        Globals.Instance.CliSession.SendPacket((ushort)MainCmdID.SUB_GS_TASK_ACTIVITY, (ushort)SUB_GS_TASK_ACTIVITY.SUB_GS_C_EXCHANGE_ITEM, request);
    }

    /// <summary>
    /// An error is shown; on success the stacks paid leave the bag and the exchange rows count
    /// the bag again (the exchanged counts arrive as an attribute change).
    /// </summary>
    void HandleExchangeItem(MemoryStream stream)
    {
        CMD_GS_S_ExchangeItemAck ack = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ExchangeItemAck), stream) as CMD_GS_S_ExchangeItemAck;
        if (ack.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(ack.u_errorcode), 1f, (int)ENUM_AlertLayer_Priority.PRIORITY_LAYER_FRONT);
            return;
        }
        MainCtroller._instance.ExpendItemFromUidAndCount(mExchangeItems.ConvertAll(x => x.item_uid), mExchangeItems.ConvertAll(x => x.item_count));
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshFestivalActivity);
    }
    #endregion
}

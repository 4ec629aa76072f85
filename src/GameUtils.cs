using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using cylemex;

/// <summary>
/// The game's shared helpers: looking up children of a view, button looks, server time, bit-packed
/// user attributes, function unlocks, reward and star widgets, and the sprite names of qualities,
/// careers and races.
/// </summary>
public static class GameUtils
{
    #region 查找子物体

    private static Transform FindDeepTransform(Transform parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform result = FindDeepTransform(child, name);
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// Depth-first search of every descendant (active or not) for the first one with the given
    /// name; the object itself is not checked. Null when there is none.
    /// </summary>
    public static Transform FindDeepChild(this GameObject parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        return FindDeepTransform(parent.transform, name);
    }

    /// <summary>
    /// The T component of the first descendant with the given name that has one, in the same
    /// depth-first order. With logMissing set, a miss is written to the log.
    /// </summary>
    public static T FindDeepChild<T>(this GameObject parent, string name, bool logMissing = false)
    {
        T result = FindDeepComponent<T>(parent != null ? parent.transform : null, name);
        if (IsNull(result) && logMissing)
        {
            Debug.LogWarning(string.Format("FindDeepChild: no {0} named \"{1}\" under {2}", typeof(T).Name, name, parent != null ? parent.name : "null"));
        }
        return result;
    }

    private static T FindDeepComponent<T>(Transform parent, string name)
    {
        if (parent == null)
        {
            return default(T);
        }
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                T component = child.GetComponent<T>();
                if (!IsNull(component))
                {
                    return component;
                }
            }
            T result = FindDeepComponent<T>(child, name);
            if (!IsNull(result))
            {
                return result;
            }
        }
        return default(T);
    }

    /// <summary>
    /// Null test that also treats a destroyed engine object as null.
    /// </summary>
    private static bool IsNull(object obj)
    {
        UnityEngine.Object unityObject = obj as UnityEngine.Object;
        if (unityObject is object)
        {
            return unityObject == null;
        }
        return obj == null;
    }

    /// <summary>
    /// Shows the first object and hides every other one of the group.
    /// </summary>
    public static void SetGameObjectActive(GameObject show, params GameObject[] group)
    {
        if (group == null)
        {
            return;
        }
        for (int i = 0; i < group.Length; i++)
        {
            if (group[i] != null)
            {
                group[i].SetActive(group[i] == show);
            }
        }
    }

    /// <summary>
    /// Lifts a view's panels to the given sorting order: the view's own panel (or its first one)
    /// gets sortOrder and each other panel keeps its distance above it.
    /// </summary>
    public static void ResetPanelSortOrder(GameObject go, int sortOrder)
    {
        if (go == null)
        {
            return;
        }
        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        if (panels == null || panels.Length == 0)
        {
            return;
        }
        UIPanel root = go.GetComponent<UIPanel>();
        if (root == null)
        {
            root = panels[0];
        }
        int offset = sortOrder - root.sortingOrder;
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].sortingOrder += offset;
        }
    }

    #endregion

    #region 按钮

    /// <summary>
    /// Gives a button its look and its one click handler: its sprite (or its tween target's)
    /// becomes spriteName, the old click handlers are dropped and callback, if any, is the new
    /// one. A greyed button is shown by passing its grey sprite and no callback.
    /// </summary>
    public static void HighLightShow(GameObject go, string spriteName, EventDelegate.Callback callback = null)
    {
        SetButtonLook(go, spriteName, callback != null ? new EventDelegate(callback) : null);
    }

    /// <summary>
    /// As above with an EventDelegate; isShow also sets whether the button is shown.
    /// </summary>
    public static void HighLightShow(GameObject go, bool isShow, string spriteName, EventDelegate eventDelegate = null)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(isShow);
        SetButtonLook(go, spriteName, eventDelegate);
    }

    private static void SetButtonLook(GameObject go, string spriteName, EventDelegate eventDelegate)
    {
        if (go == null)
        {
            return;
        }
        UIButton button = go.GetComponent<UIButton>();
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite == null && button != null && button.tweenTarget != null)
        {
            sprite = button.tweenTarget.GetComponent<UISprite>();
        }
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
        if (button != null)
        {
            button.onClick.Clear();
            if (eventDelegate != null)
            {
                EventDelegate.Add(button.onClick, eventDelegate);
            }
        }
    }

    /// <summary>
    /// A claim/buy button with its text: enabled it is the bright "Common1_2" button calling
    /// callback, disabled the grey "Common1_6" one with no handler.
    /// </summary>
    public static void SomeBtnState(GameObject btn, bool enable, string text, EventDelegate.Callback callback)
    {
        if (btn == null)
        {
            return;
        }
        UILabel label = btn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
        if (enable)
        {
            HighLightShow(btn, "Common1_2", callback);
        }
        else
        {
            HighLightShow(btn, "Common1_6");
        }
    }

    #endregion

    #region 时间

    /// <summary>
    /// Server time in Unix seconds: the stamp LocalPlayer took at logon plus the real time passed
    /// since. Before logon the local clock stands in.
    /// </summary>
    public static ulong GetNowServerTime()
    {
        if (LocalPlayer.mInstance == null || LocalPlayer.mInstance.ServerTimeStamp == 0)
        {
            return (ulong)GetCurrentTimeUnix();
        }
        return (ulong)(uint)LocalPlayer.mInstance.GetTimeStamp();
    }

    /// <summary>
    /// Server time as a local DateTime.
    /// </summary>
    public static DateTime GetServerTime()
    {
        return GetDateTime(GetNowServerTime());
    }

    /// <summary>
    /// Unix seconds to local DateTime.
    /// </summary>
    public static DateTime GetDateTime(ulong unixTime)
    {
        return DateTimeOffset.FromUnixTimeSeconds((long)unixTime).LocalDateTime;
    }

    /// <summary>
    /// A DateTime (local unless marked UTC) to Unix seconds; times before 1970 give 0.
    /// </summary>
    public static ulong GetUnixTime(DateTime time)
    {
        long seconds = new DateTimeOffset(time).ToUnixTimeSeconds();
        return seconds > 0 ? (ulong)seconds : 0;
    }

    /// <summary>
    /// The local clock in Unix seconds.
    /// </summary>
    public static long GetCurrentTimeUnix()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// True when the Unix time falls on today's date.
    /// </summary>
    public static bool TimeIsToday(ulong unixTime)
    {
        return GetDateTime(unixTime).Date == DateTime.Now.Date;
    }

    /// <summary>
    /// Seconds as "HH:mm:ss", hours not wrapped at a day: 3725 gives "01:02:05".
    /// </summary>
    public static string FormatTime(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    /// <summary>
    /// Seconds as "HH:mm": 3725 gives "01:02".
    /// </summary>
    public static string HoursMinuteTime(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}", seconds / 3600, seconds % 3600 / 60);
    }

    /// <summary>
    /// Seconds (fractions dropped) as "HH:mm:ss".
    /// </summary>
    public static string SecondToHour(double seconds)
    {
        return FormatTime(seconds > 0 ? (long)seconds : 0);
    }

    /// <summary>
    /// Weekday of a Unix time as the tables write it: "1" Monday to "7" Sunday.
    /// </summary>
    public static string ServerWeekDayTimeFormat(long unixTime)
    {
        DayOfWeek day = GetDateTime(unixTime > 0 ? (ulong)unixTime : 0).DayOfWeek;
        return day == DayOfWeek.Sunday ? "7" : ((int)day).ToString();
    }

    /// <summary>
    /// Time left until the next automatic refresh, at midnight server time, as "HH:mm:ss".
    /// </summary>
    public static string AutoRefreshTime()
    {
        DateTime now = GetServerTime();
        TimeSpan left = now.Date.AddDays(1) - now;
        return FormatTime((long)left.TotalSeconds);
    }

    #endregion

    #region 数据

    /// <summary>
    /// Appends every element of listA to listB.
    /// </summary>
    public static void ListAToListB<T>(List<T> listA, List<T> listB)
    {
        if (listA == null || listB == null)
        {
            return;
        }
        listB.AddRange(listA);
    }

    /// <summary>
    /// Reads one protobuf-net message from a reply stream.
    /// </summary>
    public static T SerializerResult<T>(MemoryStream stream)
    {
        return ProtoBuf.Serializer.Deserialize<T>(stream);
    }

    /// <summary>
    /// Text of the client string table; args fill its placeholders.
    /// </summary>
    public static string GetString(string key, params object[] args)
    {
        return StringManager.Instance.GetString(key, args);
    }

    /// <summary>
    /// Bit n (0 the lowest) of a packed user attribute: 1 set, 0 clear.
    /// </summary>
    public static int GetPositionNValue(ulong value, int n)
    {
        if (n < 0 || n > 63)
        {
            return 0;
        }
        return (int)((value >> n) & 1UL);
    }

    /// <summary>
    /// Counts packed into a user attribute: one byte per slot, slot 0 the lowest byte, so eight
    /// slots of 0 to 255. This is the count of the given slot.
    /// </summary>
    public static int GetActivityBuyCount(ulong value, int index)
    {
        if (index < 0 || index > 7)
        {
            return 0;
        }
        return (int)((value >> (index * 8)) & 0xFFUL);
    }

    /// <summary>
    /// All slots of a packed attribute (one byte per slot, as GetActivityBuyCount reads them) that
    /// hold a count, by slot index.
    /// </summary>
    public static Dictionary<uint, uint> GetValueDicFormUlong(ulong value)
    {
        Dictionary<uint, uint> dic = new Dictionary<uint, uint>();
        for (int i = 0; i < 8; i++)
        {
            uint count = (uint)GetActivityBuyCount(value, i);
            if (count > 0)
            {
                dic.Add((uint)i, count);
            }
        }
        return dic;
    }

    /// <summary>
    /// Gold to pay for a cost given in the tables. No discount rule exists among the tables and
    /// messages the game has, so the price is the table gold.
    /// </summary>
    public static uint GetDiscountGold(uint gold)
    {
        return gold;
    }

    /// <summary>
    /// Gold shown for a guild building investment; like GetDiscountGold no discount rule exists,
    /// so it is the table amount.
    /// </summary>
    public static uint GetGuildUpDicountGold(uint gold)
    {
        return gold;
    }

    /// <summary>
    /// A seed that differs between calls made in the same instant.
    /// </summary>
    public static int GetRandomSeed()
    {
        byte[] bytes = new byte[4];
        RandomNumberGenerator.Fill(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// Draws count different entries, each with a chance in proportion to its Weight (all even when
    /// every weight is 0). Asking for more than the list holds gives the whole list in drawn order.
    /// </summary>
    public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
    {
        List<T> result = new List<T>();
        if (list == null || count <= 0)
        {
            return result;
        }
        List<T> pool = new List<T>(list);
        System.Random random = new System.Random(GetRandomSeed());
        while (result.Count < count && pool.Count > 0)
        {
            int total = 0;
            for (int i = 0; i < pool.Count; i++)
            {
                total += Math.Max(pool[i].Weight, 0);
            }
            int index = 0;
            if (total <= 0)
            {
                index = random.Next(pool.Count);
            }
            else
            {
                int roll = random.Next(total);
                for (index = 0; index < pool.Count - 1; index++)
                {
                    roll -= Math.Max(pool[index].Weight, 0);
                    if (roll < 0)
                    {
                        break;
                    }
                }
            }
            result.Add(pool[index]);
            pool.RemoveAt(index);
        }
        return result;
    }

    #endregion

    #region 功能开放

    /// <summary>
    /// Player level a function opens at: the client string table's "FunctionOpenLevel_n" (n the
    /// FunctionType value), read as a number like "UserLevelMax". A function without a level there
    /// is open from the start.
    /// </summary>
    private static uint GetFunctionOpenLevel(FunctionType type)
    {
        uint level;
        if (uint.TryParse(StringManager.Instance.GetString("FunctionOpenLevel_" + (int)type), out level))
        {
            return level;
        }
        return 0;
    }

    /// <summary>
    /// True when the player's level has reached the function's open level. Otherwise, with
    /// showAlert, the "FunctionNotOpen" text ({0} the level, {1} the function's name) is shown.
    /// </summary>
    public static bool IsOpenFunction(FunctionType type, bool showAlert)
    {
        uint openLevel = GetFunctionOpenLevel(type);
        uint playerLevel = 0;
        if (MainCtroller._instance != null && MainCtroller._instance.m_UserInfo != null)
        {
            playerLevel = MainCtroller._instance.m_UserInfo.u_level;
        }
        if (playerLevel >= openLevel)
        {
            return true;
        }
        if (showAlert)
        {
            string name = StringManager.Instance.GetStringFormat("FunctionOpen_", (int)type);
            AlertManager.Instance.DelayAlert(GetString("FunctionNotOpen", openLevel, name), 1.5f);
        }
        return false;
    }

    /// <summary>
    /// The functions whose open level lies above oldLevel and at most newLevel, in FunctionType
    /// order.
    /// </summary>
    public static List<FunctionType> GetOpenFunction(uint oldLevel, uint newLevel)
    {
        List<FunctionType> functions = new List<FunctionType>();
        foreach (FunctionType type in Enum.GetValues(typeof(FunctionType)))
        {
            uint openLevel = GetFunctionOpenLevel(type);
            if (openLevel > oldLevel && openLevel <= newLevel && !functions.Contains(type))
            {
                functions.Add(type);
            }
        }
        return functions;
    }

    #endregion

    #region 奖励与星级

    /// <summary>
    /// One CommonRewardItem per entry of each REWARD row under parent: type 1 gives its items
    /// (item ids and counts, ';'-separated), the currency types give a MoneyReward of reward_num.
    /// Entries that are empty, not a number or not in the table are skipped.
    /// </summary>
    public static List<CommonRewardItem> CreatReward(GameObject parent, string[] rewardIds, bool isShowTip = true, float scale = 1f)
    {
        List<CommonRewardItem> items = new List<CommonRewardItem>();
        if (rewardIds == null)
        {
            return items;
        }
        for (int i = 0; i < rewardIds.Length; i++)
        {
            uint rewardId;
            if (string.IsNullOrEmpty(rewardIds[i]) || !uint.TryParse(rewardIds[i].Trim(), out rewardId) || rewardId == 0)
            {
                continue;
            }
            items.AddRange(CreatReward(parent, rewardId, scale, isShowTip));
        }
        return items;
    }

    public static List<CommonRewardItem> CreatReward(GameObject parent, uint rewardId, float scale = 1f, bool isShowTip = true)
    {
        List<CommonRewardItem> items = new List<CommonRewardItem>();
        REWARD reward = ExcelReadManager.Instance.GetRewardByID(rewardId);
        if (reward == null)
        {
            return items;
        }
        if (reward.type == 1)
        {
            string[] itemIds = (reward.item ?? string.Empty).Split(';');
            string[] counts = (reward.reward_num ?? string.Empty).Split(';');
            for (int i = 0; i < itemIds.Length; i++)
            {
                uint itemId;
                if (!uint.TryParse(itemIds[i].Trim(), out itemId) || itemId == 0)
                {
                    continue;
                }
                uint count = ParseUInt(counts.Length == itemIds.Length ? counts[i] : counts[0]);
                CommonRewardItem item = CommonRewardItem.Create(parent, Vector3.zero, scale, isShowTip);
                item.Refresh(new ItemAward(itemId, count));
                items.Add(item);
            }
        }
        else
        {
            int moneyType = RewardMoneyType(reward.type);
            if (moneyType < 0)
            {
                Debug.LogWarning("CreatReward: reward " + rewardId + " has type " + reward.type + ", which shows no item");
                return items;
            }
            CommonRewardItem item = CommonRewardItem.Create(parent, Vector3.zero, scale, isShowTip);
            item.Refresh(new MoneyReward((uint)moneyType, ParseUInt(reward.reward_num)));
            items.Add(item);
        }
        return items;
    }

    /// <summary>
    /// REWARD.type to the currency kind of MoneyReward (0 gold, 1 diamond, 2 exp, 3 rune chip,
    /// 4 equip coin, 5 honor, 7 doll coin), as the reward rows and UIRogueLikeRewardItem map them;
    /// -1 for a type that is no currency.
    /// </summary>
    private static int RewardMoneyType(int type)
    {
        switch (type)
        {
            case 2:
                return 0;
            case 3:
                return 1;
            case 4:
            case 6:
                return 2;
            case 7:
                return 3;
            case 8:
                return 4;
            case 9:
                return 5;
            case 13:
                return 7;
        }
        return -1;
    }

    private static uint ParseUInt(string text)
    {
        uint value;
        if (text != null && uint.TryParse(text.Split(';')[0].Trim(), out value))
        {
            return value;
        }
        return 0;
    }

    /// <summary>
    /// Adds count stars (the star prefab, "Prefabs/StarItem" when none is given) under parent at
    /// the given scale, after any stars already there; depth is added to each star widget's depth.
    /// The parent's grid or table lays them out on its next update.
    /// </summary>
    public static void CreateStarItem(int count, GameObject prefab, GameObject parent, float scale = 1f, int depth = 0)
    {
        if (parent == null)
        {
            return;
        }
        if (prefab == null)
        {
            prefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
        }
        for (int i = 0; i < count; i++)
        {
            GameObject star = NGUITools.AddChild(parent, prefab);
            star.transform.localScale = new Vector3(scale, scale, 1f);
            if (depth != 0)
            {
                UIWidget widget = star.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.depth += depth;
                }
            }
        }
        UIGrid grid = parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
        UITable table = parent.GetComponent<UITable>();
        if (table != null)
        {
            table.repositionNow = true;
        }
    }

    public static void CreateStarItem(uint count, GameObject prefab, GameObject parent, float scale = 1f, int depth = 0)
    {
        CreateStarItem((int)count, prefab, parent, scale, depth);
    }

    #endregion

    #region 图集名字
    // No art ships, so these names follow one plain scheme: a prefix naming the family and the
    // number it is picked by ("HeroOrder_3"). Where a family has a grey form (an unselected tab,
    // an empty slot) the grey one ends in "_1", as "Left"/"Left_1" do in the game's own code.

    /// <summary>Frame of a hero card by quality (order).</summary>
    public static string HeroOrderSpriteName(uint order)
    {
        return "HeroOrder_" + order;
    }

    /// <summary>Background of a hero card by quality.</summary>
    public static string HeroBgSpriteName(uint order)
    {
        return "HeroBg_" + order;
    }

    /// <summary>Career (profession) icon.</summary>
    public static string HeroCareerSpriteName(uint career)
    {
        return "HeroCareer_" + career;
    }

    /// <summary>Backing of the career icon by hero quality.</summary>
    public static string HeroCareerOrderSpriteName(uint order)
    {
        return "HeroCareerOrder_" + order;
    }

    /// <summary>Quality tab of the hero bag; selected is the bright form.</summary>
    public static string SelectHeroOrderSpriteName(uint order, bool selected)
    {
        return "SelectOrder_" + order + (selected ? string.Empty : "_1");
    }

    /// <summary>Career tab or icon; selected is the bright form.</summary>
    public static string SelectHeroCareerSpriteName(uint career, bool selected)
    {
        return "SelectCareer_" + career + (selected ? string.Empty : "_1");
    }

    /// <summary>Race tab or icon; selected is the bright form.</summary>
    public static string SelectHeroRaceSpriteName(uint race, bool selected)
    {
        return "SelectRace_" + race + (selected ? string.Empty : "_1");
    }

    /// <summary>The plus of an equipment slot: bright when a wearable item is in the bag.</summary>
    public static string HeroEquipPlusSpriteName(bool haveEquip)
    {
        return haveEquip ? "EquipPlus" : "EquipPlus_1";
    }

    /// <summary>Frame of an item by quality.</summary>
    public static string ItemOrderSpriteName(uint order)
    {
        return "ItemOrder_" + order;
    }

    /// <summary>Background of an item by quality.</summary>
    public static string ItemBgSpriteName(uint order)
    {
        return "ItemBg_" + order;
    }

    /// <summary>Frame of a rune by quality.</summary>
    public static string RuneOrderSpriteName(uint order)
    {
        return "RuneOrder_" + order;
    }

    /// <summary>
    /// Frame of an item by its id: runes (bag type 4) take the rune frame, other items the item
    /// frame; an unknown id gives an empty name.
    /// </summary>
    public static string QualitySpriteNameById(uint itemId)
    {
        GOODSITEM_INFO info = ExcelReadManager.Instance.GetItemInfoByID(itemId);
        if (info == null)
        {
            return string.Empty;
        }
        if (info.bag_type == 4)
        {
            return RuneOrderSpriteName(info.order);
        }
        return ItemOrderSpriteName(info.order);
    }

    /// <summary>
    /// Icon of a currency by shop price type (1 gold, 2 diamond, 3 honor, 4 rune chip, 5 equip
    /// coin, 6 guild coin, 7 hero coin).
    /// </summary>
    public static string MoneyIconSpriteName(uint priceType)
    {
        switch (priceType)
        {
            case 1:
                return "Money_Gold";
            case 2:
                return "Money_Diamond";
            case 3:
                return "Money_Honor";
            case 4:
                return "Money_RuneChip";
            case 5:
                return "Money_EquipCoin";
            case 6:
                return "Money_GuildCoin";
            case 7:
                return "Money_HeroCoin";
        }
        return "Money_" + priceType;
    }

    /// <summary>
    /// Icon of a currency by MoneyReward kind (0 gold, 1 diamond, 2 exp, 3 rune chip, 4 equip coin,
    /// 5 honor, 6 stamina, 7 doll coin, 9 guild coin); the same icons as MoneyIconSpriteName.
    /// </summary>
    public static string GetRewardMoneyIcon(uint moneyType)
    {
        switch (moneyType)
        {
            case 0:
                return "Money_Gold";
            case 1:
                return "Money_Diamond";
            case 2:
                return "Money_Exp";
            case 3:
                return "Money_RuneChip";
            case 4:
                return "Money_EquipCoin";
            case 5:
                return "Money_Honor";
            case 6:
                return "Money_Physics";
            case 7:
                return "Money_DollCoin";
            case 9:
                return "Money_GuildCoin";
        }
        return "Money_Kind" + moneyType;
    }

    /// <summary>Tag of a chat message by EChatType value.</summary>
    public static string GetChatTypeSpriteName(uint chatType)
    {
        return "ChatType_" + chatType;
    }

    /// <summary>Icon of a newly opened function (FunctionType value).</summary>
    public static string BuildOpenSprite(int functionType)
    {
        return "BuildOpen_" + functionType;
    }

    #endregion

    #region 品质颜色

    /// <summary>
    /// Colour of a quality: 1 white, 2 green, 3 blue, 4 purple, 5 orange, 6 red; others white.
    /// </summary>
    private static Color QualityColor(uint order)
    {
        switch (order)
        {
            case 2:
                return new Color(0.2f, 0.85f, 0.2f);
            case 3:
                return new Color(0.2f, 0.6f, 1f);
            case 4:
                return new Color(0.75f, 0.3f, 1f);
            case 5:
                return new Color(1f, 0.6f, 0.1f);
            case 6:
                return new Color(1f, 0.2f, 0.2f);
        }
        return Color.white;
    }

    /// <summary>Name colour of a hero by quality.</summary>
    public static Color HeroOrderColor(uint order)
    {
        return QualityColor(order);
    }

    /// <summary>Name colour of an item by quality.</summary>
    public static Color ItemQualityColor(uint order)
    {
        return QualityColor(order);
    }

    #endregion
}

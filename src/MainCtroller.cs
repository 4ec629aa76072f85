/*
 * Holds the client-side player state in a Unity scene: bag items, map and chapter progress, hero
 * records, user attributes, timed shop goods, team lineups and chat history. It exposes lookup,
 * upsert and removal methods over that state. Awake publishes the component through the static
 * _instance, creates the feature managers and registers eight server-response handlers with the
 * session. RequestData arms a counter at 8, and each of those handlers lowers it on a successful
 * response (the bag handler only on its final chunk); the UI switches to the main panel only when
 * the counter is exactly 0. Several getters return the live collections, so callers that change
 * them change the shared state, while the filtered getters build a new list on every call.
 */
using System.Security.Cryptography;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using cylemex;
using PublicMessage;
using CMD_GameServer;

public class MainCtroller : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it holds whichever instance ran Awake last and is null before any has.
	/// </summary>
	public static MainCtroller _instance;
    public BagManager bagManager;
    public UserManager userManager;
    public EquipManager equipManager;
    public MapManager mapManager;
    public KursaalManager kursaalManager;
    public TimeManager TimeMgr;
    public HeroBagManager heroBagManager;
    public DispatchManager disPatchMgr;
    public HeroFetterManager heroFetterManager;
    public UIRuneManager runeManager;
    public GoodsCompoundManager compoundManager;
    public NTFManager ntfManager;
    public ShopManager shopManager;
    public RMBShopManager rmbShopManager;
    public ChatManager chatManager;
    public GuildManager guildManager;
    public FriendManager friendManager;

    //记录留出时间长度
    public ulong m_ExtraHookTime;
    //记录留出时间挂机次数
    public uint u_ExtraHookAwardCount;
    //精英挂机时间
    public ulong m_TreasureHookTime;    
    public bool isHeroBag = false;

    //获取客户端时间与服务器时间的时间差
    public long m_TimeOffset { get; set; }

    private List<PublicMessage.msgBaseHeroInfo> allHeroBaseInfoList = new List<PublicMessage.msgBaseHeroInfo>();             //从数据表中读取出的所有英雄基本信息
    private Dictionary<ulong, PublicMessage.msgHeroInfo> allHeroInfoDic = new Dictionary<ulong, PublicMessage.msgHeroInfo>();                                //从服务器中读到的所有英雄属性信息
    private List<PublicMessage.msgHeroInfo> aTypeHeroInfoList = new List<PublicMessage.msgHeroInfo>();            //所有英雄血脉排列

    //背包列表
    private List<PublicMessage.msgItemInfo> bAllGoodsList = new List<PublicMessage.msgItemInfo>();
    /// <summary>
    /// Stays null until the first AddUserAttr call creates it, so readers must allow for null.
    /// </summary>
    public Dictionary<int, msgUserAttr> userAttrDic { get; private set; }
    public List<msgDispatchTaskInfo> dispatchTaskList = new List<msgDispatchTaskInfo>();
    public List<msgTimeShopGoods> timeShopGoodsList = new List<msgTimeShopGoods>();

    private List<CMD_GameServer.msgUserMapInfo> m_UserMapInfoList = new List<CMD_GameServer.msgUserMapInfo>();       //玩家所有关卡
    private List<CMD_GameServer.msgUserChapterInfo> m_UserChapterInfo = new List<CMD_GameServer.msgUserChapterInfo>();   //玩家所有章节
    private Dictionary<string, List<CMD_GS_S_ChatAck>> chatMessageDic = new Dictionary<string, List<CMD_GS_S_ChatAck>>();   //玩家聊天记录

    /// <summary>
    /// Filled from the server lineup in HandleQueryBattleArrayResult; it keeps only unique ids that
    /// were present in allHeroInfoDic when the reply arrived.
    /// </summary>
    public List<ulong> GuaJiTeam = new List<ulong>();           //挂机小队
    public List<ulong> CombatTeam = new List<ulong>();          //战斗队伍
    /// <summary>
    /// Rebuilt by both HandleQueryBattleArrayResult and SetPVPDefCombatList, and read by IsInTeam.
    /// </summary>
    public List<ulong> PVPDefTeam = new List<ulong>();
    //挂机队伍前置关卡信息
    public cylemex.MAP_INFO m_CurrentHookLevel = new cylemex.MAP_INFO();
    //挑战队伍前置关卡信息
    public cylemex.MAP_INFO m_ChallengeLevel = new cylemex.MAP_INFO();


    /// <summary>
    /// Its u_level is the upper bound for the level walk in GetHeroMaxExp.
    /// </summary>
    public PublicMessage.msgUserInfo  m_UserInfo = new PublicMessage.msgUserInfo();

    /// <summary>
    /// The handlers are registered here and not in Start, so replies that arrive after the scene
    /// loads already find them, and RequestData can rely on them being in place.
    /// </summary>
    void Awake()
    {
        _instance = this;
        userManager = new UserManager();
        bagManager = new BagManager();
        equipManager = new EquipManager();
        mapManager = new MapManager();
        heroBagManager = new HeroBagManager();
        disPatchMgr = new DispatchManager();
        kursaalManager = new KursaalManager();
        // TimeManager is attached as a component on this GameObject rather than constructed, so
        // Unity drives its lifecycle.
        TimeMgr = gameObject.AddComponent<TimeManager>();
        heroFetterManager = new HeroFetterManager();
        runeManager = new UIRuneManager();
        compoundManager = new GoodsCompoundManager();
        ntfManager = new NTFManager();
        shopManager = new ShopManager();
        rmbShopManager = new RMBShopManager();
        chatManager = new ChatManager();
        guildManager = new GuildManager();
        friendManager = new FriendManager();
        // Each Register call binds a (main command, sub command) byte pair to a handler that gets
        // the raw payload stream; all eight handlers registered here take part in the requestCount
        // countdown.
        Globals.Instance.CliSession.Register((byte)PublicMessage.MSG_ITEM.MSG_GS_Item_ID, (byte)PublicMessage.MSG_ITEM.MSG_GS_HeroItemBagInfo, new ClientSession.MsgHandler(HandleQueryBagResult));
        Globals.Instance.CliSession.Register((byte)CMD_USER.QueryInfo_CMD, (byte)CMD_USER.SubCmd_QueryBattleArrayAck, new ClientSession.MsgHandler(HandleQueryBattleArrayResult));
        Globals.Instance.CliSession.Register((byte)CMD_MAP.MapInfo_CMD, (byte)CMD_MAP.SubCmd_QueryMapInfoAck, new ClientSession.MsgHandler(HandleQueryMap));
        Globals.Instance.CliSession.Register((byte)CMD_MAP.MapInfo_CMD, (byte)CMD_MAP.SubCmd_HookMapInfoAck, new ClientSession.MsgHandler(HandleQueryHookInfo));
        Globals.Instance.CliSession.Register((byte)CMD_USER.QueryInfo_CMD, (byte)CMD_USER.SubCmd_QueryUserAttrAck, new ClientSession.MsgHandler(HandleQueryUserAttr));
        Globals.Instance.CliSession.Register((byte)CMD_DISPATCH.DISPATCH_CMD, (byte)CMD_DISPATCH.SubCmd_QueryDispatchResponse, new ClientSession.MsgHandler(HandleQueryDispatch));
        Globals.Instance.CliSession.Register((byte)CMD_HERO.CMD_Hero_Name, (byte)CMD_HERO.SubCmd_QueryOutsideFetterResponse, new ClientSession.MsgHandler(HandHeroQueryOutsideFetterResponse));
        Globals.Instance.CliSession.Register((byte)CMD_TOWER.CMD_TOWER_Name, (byte)CMD_TOWER.SubCmd_QueryTowerInfoResponse, new ClientSession.MsgHandler(HandleQueryTowerInfo));
    }

    #region 背包物品
    /// <summary>
    /// 获取所有物品背包列表
    /// </summary>
    /// <returns></returns>
    public List<msgItemInfo> GetAllGoodsList(uint bagType = 0, bool removeWear = false)
    { 
        // A new list is built every time, so removing worn items below never shrinks the stored
        // bag, although the item objects themselves are shared.
        List<msgItemInfo> itemInfoList = new List<msgItemInfo>();
        if (bAllGoodsList == null)
            return itemInfoList;
        // Zero means no filter: all items are copied. Any other value keeps only items whose
        // configured bag_type matches, which costs one config lookup per item.
        if (bagType == 0)
        {
            itemInfoList.AddRange(bAllGoodsList);
        }
        else
        {
            itemInfoList = bAllGoodsList.FindAll(item => {
                GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(item.u_itemid);
                if (info.bag_type == bagType)
                    return true;
                return false;
            });
        }
        if (itemInfoList == null)
        {
            return null;
        }
        // After a removal the index steps back one place so the element that slid into slot i is
        // still checked. Without the step, two worn items in a row would leave the second one in
        // the list.
        if (removeWear)
        {
            for (int i = 0; i < itemInfoList.Count; i++)
            {
                if (itemInfoList[i].u_equipherouid != 0)
                {
                    itemInfoList.RemoveAt(i);
                    i--;
                }
            }
        }
        
        return itemInfoList;
    }

    /// <summary>
    /// 在获得物品时，保存物品
    /// </summary>
    /// <param name="itemInfo"></param>
    public void AddItemToAllList(List<msgItemInfo> itemInfos)
    {
        // On an empty bag the batch is appended as is, with no uid check, so duplicate uids inside
        // the incoming batch would both be kept; a non-empty bag goes through the per-item upsert
        // instead.
        if (bAllGoodsList.Count <= 0)
        {
            bAllGoodsList.AddRange(itemInfos);
            return;
        }
        foreach (msgItemInfo itemInfo in itemInfos)
        {
            AddItemToAllList(itemInfo);
        }
    }

    /// <summary>
    /// Upsert by u_uniqueid: an item with the same uid is replaced in place, keeping its position,
    /// and an unknown uid is appended at the end.
    /// </summary>
    public void AddItemToAllList(msgItemInfo itemInfo)
    {
        bool isEdit = false;
        for (int j = 0; j < bAllGoodsList.Count; j++)
        {
            if (bAllGoodsList[j].u_uniqueid == itemInfo.u_uniqueid)
            {
                bAllGoodsList[j] = itemInfo;
                isEdit = true;
                break;
            }
        }
        if (!isEdit)
        {
            bAllGoodsList.Add(itemInfo);
        }
    }

    /// <summary>
    /// 消耗多物品
    /// </summary>
    /// <param name="itemids"></param>
    public void ExpendItemFromUidAndCount(List<ulong> itemids, List<uint> itemCounts)
    {
        // itemids and itemCounts are parallel lists read by the same index, so itemCounts must be
        // at least as long as itemids.
        for (int i = 0; i < itemids.Count; i++)
        {
            // Passing false decrements the stack rather than dropping it. For example, a stack of
            // 5 with a count of 3 leaves 2, and a count of 5 or more removes the entry.
            RemoveItemFormList(itemids[i], false, itemCounts[i]);
        }
    }

    /// <summary>
    /// 使用多个物品
    /// </summary>
    /// <param name="itemids"></param>
    public List<msgItemInfo> RemoveItemFormList(List<ulong> itemids)
    {
        for (int i = 0; i < itemids.Count; i++)
        {
            RemoveItemFormList(itemids[i], true);
        }
        // Returns the live bag list, not a copy.
        return bAllGoodsList;
    }

    /// <summary>
    /// 使用物品or删除物品
    /// </summary>
    /// <param name="equipIDList"></param>
    public void RemoveItemFormList(ulong itemids, bool isRemove = true, uint itemCount = 0)
    {
        // A uid of 0 and a uid not found in the bag are both ignored silently.
        if (itemids == 0)
        {
            return;
        }
        msgItemInfo item = bAllGoodsList.Find(delegate (msgItemInfo item1)
        {
            return item1.u_uniqueid == itemids;
        });
        if (item == null)
        {
            return;
        }
        // The list is scanned a second time to get the position, because RemoveAt and the in-place
        // count change both need the index.
        int index = bAllGoodsList.FindIndex(delegate (msgItemInfo item1)
        {
            return item1.u_uniqueid == itemids;
        });
        // isRemove drops the whole entry whatever its count; only the false path uses itemCount.
        if (isRemove)
            bAllGoodsList.RemoveAt(index);
        else if (bAllGoodsList[index].u_count > itemCount)
        {
            bAllGoodsList[index].u_count -= itemCount;
        }
        else
        {
            bAllGoodsList.RemoveAt(index);
        }
        
    }

    /// <summary>
    /// 通过背包中的UID查找物品
    /// </summary>
    /// <param name="heroInfo"></param>
    /// <returns></returns>
    public msgItemInfo GetItemInfoByUid(ulong uid)
    {
        // Returns the stored object itself, so changes to it change the bag; returns null when no
        // uid matches.
        msgItemInfo item = bAllGoodsList.Find(delegate (msgItemInfo item1)
        {
            return item1.u_uniqueid == uid;
        });    
        if (item != null)
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Matches on the config item id, so it collects every stack of that item type, unlike
    /// GetItemInfoByUid, which matches one stack by uid.
    /// </summary>
    public List<msgItemInfo> GetItemsInfoByid(uint itemid)
    {
        List<msgItemInfo> tempList = bAllGoodsList.FindAll(delegate (msgItemInfo item1)
        {
            return item1.u_itemid == itemid;
        });
        if (tempList != null)
        {
            // With two or more stacks they are sorted by count, smallest first. For counts 10, 3
            // and 7 the result is 3, 7, 10, so callers that take from index 0 use the smallest
            // stack first.
            if (tempList.Count >= 2)
            {
                tempList.Sort(delegate (msgItemInfo x, msgItemInfo y)
                {
                    return x.u_count.CompareTo(y.u_count);
                });

            }
            return tempList;
        }
        return null;
    }

    /// <summary>
    /// Exposes the live backing list; the setter replaces it completely.
    /// </summary>
    public List<msgItemInfo> mAllGoodsList
    {
        get { return bAllGoodsList; }
        set { bAllGoodsList = value; }
    }

    //背包装备列表
    public List<msgItemInfo> mEquipGoodsList
    {
        // Each access runs a full filtered copy through GetAllGoodsList, so repeated reads in a
        // loop repeat that work.
        get { return GetAllGoodsList((uint)CMD_GS_ITEM_OP_TYPE.BAG_TYPE_EQUIP, false); }
    }

    /// <summary>
    /// 物品背包列表
    /// </summary>
    public List<msgItemInfo> mConsumableGoodsList
    {
        get { return GetAllGoodsList((uint)CMD_GS_ITEM_OP_TYPE.BAG_TYPE_CONSUM, false); }
    }

    //符文列表
    public List<msgItemInfo> mRuneGoodsList
    {
        get { return GetAllGoodsList((uint)CMD_GS_ITEM_OP_TYPE.BAG_TYPE_RUNE, false); }
    }
    #endregion

    #region 地图项目
    private cylemex.MAP_INFO m_EasyUnlockLevel = new MAP_INFO();
    private cylemex.MAP_INFO m_HeroUnlockLevel = new MAP_INFO();
    private cylemex.MAP_INFO m_ChallengeUnlockLevel = new MAP_INFO();
    private List<cylemex.CHAPTER> unlockChapter = new List<CHAPTER>();
    /// <summary>
    /// Keyed by map type 1, 2 and 3 as filled by LoadUnlockMap; each value is the list that
    /// mapManager returned for that type.
    /// </summary>
    private Dictionary<uint, List<MAP_INFO>> unlockMapDic = new Dictionary<uint, List<MAP_INFO>>();
    //当前已解锁章节
    public void LoadUnlockMap()
    {
        // Covers types 1 to 3. An existing key is overwritten rather than re-added, which would
        // otherwise throw on a second load.
        for (uint i = 1; i < 4; i++)
        {
            List<MAP_INFO> tempList = mapManager.GetCurrentUnlockLevel(i);
            if (unlockMapDic.ContainsKey(i))
            {
                unlockMapDic[i] = tempList;
            }
            else
            {
                unlockMapDic.Add(i, tempList);
            }
        }
    }

    /// <summary>
    /// Returns the last entry of the cached list for the type, or null when the type was never
    /// loaded or its list is empty. LoadUnlockMap must have run for this to return anything.
    /// </summary>
    public MAP_INFO GetCurUnlockMapInfo(uint type = 1)
    {
        if (unlockMapDic.ContainsKey(type) && unlockMapDic[type] != null && unlockMapDic[type].Count > 0)
        {
            return unlockMapDic[type][unlockMapDic[type].Count - 1];
        }
        return null;
    }

    /// <summary>
    /// 添加关卡
    /// </summary>
    /// <param name="map"></param>
    public void AddUserMapInfo(List<CMD_GameServer.msgUserMapInfo> msgUserMaps)
    {
        // Each map is upserted first and the unlock cache is rebuilt once at the end, so the cache
        // reflects the whole batch. The single-item overload does not rebuild it.
        for (int i = 0; i < msgUserMaps.Count; i++)
        {
            AddUserMapInfo(msgUserMaps[i]);
        }
        LoadUnlockMap();
    }

    /// <summary>
    /// 添加关卡
    /// </summary>
    /// <param name="map"></param>
    public void AddUserMapInfo(CMD_GameServer.msgUserMapInfo mapInfo)
    {
        // Upsert by u_mapid: a known map is replaced in place and a new one is appended.
        if (m_UserMapInfoList.Count <= 0)
        {
            m_UserMapInfoList.Add(mapInfo);
            return;
        }
        int temp = m_UserMapInfoList.FindIndex(delegate (CMD_GameServer.msgUserMapInfo map)
        {
            return map.u_mapid == mapInfo.u_mapid;
        });
        if (temp >= 0)
            m_UserMapInfoList[temp] = mapInfo;
        else
        {
            m_UserMapInfoList.Add(mapInfo);
        }
    }

    /// <summary>
    /// 根据章节和类型获取所有关卡，查找章节
    /// </summary>
    /// <param name="chapterid"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<CMD_GameServer.msgUserMapInfo> GetUserMapInfoList(uint chapterid = 0, uint type = 0)
    {
        List<CMD_GameServer.msgUserMapInfo> tempList = new List<CMD_GameServer.msgUserMapInfo>();
        // A value of 0 for chapterid or type means no filter on that field. For example, (0, 2)
        // keeps maps of type 2 in every chapter, and (0, 0) copies everything. Each filtered
        // branch looks up the map config once per stored map.
        if (chapterid != 0 && type != 0)
        {
            tempList = m_UserMapInfoList.FindAll(delegate (CMD_GameServer.msgUserMapInfo map)
            {
                return (Singleton<ExcelReadManager>.Instance.GetMapInfoByID(map.u_mapid).type_str == type && Singleton<ExcelReadManager>.Instance.GetMapInfoByID(map.u_mapid).chapterid == chapterid);
            });
        }
        else if (type != 0 && chapterid == 0)
        {
            tempList = m_UserMapInfoList.FindAll(delegate (CMD_GameServer.msgUserMapInfo map)
            {
                return Singleton<ExcelReadManager>.Instance.GetMapInfoByID(map.u_mapid).type_str == type;
            });
        }
        else if (chapterid != 0 && type == 0)
        {
            tempList = m_UserMapInfoList.FindAll(delegate (CMD_GameServer.msgUserMapInfo map)
            {
                return Singleton<ExcelReadManager>.Instance.GetMapInfoByID(map.u_mapid).chapterid == chapterid;
            });
        }
        else if (chapterid == 0 && type == 0)
        {
            tempList.AddRange(m_UserMapInfoList);
        }
        return tempList;
    }


    /// <summary>
    /// 获取某关卡信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CMD_GameServer.msgUserMapInfo GetUserMapInfoById(uint id)
    {
        if (m_UserMapInfoList != null)
        {
            // A stored record comes back as a new object with the same four fields, so changes by
            // the caller do not reach m_UserMapInfoList.
            CMD_GameServer.msgUserMapInfo mapInfo = m_UserMapInfoList.Find(delegate (CMD_GameServer.msgUserMapInfo map)
            {
                return map.u_mapid == id;
            });
            if (mapInfo != null)
                return new CMD_GameServer.msgUserMapInfo() { u_mapid = id, u_star = mapInfo.u_star, u_fightcount = mapInfo.u_fightcount, u_buycount = mapInfo.u_buycount };

            //错误检验
            MAP_INFO mapConfig = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(id);
            MAP_INFO curUnlock = GetCurUnlockMapInfo(mapConfig.type_str);
            if (curUnlock != null && curUnlock.mapid == id)
                return new CMD_GameServer.msgUserMapInfo() { u_mapid = id, u_star = 0, u_fightcount = 0, u_buycount = 0 };
        }
        return null;
    }

    /// <summary>
    /// 根据不同数据刷新信息
    /// </summary>
    /// <param name="mapid"></param>
    /// <param name="fight"></param>
    /// <param name="buy"></param>
    /// <param name="star"></param>
    /// <returns></returns>
    public CMD_GameServer.msgUserMapInfo RefreshUserMapInfo(uint mapid, uint fight = 0, uint buy = 0, uint star = 0)
    {
        // Unlike GetUserMapInfoById, this works on the stored object and returns it.
        CMD_GameServer.msgUserMapInfo mapInfo = m_UserMapInfoList.Find(delegate (CMD_GameServer.msgUserMapInfo map)
        {
            return map.u_mapid == mapid;
        });
        // A new record is stored with the given values as they are, and the unlock cache is
        // rebuilt because a new map may change what is unlocked.
        if (mapInfo == null)
        {
            mapInfo = new CMD_GameServer.msgUserMapInfo();
            mapInfo.u_mapid = mapid;
            mapInfo.u_fightcount = fight;
            mapInfo.u_buycount = buy;
            mapInfo.u_star = star;
            m_UserMapInfoList.Add(mapInfo);
            LoadUnlockMap();
        }
        else
        {
            // Fight and buy counts add up, while the star count keeps the best result. For
            // example, stored stars 2 and fight 4 with input star 3 and fight 1 become stars 3 and
            // fight 5; input star 1 would leave stars at 2.
            mapInfo.u_fightcount += fight;
            mapInfo.u_buycount += buy;
            mapInfo.u_star = mapInfo.u_star > star ? mapInfo.u_star : star;
        }
        return mapInfo;
    }

    /// <summary>
    /// 这里获取到的是已经解锁的关卡信息
    /// </summary>
    /// <param name="chapterid"></param>
    /// <returns></returns>
    public List<CHAPTER> GetUnlockChapter(uint chapterid)
    {
        // Resolves the chapter's world and type from config and returns every unlocked chapter
        // that shares them, not only this chapter.
        CHAPTER tempChapter = Singleton<ExcelReadManager>.Instance.GetChapterByID(chapterid);
        return GetUnlockChapter(tempChapter.world, tempChapter.type);
    }

    /// <summary>
    /// 得到当前解锁的章节，参数是世界和模式
    /// </summary>
    /// <param name="world"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<CHAPTER> GetUnlockChapter(uint world = 0, uint type = 0)
    {
        List<CHAPTER> temp = new List<CHAPTER>();
        List<MAP_INFO> tempList = new List<MAP_INFO>();
        // With a type, the cached list is read directly; TryGetValue sets it to null when the type
        // is missing, which the check below turns into a null result. With type 0, the lists of
        // all types are merged into the fresh list.
        if (type != 0)
        {
            unlockMapDic.TryGetValue(type, out tempList);
        }
        else
        {
            foreach (uint s in unlockMapDic.Keys)
            {
                if (unlockMapDic[s] != null)
                {
                    tempList.AddRange(unlockMapDic[s]);
                }
            }
        }
        if (tempList == null || tempList.Count <= 0)
        {
            return null;
        }
        // Chapters are taken from the unlocked maps in list order, and Contains keeps each chapter
        // once. A world of 0 accepts every world, and any other value keeps only chapters of that
        // world.
        foreach (MAP_INFO info in tempList)
        {
            CHAPTER unlockChapter = Singleton<ExcelReadManager>.Instance.GetChapterByID(info.chapterid);
            if (world == 0 && !temp.Contains(unlockChapter))
                temp.Add(unlockChapter);
            else if (unlockChapter.world == world && !temp.Contains(unlockChapter))
                temp.Add(unlockChapter);
        }
        return temp;
    }

    /// <summary>
    /// 获取章节信息，如果没有章节，则会新创建一个
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CMD_GameServer.msgUserChapterInfo GetUserChapterInfoById(uint id)
    {
        // A chapter with no stored record yields a new record with only its id set. That record is
        // not added to m_UserChapterInfo, so changing it does not persist.
        CMD_GameServer.msgUserChapterInfo userChapter = m_UserChapterInfo.Find(delegate (CMD_GameServer.msgUserChapterInfo chapter)
        {
            return chapter.u_chapterid == id;
        });
        if (userChapter == null)
        {
            userChapter = new CMD_GameServer.msgUserChapterInfo();
            userChapter.u_chapterid = id;
        }
        return userChapter;
    }

    /// <summary>
    /// 添加章节信息列表
    /// </summary>
    /// <param name="userChapterInfos"></param>
    public void AddUserChapterInfoList(List<CMD_GameServer.msgUserChapterInfo> userChapterInfos)
    {
        for (int i = 0; i < userChapterInfos.Count; i++)
        {
            AddUserChapterInfoList(userChapterInfos[i]);
        }
    }

    /// <summary>
    /// 添加章节信息
    /// </summary>
    /// <param name="chapterInfo"></param>
    public void AddUserChapterInfoList(CMD_GameServer.msgUserChapterInfo chapterInfo)
    {
        // Upsert by u_chapterid, the same pattern as the map list: replace in place or append.
        if (m_UserChapterInfo.Count <= 0)
        {
            m_UserChapterInfo.Add(chapterInfo);
            return;
        }
        int temp = m_UserChapterInfo.FindIndex(delegate (CMD_GameServer.msgUserChapterInfo chapter)
        {
            return chapter.u_chapterid == chapterInfo.u_chapterid;
        });
        if (temp >= 0)
            m_UserChapterInfo[temp] = chapterInfo;
        else
        {
            m_UserChapterInfo.Add(chapterInfo);
        }
    }
    #endregion

    #region 英雄项目
    /// <summary>
    /// The setters on these three properties replace the backing collection outright, so references
    /// held elsewhere keep pointing at the old one.
    /// </summary>
    public List<PublicMessage.msgBaseHeroInfo> AllHeroBaseInfoList
    {
        get
        {
            return allHeroBaseInfoList;
        }

        set
        {
            allHeroBaseInfoList = value;
        }
    }

    public List<PublicMessage.msgHeroInfo> ATypeHeroInfoList
    {
        get
        {
            return aTypeHeroInfoList;
        }

        set
        {
            aTypeHeroInfoList = value;
        }
    }

    public Dictionary<ulong, PublicMessage.msgHeroInfo> AllHeroInfoDic
    {
        get
        {
            return allHeroInfoDic;
        }

        set
        {
            allHeroInfoDic = value;
        }
    }

    public void AddUserAttr(List<CMD_GameServer.msgUserAttr> attrList)
    {
        foreach (msgUserAttr item in attrList)
        {
            AddUserAttr(item);
        }
    }
    /// <summary>
    /// Upsert by attr_key, creating the dictionary on first use. Every call, new key or not, then
    /// pushes the key and value as uint to the seven-day activity manager.
    /// </summary>
    public void AddUserAttr(CMD_GameServer.msgUserAttr userAttr)
    { 
        if (userAttrDic == null)
        {
            userAttrDic = new Dictionary<int, CMD_GameServer.msgUserAttr>();
        }
        if (userAttrDic.ContainsKey(userAttr.attr_key))
        {
            userAttrDic[userAttr.attr_key] = userAttr;
        }
        else
        {
            userAttrDic.Add(userAttr.attr_key, userAttr);
        }
        Singleton<SevenDayActivityMgr>.Instance.RefreshActivityItemInfo((uint)userAttr.attr_key, (uint)userAttr.attr_value);
    }

    public List<CMD_GameServer.msgUserAttr> GetUserAttrList()
    {
        List<CMD_GameServer.msgUserAttr> attrList = new List<CMD_GameServer.msgUserAttr>();
        // Returns null rather than an empty list when nothing has been stored; otherwise a new
        // list in dictionary enumeration order.
        if (userAttrDic == null || userAttrDic.Count <= 0)
        {
            return null;
        }
        foreach (int key in userAttrDic.Keys)
        {
            attrList.Add(userAttrDic[key]);
        }
        return attrList;
    }

    /// <summary>
    /// Flattens the stored records to key → attr_value in a new dictionary.
    /// </summary>
    public Dictionary<int, ulong> GetUserAttrDic()
    {
        Dictionary<int, ulong> tempUserAttrDic = new Dictionary<int, ulong>();
        foreach (int key in userAttrDic.Keys)
        {
            tempUserAttrDic.Add(key, userAttrDic[key].attr_value);
        }
        return tempUserAttrDic;
    }
    public ulong GetUserAttr(uint key)
    {
        // Casts the key to int and defers to the int overload, which is the dictionary's key type.
        return GetUserAttr((int)key);
    }

    public ulong GetUserAttr(int key)
    {
        CMD_GameServer.msgUserAttr attr = null;
        if (userAttrDic != null && userAttrDic.ContainsKey(key))
        {
            userAttrDic.TryGetValue(key, out attr);
        }
        // A missing key, or a dictionary that was never created, gives 0, so a stored value of 0
        // cannot be told apart from an absent attribute.
        if (attr == null)
        {
            return 0;
        }
        return attr.attr_value;
    }
    #endregion

    #region TimeShop
    public void RefreshTimeShopGoods(msgTimeShopGoodsList timeGoodsList, bool isRefresh = true)
    {
        // With isRefresh the list is cleared first, so the payload replaces the shop. A null or
        // empty payload then leaves the shop empty; without isRefresh the same payload changes
        // nothing.
        if (isRefresh)
            timeShopGoodsList.Clear();
        if (timeGoodsList == null || timeGoodsList.goods_list.Count <= 0)
            return;
        foreach (msgTimeShopGoods goods in timeGoodsList.goods_list)
        {
            RefreshTimeShopGoods(goods);
       }
    }
    /// <summary>
    /// Matched by shop_goods_id. Goods whose expired_time is already before the current server time
    /// remove any stored entry and are never added. For example, at server time 1000 an item
    /// expiring at 999 is dropped, while one expiring at 1000 is kept.
    /// </summary>
    public void RefreshTimeShopGoods(msgTimeShopGoods timeShopGood)
    {
        int index = timeShopGoodsList.FindIndex(delegate(msgTimeShopGoods goods) { return goods.shop_goods_id == timeShopGood.shop_goods_id; });
        if (GameUtils.GetNowServerTime() > timeShopGood.expired_time)
        {
            if (index >= 0)
                timeShopGoodsList.RemoveAt(index);
        }
        else if(index >= 0)
        {
            timeShopGoodsList[index] = timeShopGood;
        }
        else
        {
             timeShopGoodsList.Add(timeShopGood);
        }
             
    }

    public void RemoveTimeShopItem(msgTimeShopGoods shopGoods)
    {
        // IndexOf uses the list's equality lookup, not shop_goods_id, so only an entry equal to
        // the given object is removed.
        int index = timeShopGoodsList.IndexOf(shopGoods);
        if (index >= 0)
            timeShopGoodsList.RemoveAt(index);
    }
       
    /// <summary>
    /// Returns null when the list is empty, otherwise the live list.
    /// </summary>
    public List<msgTimeShopGoods> GetTimeShopList()
    {
        if (timeShopGoodsList.Count > 0)
        {
            return timeShopGoodsList;
        }
        return null;
    }
    public msgTimeShopGoods GetTimeShopItem(uint id)
    {
        msgTimeShopGoods tempTimeShopItem = timeShopGoodsList.Find(delegate (msgTimeShopGoods item) { return item.shop_goods_id == id; });
        return tempTimeShopItem;
    }
    #endregion

    /// <summary>
    /// 请求数据
    /// </summary>
    int requestCount = -1;
    /// <summary>
    /// Arms the load countdown: requestCount starts at -1, which makes the handlers skip counting,
    /// and is set here to 8, one per handler registered in Awake. Only the guild and RMB shop
    /// queries are sent from this method.
    /// </summary>
    public void RequestData()
    {
        requestCount = 8;
        guildManager.RequestQueryGuildInfo(false);
        rmbShopManager.QueryBuyRMBShopInfo();
    }

    /// <summary>
    /// 挂机中
    /// </summary>
    /// <returns></returns>
    public bool IsHookNow()
    {
        // The unsigned subtraction would wrap to a huge value if the start time were ahead of the
        // server clock, so that case is forced to 0 elapsed and counts as still hooking.
        ulong tempInt = GameUtils.GetNowServerTime() - m_TreasureHookTime;
        if (GameUtils.GetNowServerTime() < m_TreasureHookTime)
        {
            tempInt = 0;
        }
        // True while less than 28800 (8 × 60 × 60) has passed since m_TreasureHookTime. For
        // example, with a start of 100000, a time of 120000 gives 20000 and true, and 130000 gives
        // 30000 and false.
        if (tempInt < 8 * 60 * 60)
        {
            return true;
        }
        return false;
    }

    public void CheckChangeUIMain()
    {
        // Switches only at exactly 0, so a countdown that was never armed (-1) never switches.
        if (requestCount == 0)
            GameUIManager.mInstance.ChangeSession<UIMainPanel>();
    }

    public void HandleQueryBagResult(System.IO.MemoryStream stream)
    {
        // Each handler deserialises its payload with protobuf-net's non-generic API, using the
        // reply type that matches the command pair it was registered for.
        CMD_GameServer.CMD_GS_S_QueryItemBag response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryItemBag), stream) as CMD_GameServer.CMD_GS_S_QueryItemBag;
        // The bag can arrive in several packets; only the packet marked u_issendover == 1 counts
        // toward the countdown, so a multi-part bag lowers it once.
        if (response.u_issendover == 1 && requestCount != -1)
        {
            Debug.Log("HandleQueryBagResult requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandleQueryUserAttr(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryUserAttrAck response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryUserAttrAck), stream) as CMD_GameServer.CMD_GS_S_QueryUserAttrAck;
        // A reply with an error code returns before the countdown, so a failed query keeps the
        // main panel from opening.
        if (response.u_errorcode != 0)
        {
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryUserAttr requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandleQueryMap(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryMapInfo response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryMapInfo), stream) as CMD_GameServer.CMD_GS_S_QueryMapInfo;
        if (response.u_errorcode != 0)
        {
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryMap requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandleQueryHookInfo(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryHookInfo response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryHookInfo), stream) as CMD_GameServer.CMD_GS_S_QueryHookInfo;
        if (response.u_errorcode != 0)
        {
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryHookInfo requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandleQueryDispatch(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryDispatchInfo response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryDispatchInfo), stream) as CMD_GameServer.CMD_GS_S_QueryDispatchInfo;
        if (response.u_errorcode != 0)
        {
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryDispatch requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandHeroQueryOutsideFetterResponse(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryOutsideFetter response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryOutsideFetter), stream) as CMD_GameServer.CMD_GS_S_QueryOutsideFetter;
        // On error the localised server message is only logged, not shown to the player.
        if (response.u_errorcode != 0)
        {
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + response.u_errorcode));
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandHeroQueryOutsideFetterResponse requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    public void HandleQueryTowerInfo(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryTowerInfo response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryTowerInfo), stream) as CMD_GameServer.CMD_GS_S_QueryTowerInfo;
        if (response.u_errorcode != 0)
        {
            // The tower error is shown to the player as a delayed alert of 1.5 seconds, unlike the
            // fetter handler, which only logs.
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + response.u_errorcode), 1.5F);
            return;
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryTowerInfo requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    //得到最大经验
    public uint GetHeroMaxExp(PublicMessage.msgHeroInfo heroInfo)
    {
        // Walks level rows from the hero's level up to, but not including, the player level,
        // summing each row's exp, and stops after the first row whose lv_ID is not "0", with that
        // row included. For example, a hero at level 5 under player level 8 with rows of 100, 200
        // and 300 gets 600, and with 150 exp already earned the result is 450.
        uint tempInt = heroInfo.u_level;
        uint tempExp = 0;
        for (; tempInt < m_UserInfo.u_level; tempInt++)
        {
            HEROLEVEL tempLevelInfo = Singleton<ExcelReadManager>.Instance.GetHeroLevelByID(tempInt);
            tempExp += tempLevelInfo.exp;
            if (tempLevelInfo.lv_ID != "0")
                break;
        }
        // The result floors at 0 rather than wrapping, for a hero that already holds the summed
        // exp or sits at or above the player level.
        if (tempExp <= heroInfo.u_exp)
            return 0;
        return tempExp - heroInfo.u_exp;
    }

    /// <summary>
    /// Returns the config entry for a hero the player owns, or null when the uid is not in
    /// allHeroInfoDic.
    /// </summary>
    public HERO_INFO GetHEROINFOByUid(ulong herouid)
    {
        msgHeroInfo heroInfo;
        allHeroInfoDic.TryGetValue(herouid, out heroInfo);
        if (heroInfo != null)
            return Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        else
            return null;
    }


    /// <summary>
    /// 删除多个英雄
    /// </summary>
    /// <param name="heroUids"></param>
    public void RemoveHeroByUid(List<ulong> heroUids)
    {
        if (heroUids == null || heroUids.Count <= 0)
            return;
        foreach (ulong uid in heroUids)
        {
            RemoveHeroByUid(uid);
        }
    }
    /// <summary>
    /// 删除一个英雄
    /// </summary>
    /// <param name="heroUid"></param>
    public void RemoveHeroByUid(ulong heroUid)
    {
        // Only allHeroInfoDic changes; the team lists keep any uid they already hold.
        if (allHeroInfoDic.ContainsKey(heroUid))
            allHeroInfoDic.Remove(heroUid);
    }

    /// <summary>
    /// The request reuses the CMD_GS_C_MapFightEnd message just to carry the user id and dynamic
    /// pass. The lineup comes back through HandleQueryBattleArrayResult, and the send result is not
    /// acted on.
    /// </summary>
    public void RequestBattleArray()
    {
        CMD_GameServer.CMD_GS_C_MapFightEnd response = new CMD_GameServer.CMD_GS_C_MapFightEnd();
        response.u_userid = Globals.Instance.CliSession.userid;
        response.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket(CMD_USER.QueryInfo_CMD, CMD_USER.SubCmd_QueryBattleArray, response))
        {
        }
    }

    /// <summary>
    /// 获取阵型
    /// </summary>
    /// <param name="stream"></param>
    private void HandleQueryBattleArrayResult(System.IO.MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryBattleArray response = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryBattleArray), stream) as CMD_GameServer.CMD_GS_S_QueryBattleArray;
        if (response.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + response.u_errorcode), 1.5F);
            return;
        }
        // Team lists are cleared only after the error check, so a failed reply keeps the previous
        // lineups.
        GuaJiTeam.Clear();
        CombatTeam.Clear();

        // A reply with no lineup returns after clearing the hook and combat teams, but before
        // PVPDefTeam is cleared and before the countdown is lowered.
        if (response.m_userbattlearray == null)
        {
            return;
        }
        msgUserBattleArray battleArray = response.m_userbattlearray;
        int count = battleArray.u_map.Count;
        msgHeroInfo heroInfo;
        for (int i = 0; i < count; i++)
        {
            // TryGetValue resets heroInfo to null on a miss, so reusing the variable across
            // iterations carries no earlier hero forward. Unknown uids are skipped, which means
            // allHeroInfoDic must be filled before this reply is handled.
            allHeroInfoDic.TryGetValue(battleArray.u_map[i], out heroInfo);
            if (heroInfo != null)
            {
                CombatTeam.Add(heroInfo.u_uniqueid);
            }
        }

        count = battleArray.u_hook.Count;
        for (int i = 0; i < count; i++)
        {
            allHeroInfoDic.TryGetValue(battleArray.u_hook[i], out heroInfo);
            if (heroInfo != null)
            {
                HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
                MODELSIZE model = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(info.file);
                GuaJiTeam.Add(heroInfo.u_uniqueid);
            }
        }
        // The combat background cache is refreshed once the combat and hook teams are rebuilt,
        // before the arena defence team is processed.
        LocalPlayer.mInstance.mCharacterRasourcesSubSystem.CacheShowCombatBG();
        count = battleArray.u_arenadef.Count;
        PVPDefTeam.Clear();
        for (int i = 0; i < count; i++)
        {
            allHeroInfoDic.TryGetValue(battleArray.u_arenadef[i], out heroInfo);
            if (heroInfo != null)
            {
                PVPDefTeam.Add(heroInfo.u_uniqueid);
            }
        }
        if (requestCount != -1)
        {
            Debug.Log("HandleQueryBattleArrayResult requestCount=" + requestCount);
            requestCount--;
            CheckChangeUIMain();
        }
    }

    /// <summary>
    /// True when the hero is in the arena defence team, in the arena defence fetter set, or locked
    /// (u_islock == 1). These three checks are all it makes.
    /// </summary>
    public bool IsInTeam(PublicMessage.msgHeroInfo heroInfo)
    {
        if (PVPDefTeam.Contains(heroInfo.u_uniqueid))
            return true;
        if (heroFetterManager.ArenadefOutsideFetterHeroUID.Contains(heroInfo.u_uniqueid))
            return true;
        if (heroInfo.u_islock == 1)
            return true;
        return false;
    }

    /// <summary>
    /// Replaces the defence team in the given order and drops any uid not in allHeroInfoDic.
    /// </summary>
    public void SetPVPDefCombatList(List<ulong> heroIDList)
    {
        PVPDefTeam.Clear();
        List<ulong> tempIDList = heroIDList;
        for (int i = 0; i < tempIDList.Count; i++)
        {
            msgHeroInfo heroInfo;
            allHeroInfoDic.TryGetValue(tempIDList[i], out heroInfo);
            if (heroInfo != null)
            {
                PVPDefTeam.Add(heroInfo.u_uniqueid);
            }
        }
    }

    /// <summary>
    /// 添加聊天记录
    /// </summary>
    /// <param name="key"></param>
    /// <param name="chatMessage"></param>
    public void AddChatMessage(CMD_GS_S_ChatAck chatMessage)
    {
        // Every message goes into "AllChat" and also into its channel list. HornChat and
        // SystemChat share the "SystemChat" list, while GoddessLevelUpChat and unlisted types land
        // only in "AllChat".
        AddChatMessage("AllChat", chatMessage);
        switch ((EChatType)chatMessage.chat_type)
        {
            case EChatType.PToPChat:
                AddChatMessage("PToPChat", chatMessage);
                break;
            case EChatType.WorldChat:
                AddChatMessage("WorldChat", chatMessage);
                break;
            case EChatType.GuildChat:
                AddChatMessage("GuildChat", chatMessage);
                break;
            case EChatType.HornChat:
                AddChatMessage("SystemChat", chatMessage);
                break;
            case EChatType.RogueChat:
                AddChatMessage("RogueChat", chatMessage);
                break;
            case EChatType.SystemChat:
                AddChatMessage("SystemChat", chatMessage);
                break;
            case EChatType.GoddessLevelUpChat:
                break;
        }
    }

    /// <summary>
    /// 添加聊天记录
    /// </summary>
    /// <param name="key"></param>
    /// <param name="chatMessage"></param>
    public void AddChatMessage(string key, CMD_GS_S_ChatAck chatMessage)
    {
        // The freshly built list is overwritten by TryGetValue, which sets it to null when the key
        // is missing; that null is what the branch below tests.
        List<CMD_GS_S_ChatAck> chatMessageList = new List<CMD_GS_S_ChatAck>();
        chatMessageDic.TryGetValue(key, out chatMessageList);
        if (chatMessageList == null)
        {
            chatMessageList = new List<CMD_GS_S_ChatAck>();
            chatMessageList.Add(chatMessage);
            chatMessageDic.Add(key, chatMessageList);
        }
        else
        {
            // The newest message goes in front, and one already present is not inserted again. The
            // list is then cut to 100 entries, so at 101 the oldest at index 100 is dropped.
            if (!chatMessageList.Contains(chatMessage))
                chatMessageList.Insert(0, chatMessage);
            if (chatMessageList.Count > 100)
            {
                chatMessageList.RemoveRange(100, chatMessageList.Count - 100);
            }
            chatMessageDic[key] = chatMessageList;
        }
    }

    /// <summary>
    /// 获取聊天记录
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public List<CMD_GS_S_ChatAck> GetChatMessage(string key, int length = 0)
    {
        List<CMD_GS_S_ChatAck> chatMessageList = new List<CMD_GS_S_ChatAck>();
        // A missing key gives null, not an empty list.
        chatMessageDic.TryGetValue(key, out chatMessageList);
        if (chatMessageList == null)
        {
            return null;
        }
        // The trim works on the stored list itself, so asking for fewer entries deletes the rest
        // from the history. For example, length 20 on a list of 50 permanently removes the 30
        // oldest.
        if (length != 0 && chatMessageList.Count > length)
        {
            chatMessageList.RemoveRange(length, chatMessageList.Count - length);
        }
        return chatMessageList;
    }

    public Dictionary<string, List<CMD_GS_S_ChatAck>> GetChatMessageDic()
    {
        // Returns the live dictionary; callers share and can change the chat history.
        return chatMessageDic;
    }

    public void RefreshDrawCardsTicket()
    {
        // The refresh event is sent only while the guide step is below 25.
        if (Singleton<CSGuideMgr>.Instance.GuideID < 25)
        {
            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshDrawCardsTicket);
        }
    }

    /// <summary>
    /// 跳出TapTap界面
    /// </summary>
    public bool TapAlertDes()
    {Debug.Log(SDKManager._instance.SDKAPI.PlatformType);
        // On PLATFORM_TAP the shop-closed hint is shown as a 3-second delayed alert and the method
        // returns true; on any other platform it does nothing and returns false.
        if (SDKManager._instance.SDKAPI.PlatformType == CMD_LogonServer.EPlatformId.PLATFORM_TAP)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("RMBShopCloseHint"), 3F);
            return true;
        }
        return false;
    }
    public bool TapTest()
    {
        // The reverse of the platform check above: false on PLATFORM_TAP, true elsewhere, with no
        // alert.
        if (SDKManager._instance.SDKAPI.PlatformType == CMD_LogonServer.EPlatformId.PLATFORM_TAP)
        {
            return false;
        }
        return true;
    }

}

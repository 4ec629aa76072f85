/*
 * Works out, from the rows of the main-line task table, whether each opening condition holds for
 * the player, and records which combat-team heroes meet it. InitData and SetCombatTeamInfo must
 * first supply the owned heroes, the player level, a gold snapshot and the team. RefreshLocalCache
 * then runs only once a current task type is set: it swaps team entries for current copies, loads
 * the table, empties CombatTeamGuideDic and passes every row to GetMainLineType. That method
 * checks each semicolon-separated condition through the WhetherMay helpers and saves qualifying
 * heroes per task type for GetMainLineTaskHeroInfo. Separate dictionaries keep per-type flags and
 * per-index cooldown start times.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using PublicMessage;

/// <summary>
/// 任务系统管理脚本
/// </summary>
public class MainLineTaskManager : Singleton<MainLineTaskManager> {
    /// <summary>
    /// Owned heroes keyed by unique id, since RefreshCombatTeamInfo looks them up by u_uniqueid;
    /// the ownership and level scans below walk its values.
    /// </summary>
    private Dictionary<ulong, msgHeroInfo> mAllHeroInfoDic;//全部英雄列表
    /// <summary>
    /// Player level used as the level cap in WhetherMayUpLevel; WhetherRuneEquip and the condition
    /// checks read the level from MainCtroller's user info instead.
    /// </summary>
    private uint mUserLevel;//玩家等级
    /// <summary>
    /// Gold snapshot taken in InitData. The cost checks compare against it, so gold spent or earned
    /// afterwards is not seen until InitData runs again.
    /// </summary>
    private ulong mGold;//玩家金币

    /// <summary>
    /// Heroes that met each task type's condition during the last refresh. SaveCombatTeamGuideInfo
    /// appends to it, and it is emptied at the start of every RefreshLocalCache pass.
    /// </summary>
    private Dictionary<MainLineTaskItemType, List<msgHeroInfo>> CombatTeamGuideDic = new Dictionary<MainLineTaskItemType, List<msgHeroInfo>>();
    /// <summary>
    /// The player's combat team; conditions 4 to 13 test only these heroes. It starts empty, so
    /// those conditions stay false until SetCombatTeamInfo is called.
    /// </summary>
    private List<msgHeroInfo> mCombatTeam = new List<msgHeroInfo>();

    //记录所有任务是否需要执行,键值代表任务索引
    private Dictionary<MainLineTaskItemType, bool> mIsReadMainLineInfoDic = new Dictionary<MainLineTaskItemType, bool>();

    //任务类型，键值就是类型编码
    private MainLineTaskItemType taskType = MainLineTaskItemType.Null;

    /// <summary>
    ///保存冷却开始时间字典,键是索引
    /// </summary>
    private Dictionary<int, System.DateTime> mItemStateInfoDic = new Dictionary<int, System.DateTime>();

    /// <summary>
    /// Must run before any check or refresh. mAllHeroInfoDic stays null until then, and gold is
    /// read once here from MainCtroller's user info rather than on each check.
    /// </summary>
    public void InitData(Dictionary<ulong, msgHeroInfo> allHeroInfoDic, uint userLevel) {
        mAllHeroInfoDic = allHeroInfoDic;
        mUserLevel = userLevel;
        mGold = MainCtroller._instance.m_UserInfo.u_gold;
    }

    /// <summary>
    /// Stores the caller's list object itself, so RefreshCombatTeamInfo later overwrites entries in
    /// that same list.
    /// </summary>
    public void SetCombatTeamInfo(List<msgHeroInfo> list) {
        mCombatTeam = list;
    }

    /// <summary>
    /// 刷新战斗队伍
    /// </summary>
    private void RefreshCombatTeamInfo() {
        // Replaces each team entry with the owned-hero record of the same unique id, so the checks
        // see current levels, skills and equipment. An id missing from mAllHeroInfoDic makes the
        // dictionary indexer throw KeyNotFoundException.
        for (int i = 0; i < mCombatTeam.Count; i++) {
            msgHeroInfo tempHeroInfo = mCombatTeam[i];
            mCombatTeam[i] = mAllHeroInfoDic[tempHeroInfo.u_uniqueid];
        }
    }

    #region 刷新主线数据源

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshLocalCache() {
        // Does nothing while no current task type is set. The order matters: the team copies and
        // the table must be current before the guide dictionary is emptied and rebuilt by checking
        // every table row. The per-row results are not kept; only the guide entries each check
        // saves remain.
        if (mainLineTaskType != MainLineTaskItemType.Null) {
            RefreshCombatTeamInfo();
            InitMianLineTask();
            RemoveCombatTeamGuideInfo();
            foreach (var kv in MainLineDic) {
                GetMainLineType(kv.Value);
            }

        }
    }

    /// <summary>
    /// 初始化表格数据
    /// </summary>
    private void InitMianLineTask() {
        // Loads the task table only while it is still empty, then shares the loader's dictionary
        // by reference instead of copying it.
        if (Singleton<ExcelReadManager>.Instance.MainLineTaskDic.Count == 0) {
            Singleton<ExcelReadManager>.Instance.LoadMainLineTaskByID();
        }
        MainLineDic = Singleton<ExcelReadManager>.Instance.MainLineTaskDic;
    }

    /// <summary>
    /// 初始化出是否处理过
    /// </summary>
    public void InitMainlineDicInfo() {
        // Adds one false flag for each enum value from 0 up to, but not including, WholeNum. It
        // does this only when the dictionary is empty, so repeated calls keep the flags already
        // set.
        if (mIsReadMainLineInfoDic.Count == 0) {
            for (int key = 0; key < (int)MainLineTaskItemType.WholeNum; key++) {
                mIsReadMainLineInfoDic.Add((MainLineTaskItemType)key, false);
            }
        }
    }

    /// <summary>
    /// 刷新并保存任务信息
    /// </summary>
    /// <param name="type"></param>
    public void RefreshMainLineDicInfo(MainLineTaskItemType type, bool isRefresh) {
        // Inserts or overwrites, so a type outside the initial range can also be recorded.
        if (mIsReadMainLineInfoDic.ContainsKey(type)) {
            mIsReadMainLineInfoDic[type] = isRefresh;
        } else {
            mIsReadMainLineInfoDic.Add(type, isRefresh);
        }
    }

    public bool GetMainLineInfo(MainLineTaskItemType type) {
        // A type with no entry reads as false.
        if (mIsReadMainLineInfoDic.ContainsKey(type)) {
            return mIsReadMainLineInfoDic[type];
        }
        return false;
    }

    public List<msgHeroInfo> GetMainLineTaskHeroInfo(MainLineTaskItemType type) {
        var temp = new List<msgHeroInfo>();
        // Returns the stored list itself when the type has both a flag entry and guide heroes.
        // Otherwise it returns a new empty list, so callers never get null.
        if (mIsReadMainLineInfoDic.ContainsKey(type) && CombatTeamGuideDic.ContainsKey(type)) {
            temp = CombatTeamGuideDic[type];
        }
        return temp;
    }

    #endregion

    #region 获取主线任务数据源

    /// <summary>
    /// 玩家当前的主线任务id
    /// </summary>
    public MainLineTaskItemType mainLineTaskType {
        get {
            return taskType;
        }
        set {
            // Any value other than Null lets RefreshLocalCache run its rebuild.
            taskType = value;
        }
    }

    /// <summary>
    /// 所有主线任务字典
    /// </summary>
    private Dictionary<uint, cylemex.PRIMARY_PATH> MainLineDic {
        // Set by InitMianLineTask from the task table; it stays null until the first refresh that
        // has a task type set.
        get;
        set;
    }

    /// <summary>
    /// 保存 FindHelpInfo
    /// </summary>
    public void SaveCombatTeamGuideInfo(MainLineTaskItemType type, msgHeroInfo heroInfo) {
        // Appends without checking for duplicates, so a hero that meets the same type in two table
        // rows appears twice in that type's list.
        if (!CombatTeamGuideDic.ContainsKey(type)) {
            var temp = new List<msgHeroInfo>();
            temp.Add(heroInfo);
            CombatTeamGuideDic.Add(type, temp);
        } else {
            CombatTeamGuideDic[type].Add(heroInfo);
        }
    }

    /// <summary>
    /// 每次调用清空CombatTeamGuideDic字典
    /// </summary>
    public void RemoveCombatTeamGuideInfo() {
        // Only the dictionary is cleared; lists handed out earlier by GetMainLineTaskHeroInfo keep
        // their contents.
        CombatTeamGuideDic.Clear();
    }

    /// <summary>
    /// 获取CombatTeamGuideDic
    /// </summary>
    /// <returns></returns>
    public Dictionary<MainLineTaskItemType, List<msgHeroInfo>> GetCombatTeamGuideInfo() {
        // Returns the live dictionary, so callers see later refreshes and clears.
        return CombatTeamGuideDic;
    }

    #endregion

    #region 刷新时间 冷却状态 
    /// <summary>
    /// 刷新 时间・冷却状态
    /// </summary>
    /// <param name="index">索引0，1，2</param>
    public void RefreshItemState(int index) {
        // Records DateTime.Now, in local time, as the cooldown start for the index, inserting or
        // overwriting.
        if (mItemStateInfoDic.ContainsKey(index)) {
            mItemStateInfoDic[index] = System.DateTime.Now;
        } else {
            mItemStateInfoDic.Add(index, System.DateTime.Now);
        }
    }

    /// <summary>
    /// 获取时间
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public System.DateTime GetItemCDStartTime(int index) {
        // An index that was never refreshed gets 1970-01-01, so the time elapsed since that start
        // comes out very large.
        if (mItemStateInfoDic.ContainsKey(index)) {
            return mItemStateInfoDic[index];
        }
        return new System.DateTime(1970, 1, 1);
    }
    #endregion

    //---------------------------------------------主线推荐方法----
    #region 获取主线查看状态
    /// <summary>
    /// 是否有该T1
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayT1Hero(uint heroID) {
        // Linear scan of the owned heroes for any with this hero id (u_heroid, not the unique id);
        // each call costs one pass over mAllHeroInfoDic.
        bool isNeed = false;
        foreach (var item in mAllHeroInfoDic) {
            if (heroID == item.Value.u_heroid) {
                isNeed = true;
                break;
            }
        }
        return isNeed;
    }

    /// <summary>
    /// 是否能升级
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayUpLevel(msgHeroInfo _heroInfo = null, uint heroID = 0) {
        bool isNeed = false;
        // The config row is looked up from the passed hero if one is given, else from heroID. With
        // neither argument, or with no config row, the result is false.
        var mHeroInfo = (_heroInfo != null) ? Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_heroInfo.u_heroid) :
                        (heroID != 0) ? Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroID) : null;
        if (mHeroInfo != null) {
            // By id, any owned copy below the player level counts: with player level 30, copies at
            // levels 30 and 25 give true because of the 25.
            if (heroID != 0) {
                foreach (var item in mAllHeroInfoDic) {
                    var tempheroInfo = item.Value;
                    if (tempheroInfo.u_heroid == heroID && tempheroInfo.u_level < mUserLevel) {
                        isNeed = true;
                        break;
                    }
                }
            }
            // A passed hero is judged by its own level; both branches run when both arguments are
            // given.
            if ((_heroInfo != null) && (_heroInfo.u_level < mUserLevel)) {
                isNeed = true;
            }
        }
        return isNeed;
    }

    /// <summary>
    /// 获取是否能升星
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayUpStar(msgHeroInfo _heroInfo = null, uint heroID = 0) {
        bool isNeed = false;
        cylemex.HERO_INFO mHeroInfo = null;
        cylemex.HEROMERGE heroMerge = null;
        ulong uniqueID = 0;
        // uniqueID stays 0 when checking by heroID, and it is handed to the bag queries together
        // with the config id.
        if (_heroInfo != null) {
            mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_heroInfo.u_heroid);
            uniqueID = _heroInfo.u_uniqueid;
        } else if (heroID != 0) {
            mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroID);
        }
        if (mHeroInfo != null) {
            heroMerge = Singleton<ExcelReadManager>.Instance.GetHeroMergeByID(mHeroInfo.id);
            // lv_num is the count each requirement must reach, and 0 means no star-up is offered.
            // With "3", each of the three bag queries must return at least 3, and the gold must
            // cover the discounted lv_gold.
            int mCount = int.Parse(heroMerge.lv_num);
            if (mCount == 0) {
                isNeed = false;
            } else {
                // All four checks must hold, and the gold check compares against
                // GameUtils.GetDiscountGold of the table cost rather than the raw cost.
                if (MainCtroller._instance.heroBagManager.GetTheSameStarHero(mHeroInfo.id, uniqueID).Count >= mCount && //相同的拉下来
                    MainCtroller._instance.heroBagManager.GetAtWillTSHero(mHeroInfo.id, uniqueID).Count >= mCount && //随意的拉下来
                    MainCtroller._instance.heroBagManager.GetUpStarMaterial(mHeroInfo.id) >= mCount &&//升星材料数量
                    mGold >= GameUtils.GetDiscountGold(heroMerge.lv_gold)) {//金币数量
                    isNeed = true;
                }
            }
        }
        return isNeed;
    }

    /// <summary>
    /// 获取是否能超级进化
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayOvergild(msgHeroInfo _heroInfo = null, uint heroID = 0) {
        bool isNeed = false;
        cylemex.HERO_INFO mHeroInfo = null;
        if (_heroInfo != null) {
            mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_heroInfo.u_heroid);
        } else if (heroID != 0) {
            mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroID);
        }
        if (mHeroInfo != null) {
            // A nonzero gilding value ends the check with false; only heroes at 0 are checked for
            // materials.
            if (mHeroInfo.gilding != 0) {
                isNeed = false;
            } else {
                var mheroGold = Singleton<ExcelReadManager>.Instance.GetHeroGoldByID(mHeroInfo.id);

                // Sums every STORY consumable stack whose item id equals lv_ID, so stacks of 4 and
                // 3 give 7, which meets an lv_num of "5".
                List<msgItemInfo> list = MainCtroller._instance.heroBagManager.GetTheSameConsumable((uint)GoodsType.STORY);
                int count = 0;
                for (int i = 0; i < list.Count; i++) {
                    if (uint.Parse(mheroGold.lv_ID) == list[i].u_itemid) {
                        count += (int)list[i].u_count;
                    }
                }
                // Both the summed count against lv_num and the gold snapshot against the raw
                // lv_gold must hold.
                if (count >= int.Parse(mheroGold.lv_num) && mGold >= mheroGold.lv_gold) {
                    isNeed = true;
                }
            }
        }
        return isNeed;
    }

    /// <summary>
    /// 获取是否能技能升级
    /// </summary>
    /// <returns></returns>
    public bool WhetherMaySkillUp(msgHeroInfo heroInfo) {
        bool isNeed = false;
        bool isSkill = false, isPassiveSkill = false, isUltimateSkill = false;
        // Each of the three skills qualifies when it is below 60, below the hero's level, and the
        // gold snapshot covers its cost at the current skill level. Any one is enough: with hero
        // level 40, a skill at 40 fails while a skill at 35 passes if its cost fits.
        if (heroInfo.u_skilllevel_exclusive < 60 &&//技能最高等级
            heroInfo.u_skilllevel_exclusive < heroInfo.u_level &&//技能最高等级为等级
            Singleton<ExcelReadManager>.Instance.GetHeroSkillLevel(heroInfo.u_skilllevel_exclusive).lv_gold <= mGold) {//金币数量
            isSkill = true;
        }
        if (heroInfo.u_skilllevel_passive < 60 &&//技能最高等级
            heroInfo.u_skilllevel_passive < heroInfo.u_level &&//技能最高等级为等级
            Singleton<ExcelReadManager>.Instance.GetHeroSkillLevel(heroInfo.u_skilllevel_passive).lv_gold <= mGold) {//金币数量
            isPassiveSkill = true;
        }
        if (heroInfo.u_skilllevel_ultimate < 60 &&//技能最高等级
            heroInfo.u_skilllevel_ultimate < heroInfo.u_level &&//技能最高等级为等级
            Singleton<ExcelReadManager>.Instance.GetHeroSkillLevel(heroInfo.u_skilllevel_ultimate).lv_gold <= mGold) {//金币数量
            isUltimateSkill = true;
        }
        if (isSkill || isPassiveSkill || isUltimateSkill) {
            isNeed = true;
        }

        return isNeed;
    }

    /// <summary>
    /// 获取是否能吞噬
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayDevour(msgHeroInfo heroInfo) {
        bool isNeed = false;
        // Devour levels stop at 10. Below that, the row for the next level is used, so u_devour 3
        // reads level 4's costs.
        if (heroInfo.u_devour < 10) {
            cylemex.HEROEAT mHeroEat = Singleton<ExcelReadManager>.Instance.GetHeroEatByLevel((int)heroInfo.u_devour + 1);
            List<msgItemInfo> allGoodsList = MainCtroller._instance.heroBagManager.GetTheSameConsumable((uint)GoodsType.PREY);
            uint count = 0;
            // Adds up all PREY consumable stacks that carry the row's lv_ID item id.
            for (int i = 0; i < allGoodsList.Count; i++) {
                if (allGoodsList[i].u_itemid == int.Parse(mHeroEat.lv_ID)) {
                    count += allGoodsList[i].u_count;
                }
            }
            //可被吞噬的英雄列表
            List<msgHeroInfo> list = MainCtroller._instance.heroBagManager.GetDevourHero(heroInfo);
            //吞噬条件：食物数量、金币数量、可被吞噬的英雄数量均达到要求
            if (count >= int.Parse(mHeroEat.lv_num) && mGold >= mHeroEat.lv_gold && list.Count >= mHeroEat.hero_num) {
                isNeed = true;
            }
        }
        return isNeed;
    }

    /// <summary>
    /// 获取是否能装备合成
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayEquipCompound(msgHeroInfo heroInfo) {
        bool isNeed = false;
        bool isWeapon = false, isHelmet = false, isClothes = false, isGlove = false;
        bool isPants = false, isShoe = false, isNecklace = false, isSpecial = false;
        // Only occupied slots count, meaning a non-null item with a nonzero u_equipherouid. All
        // eight slots are checked, and any one below five stars makes the result true.
        if (heroInfo.m_weapon != null && heroInfo.m_weapon.u_equipherouid != 0) {//武器
            isWeapon = GetEquipStarLevel(heroInfo.m_weapon);
        }

        if (heroInfo.m_helmet != null && heroInfo.m_helmet.u_equipherouid != 0) {//头盔
            isHelmet = GetEquipStarLevel(heroInfo.m_helmet);
        }

        if (heroInfo.m_clothes != null && heroInfo.m_clothes.u_equipherouid != 0) {//衣服
            isClothes = GetEquipStarLevel(heroInfo.m_clothes);
        }

        if (heroInfo.m_glove != null && heroInfo.m_glove.u_equipherouid != 0) {//手套
            isGlove = GetEquipStarLevel(heroInfo.m_glove);
        }

        if (heroInfo.m_pants != null && heroInfo.m_pants.u_equipherouid != 0) {//裤子
            isPants = GetEquipStarLevel(heroInfo.m_pants);
        }
        if (heroInfo.m_shoe != null && heroInfo.m_shoe.u_equipherouid != 0) {//鞋子
            isShoe = GetEquipStarLevel(heroInfo.m_shoe);
        }
        if (heroInfo.m_necklace != null && heroInfo.m_necklace.u_equipherouid != 0) {//项链
            isNecklace = GetEquipStarLevel(heroInfo.m_necklace);
        }
        if (heroInfo.m_special != null && heroInfo.m_special.u_equipherouid != 0) {//徽章
            isSpecial = GetEquipStarLevel(heroInfo.m_special);
        }

        if (isWeapon || isHelmet || isClothes || isGlove || isPants || isShoe || isNecklace || isSpecial) {
            isNeed = true;
        }
        return isNeed;
    }

    /// <summary>
    /// 判断装备当前星级
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private bool GetEquipStarLevel(msgItemInfo info) {
        // Five stars is the threshold here: star 4 gives true, and star 5 or above gives false.
        cylemex.GOODSITEM_INFO _mGoods = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(info.u_itemid);
        if (_mGoods.star < 5) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取是否装备可以升级
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayEquipUpLevel(msgHeroInfo heroInfo) {
        bool isNeed = false;
        bool isWeapon = false, isHelmet = false, isClothes = false, isGlove = false;
        bool isPants = false, isShoe = false, isNecklace = false, isSpecial = false;
        // Uses the same occupied-slot rule as WhetherMayEquipCompound, but each slot qualifies
        // through GetEquipLevel.
        if (heroInfo.m_weapon != null && heroInfo.m_weapon.u_equipherouid != 0) {//武器
            isWeapon = GetEquipLevel(heroInfo.m_weapon);
        }

        if (heroInfo.m_helmet != null && heroInfo.m_helmet.u_equipherouid != 0) {//头盔
            isHelmet = GetEquipLevel(heroInfo.m_helmet);
        }

        if (heroInfo.m_clothes != null && heroInfo.m_clothes.u_equipherouid != 0) {//衣服
            isClothes = GetEquipLevel(heroInfo.m_clothes);
        }

        if (heroInfo.m_glove != null && heroInfo.m_glove.u_equipherouid != 0) {//手套
            isGlove = GetEquipLevel(heroInfo.m_glove);
        }

        if (heroInfo.m_pants != null && heroInfo.m_pants.u_equipherouid != 0) {//裤子
            isPants = GetEquipLevel(heroInfo.m_pants);
        }
        if (heroInfo.m_shoe != null && heroInfo.m_shoe.u_equipherouid != 0) {//鞋子
            isShoe = GetEquipLevel(heroInfo.m_shoe);
        }
        if (heroInfo.m_necklace != null && heroInfo.m_necklace.u_equipherouid != 0) {//项链
            isNecklace = GetEquipLevel(heroInfo.m_necklace);
        }
        if (heroInfo.m_special != null && heroInfo.m_special.u_equipherouid != 0) {//徽章
            isSpecial = GetEquipLevel(heroInfo.m_special);
        }

        if (isWeapon || isHelmet || isClothes || isGlove || isPants || isShoe || isNecklace || isSpecial) {
            isNeed = true;
        }
        return isNeed;
    }

    private bool GetEquipLevel(msgItemInfo info) {
        // Loads the equipment level table on first use. The row count serves as the level limit,
        // so with 20 rows an item at level 20 gives true and one at level 21 gives false.
        if (Singleton<ExcelReadManager>.Instance.EquipLevelDic.Count == 0) {
            Singleton<ExcelReadManager>.Instance.LoadEquipLevel();
        }
        if (info.u_level <= Singleton<ExcelReadManager>.Instance.EquipLevelDic.Count) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取是否装备穿戴
    /// </summary>
    /// <returns></returns>
    public bool WhetherMayEquip(msgHeroInfo heroInfo) {
        // Only empty slots are examined, meaning null or with u_equipherouid 0. The result is true
        // when at least one of them could be filled from the bag list.
        bool isNeed = false;
        bool isWeapon = false, isHelmet = false, isClothes = false, isGlove = false;
        bool isPants = false, isShoe = false, isNecklace = false, isSpecial = false;
        //当前英雄信息
        var mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        //所有装备列表
        var item = MainCtroller._instance.mEquipGoodsList;

        //武器
        if (heroInfo.m_weapon == null || (heroInfo.m_weapon != null && heroInfo.m_weapon.u_equipherouid == 0)) {
            isWeapon = GetHeroEquipEmptySlot((uint)EquipType.WEAPON, mHeroInfo, item);
        }
        //头盔
        if (heroInfo.m_helmet == null || (heroInfo.m_helmet != null && heroInfo.m_helmet.u_equipherouid == 0)) {
            isHelmet = GetHeroEquipEmptySlot((uint)EquipType.HELMET, mHeroInfo, item);
        }
        //衣服
        if (heroInfo.m_clothes == null || (heroInfo.m_clothes != null && heroInfo.m_clothes.u_equipherouid == 0)) {
            isClothes = GetHeroEquipEmptySlot((uint)EquipType.CLOTHES, mHeroInfo, item);
        }
        //手套
        if (heroInfo.m_glove == null || (heroInfo.m_glove != null && heroInfo.m_glove.u_equipherouid == 0)) {
            isGlove = GetHeroEquipEmptySlot((uint)EquipType.GLOVE, mHeroInfo, item);
        }
        //裤子
        if (heroInfo.m_pants == null || (heroInfo.m_pants != null && heroInfo.m_pants.u_equipherouid == 0)) {
            isPants = GetHeroEquipEmptySlot((uint)EquipType.PANTS, mHeroInfo, item);
        }
        //鞋子
        if (heroInfo.m_shoe == null || (heroInfo.m_shoe != null && heroInfo.m_shoe.u_equipherouid == 0)) {
            isShoe = GetHeroEquipEmptySlot((uint)EquipType.SHOES, mHeroInfo, item);
        }
        //项链
        if (heroInfo.m_necklace == null || (heroInfo.m_necklace != null && heroInfo.m_necklace.u_equipherouid == 0)) {
            isNecklace = GetHeroEquipEmptySlot((uint)EquipType.NECKLACE, mHeroInfo, item);
        }
        //徽章
        if (heroInfo.m_special == null || (heroInfo.m_special != null && heroInfo.m_special.u_equipherouid == 0)) {
            isSpecial = GetHeroEquipEmptySlot((uint)EquipType.BADGE, mHeroInfo, item);
        }

        if (isWeapon || isHelmet || isClothes || isGlove || isPants || isShoe || isNecklace || isSpecial) {
            isNeed = true;
        }
        return isNeed;
    }
    //寻找装备栏位内是否有空位
    private bool GetHeroEquipEmptySlot(uint equipType, cylemex.HERO_INFO heroInfo, List<msgItemInfo> equipGoodsList) {

        // Checks the bag items in order and returns at the first one that is unworn, fits the hero
        // and matches the part; an empty list gives false. The item row is looked up for every
        // entry before the worn check.
        for (int i = 0; i < equipGoodsList.Count; i++) {
            cylemex.GOODSITEM_INFO _mGoods = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(equipGoodsList[i].u_itemid);
            //当前装备槽位没有装备
            if (equipGoodsList[i].u_equipherouid == 0) {
                //当前装备是通用类型的或者类型和当前英雄类型一致
                if (_mGoods.hero_type == 3 || _mGoods.hero_type == heroInfo.hero_type) {
                    //当前装备的槽位和要找的槽位一致
                    if (_mGoods.part == equipType) {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取是否符文强化
    /// </summary>
    /// <returns></returns>
    public bool WhetherRuneIntensify(msgHeroInfo heroInfo) {
        // Returns true at the first worn rune below level 15, skipping null entries and runes with
        // u_equipherouid 0; an empty rune list gives false.
        for (int i = 0; i < heroInfo.m_rune.Count; i++) {
            if (heroInfo.m_rune[i] != null && heroInfo.m_rune[i].u_equipherouid != 0 &&
                heroInfo.m_rune[i].u_level < 15) {
                return true;
            }
        }
        return false;
    }

    private bool RuneIsNeedIntensify(msgItemInfo itemInfo) {
        cylemex.GOODSITEM_INFO _mGoods = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
        // Uses the same level-15 threshold as WhetherRuneIntensify; the looked-up item row does
        // not affect the result.
        if (itemInfo.u_level < 15) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取是否符文穿戴
    /// </summary>
    /// <returns></returns>
    public bool WhetherRuneEquip(msgHeroInfo heroInfo) {
        bool isNeed = false;
        // Reads the level from MainCtroller's user info, not from mUserLevel.
        uint playerLevel = MainCtroller._instance.m_UserInfo.u_level;
        //所有符文背包的符文列表
        List<msgItemInfo> runeItemGoodsList = MainCtroller._instance.GetAllGoodsList((uint)GoodsType.RUNE, true);
        // Below level 30 the result stays false. From 30 to 39 only the first four rune slots are
        // checked, and from 40 all of them. A slot counts as empty when it is null or unworn, and
        // the only bag requirement is a non-empty rune list. For example, level 35 with slot 2
        // empty and one rune in the bag gives true.
        if (playerLevel >= 30 && playerLevel < 40) {
            for (int i = 0; i < 4; i++) {//当前英雄符文空背包位置
                msgItemInfo runeItemInfo = heroInfo.m_rune[i];
                if (runeItemInfo == null || (runeItemInfo != null && runeItemInfo.u_equipherouid == 0)) {
                    if (runeItemGoodsList.Count > 0) {
                        isNeed = true;
                        break;
                    }
                }
            }
        } else if (playerLevel >= 40) {
            for (int i = 0; i < heroInfo.m_rune.Count; i++) {//当前英雄符文空背包位置
                msgItemInfo runeItemInfo = heroInfo.m_rune[i];
                if (runeItemInfo == null || (runeItemInfo != null && runeItemInfo.u_equipherouid == 0)) {
                    if (runeItemGoodsList.Count > 0) {
                        isNeed = true;
                        break;
                    }
                }
            }
        }
        return isNeed;
    }

    #endregion

    /// <summary>
    /// 判断主线任务的所有开启条件是否都满足
    /// </summary>
    /// <param name="itemInfo"></param>
    public bool GetMainLineType(cylemex.PRIMARY_PATH itemInfo) {
        // open_type "1;5" becomes [1, 5], and condition i reads the i-th segment of type_value, so
        // type_value needs at least as many segments. A non-integer segment makes int.Parse throw
        // FormatException.
        int[] mOpenType = Array.ConvertAll<string, int>(itemInfo.open_type.Split(';'), int.Parse);
        List<bool> mIsTask = new List<bool>();
        // Every condition is evaluated even after one fails, so each one still saves its guide
        // heroes; the row passes only when none of them is false.
        for (int i = 0; i < mOpenType.Length; i++) {
            mIsTask.Add(GetMainLineType(itemInfo, mOpenType[i], i));
        }

        if (mIsTask.Contains(false)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 判断单个开启条件是否满足
    /// </summary>
    /// <param name="itemInfo"></param>
    private bool GetMainLineType(cylemex.PRIMARY_PATH itemInfo, int type, int index) {
        bool isTask = false;
        // The player level comes from MainCtroller's user info, not from mUserLevel.
        uint mPlayerLevel = MainCtroller._instance.m_UserInfo.u_level;
        //1：人物等级；2.NUm名该角色等级达到Lv；3.所有Num名角色未拥有；
        uint mTypeValue = uint.Parse(itemInfo.type_value.Split(';')[index]);
        switch (type) {
            case 1://人物等级
                if (mPlayerLevel >= mTypeValue) {
                    isTask = true;
                }
                break;
            case 2://是否存在该角色
                // Passes when the player owns a hero with this id and some copy can level up or
                // star up. Every copy with this id in MainCtroller's hero dictionary is then saved
                // under TOneHero, whichever copy qualified.
                if (Singleton<MainLineTaskManager>.Instance.WhetherMayT1Hero(mTypeValue)) {//T1英雄卡
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayUpLevel(null, mTypeValue) || //升级
                         Singleton<MainLineTaskManager>.Instance.WhetherMayUpStar(null, mTypeValue)) {  //升星
                        isTask = true;
                        foreach (var item in MainCtroller._instance.AllHeroInfoDic) {
                            if (item.Value.u_heroid == mTypeValue) {
                                Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.TOneHero, item.Value);
                            }
                        }
                    }
                }
                break;
            case 3://是否存在该角色
                // Passes only while no owned hero has this id.
                if (!Singleton<MainLineTaskManager>.Instance.WhetherMayT1Hero(mTypeValue)) {//T1英雄卡
                    isTask = true;
                }
                break;
            case 4://是否可升星
                // Cases 4 to 13 share one shape: the condition passes if any team hero qualifies,
                // and every qualifying hero, not only the first, is saved under the matching task
                // type. mTypeValue is not consulted, and with an empty team these cases fail.
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayUpStar(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpStar, mCombatTeam[i]);
                    }
                }
                break;
            case 5://是否可升级
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayUpLevel(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpLevel, mCombatTeam[i]);
                    }
                }
                break;
            case 6://是否可技能升级
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMaySkillUp(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpSkillLevel, mCombatTeam[i]);
                    }
                }
                break;
            case 7://是否超级进化
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayOvergild(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpOvergild, mCombatTeam[i]);
                    }
                }
                break;
            case 8://是否可吞噬
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayDevour(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpDevour, mCombatTeam[i]);
                    }
                }
                break;
            case 9://是否装备合成
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayEquipCompound(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpEquipCompound, mCombatTeam[i]);
                    }
                }
                break;
            case 10://是否装备可以升级
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayEquipUpLevel(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpEquipLevel, mCombatTeam[i]);
                    }
                }
                break;
            case 11://是否装备可以穿戴
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherMayEquip(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpEquipNull, mCombatTeam[i]);
                    }
                }
                break;
            case 12://是否可符文强化
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherRuneIntensify(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpRuneIntensify, mCombatTeam[i]);
                    }
                }
                break;
            case 13://是否可符文穿戴
                for (int i = 0; i < mCombatTeam.Count; i++) {
                    if (Singleton<MainLineTaskManager>.Instance.WhetherRuneEquip(mCombatTeam[i])) {
                        isTask = true;
                        Singleton<MainLineTaskManager>.Instance.SaveCombatTeamGuideInfo(MainLineTaskItemType.UpRuneNull, mCombatTeam[i]);
                    }
                }
                break;
            case 14://是否可玩家升级
                // The reverse of case 1: passes only while the player level is still below the
                // value.
                if (mPlayerLevel < mTypeValue) {
                    isTask = true;
                }
                break;
            case 15://是否可冲穴
                // Types 15 to 17, and any unlisted type, leave the result false, so a row that
                // uses them never passes.
                break;
            case 16://是否破军
                break;
            case 17://是否内力
                break;

        }
        return isTask;
    }
}

/*
 * Turns protobuf-serialized configuration tables, shipped as Unity TextAssets under DataConfig/,
 * into in-memory dictionaries and serves typed row lookups from them. Every table goes through
 * ReadDataConfig, which deserializes a whole *_ARRAY wrapper; a Load method then copies its items
 * into one public dictionary, keyed by a column chosen per table. Init fills five tables up front,
 * and every other table is filled by the first getter that finds its dictionary empty. Most
 * getters reload only an empty dictionary, so a filled table stays cached for the life of this
 * instance. A missing key usually logs through Debug.LogError and returns null rather than
 * throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using Object = UnityEngine.Object;
using cylemex;
/// <summary>
/// Getters return the row object stored in the dictionary, and the list getters copy only
/// references, so changing a returned row changes what every later lookup sees. The dictionaries
/// are public fields. The lazy getters only test whether a dictionary is empty, so rows added from
/// outside before the first getter call stop that table from loading at all.
/// </summary>
public class ExcelReadManager : Singleton<ExcelReadManager>
{
    /// <summary>
    /// The only string-keyed table: rows are keyed by their KEY field, and Init fills it eagerly
    /// through LoadDescribeText.
    /// </summary>
    public Dictionary<string, DESCRIBE_TEXT> DescribeTextDic = new Dictionary<string, DESCRIBE_TEXT>();
    /// <summary>
    /// Keyed by each row's level column rather than an id; EquipMaxLevel derives its result from
    /// these keys.
    /// </summary>
    public Dictionary<uint, EQUIPLEVEL> EquipLevelDic = new Dictionary<uint, EQUIPLEVEL>();
    public Dictionary<uint, GOODSITEM_INFO> ItemInfoDic = new Dictionary<uint, GOODSITEM_INFO>();
    public Dictionary<uint, EQUIPMERGE> EquipComposeDic = new Dictionary<uint, EQUIPMERGE>();
    /// <summary>
    /// Rows of the send table, keyed by their id field and read through GetDispatchInfoByID.
    /// </summary>
    public Dictionary<uint, SEND> DispatchDic = new Dictionary<uint, SEND>();
    public Dictionary<uint, USERLEVEL> UserLevelDic = new Dictionary<uint, USERLEVEL>();
    /// <summary>
    /// Keyed by id for GetHeadImageByid, and scanned in full by GetHeadImageByType, which filters
    /// on each row's type field.
    /// </summary>
    public Dictionary<uint, IMAGE> HeadImageDic = new Dictionary<uint, IMAGE>();
    public Dictionary<uint, MAP_INFO> MapInfoDic = new Dictionary<uint, MAP_INFO>();
    public Dictionary<uint, MONSTER_INFO> MonsterInfoDic = new Dictionary<uint, MONSTER_INFO>();
    public Dictionary<uint, SKILL_INFO> SkillInfoDic = new Dictionary<uint, SKILL_INFO>();
    public Dictionary<uint, EFFECT> EffectInfoDic = new Dictionary<uint, EFFECT>();
    public Dictionary<uint, SCENARIO> DialogInfoDic = new Dictionary<uint, SCENARIO>();
    public Dictionary<uint, FLOOR> FloorInfoDic = new Dictionary<uint, FLOOR>();
    /// <summary>
    /// One daily_weekly_quest table feeds both this dictionary and the next one: rows with type 0
    /// land here, rows with type 1 in WeekDailyWeeklyQuest, and rows of any other type are dropped.
    /// The two are separate key spaces, so the same id may appear in both.
    /// </summary>
    public Dictionary<uint, DAILY_WEEKLY_QUEST> DayDailyWeeklyQuest = new Dictionary<uint, DAILY_WEEKLY_QUEST>();
    public Dictionary<uint, DAILY_WEEKLY_QUEST> WeekDailyWeeklyQuest = new Dictionary<uint, DAILY_WEEKLY_QUEST>();
    public Dictionary<uint, ACTIVEMAP> ActiveMapInfoDic = new Dictionary<uint, ACTIVEMAP>();
    /// <summary>
    /// Keyed by each row's mapid column, like FloorInfoDic and ActiveMapInfoDic.
    /// </summary>
    public Dictionary<uint, MODELSIZE> ModelSizeInfoDic = new Dictionary<uint, MODELSIZE>();
    public Dictionary<uint, SKILLADD> SkillAddInfoDic = new Dictionary<uint, SKILLADD>();
    public Dictionary<uint, ACTIVITY> ActivityInfoDic = new Dictionary<uint, ACTIVITY>();
    /// <summary>
    /// Keyed by activity_id rather than an id column, so GetActivitySetById expects that value.
    /// </summary>
    public Dictionary<uint, ACTIVITY_SET> ActivitySetDic = new Dictionary<uint, ACTIVITY_SET>();
    public Dictionary<uint, DOLL> DollInfoDic = new Dictionary<uint, DOLL>();
    public Dictionary<uint, TOKENSHOP> TokenShopDic = new Dictionary<uint, TOKENSHOP>();
    public Dictionary<uint, ITEMSHOP> ItemShopDic = new Dictionary<uint, ITEMSHOP>();
    /// <summary>
    /// Keyed by pool_id; GambleDic is keyed separately by ID and is filtered on its own pool field
    /// by GetGambleInfosByPool.
    /// </summary>
    public Dictionary<uint, GAMBLE_SET> GambleSetDic = new Dictionary<uint, GAMBLE_SET>();
    public Dictionary<uint, GAMBLE> GambleDic = new Dictionary<uint, GAMBLE>();
    public Dictionary<uint, CHAPTER> ChapterDic = new Dictionary<uint, CHAPTER>();
    public Dictionary<uint, REWARD> RewardDic = new Dictionary<uint, REWARD>();
    public Dictionary<uint, SETTING> SettingDic = new Dictionary<uint, SETTING>();
    public Dictionary<uint, ACHIEVE> AchieveDic = new Dictionary<uint, ACHIEVE>();
    public Dictionary<uint, HERO_INFO> HeroInfoDic = new Dictionary<uint, HERO_INFO>();
    public Dictionary<uint, HEROLEVEL> HeroLevelDic = new Dictionary<uint, HEROLEVEL>();
    public Dictionary<uint, HEROMERGE> HeroMegerDic = new Dictionary<uint, HEROMERGE>();
    public Dictionary<uint, SKILLLEVEL> HeroSkillLevelDic = new Dictionary<uint, SKILLLEVEL>();
    public Dictionary<uint, HEROGOLD> HeroGoldDic = new Dictionary<uint, HEROGOLD>();
    /// <summary>
    /// The only table keyed by int, so GetHeroEatByLevel takes an int; the keys come from each
    /// heroeat row's id field.
    /// </summary>
    public Dictionary<int, HEROEAT> HeroEatDic = new Dictionary<int, HEROEAT>();
    public Dictionary<uint, FETTER> HeroFetterDic = new Dictionary<uint, FETTER>();
    public Dictionary<uint, RUNELEVEL> RuneLevelDic = new Dictionary<uint, RUNELEVEL>();
    public Dictionary<uint, SUIT> SuitDic = new Dictionary<uint, SUIT>();
    public Dictionary<uint, RUNE> RuneDic = new Dictionary<uint, RUNE>();
    /// <summary>
    /// Keyed by rankid; its loader replaces entries for repeated keys instead of throwing, unlike
    /// most of the later tables.
    /// </summary>
    public Dictionary<uint, ARENARANK> ArenaDic = new Dictionary<uint, ARENARANK>();
    public Dictionary<uint, PRIMARY_PATH> MainLineTaskDic = new Dictionary<uint, PRIMARY_PATH>();
    public Dictionary<uint, ROGUELIKE> RogueLikeDic = new Dictionary<uint, ROGUELIKE>();
    public Dictionary<uint, PVPROBOT> PvpRobotDic = new Dictionary<uint, PVPROBOT>();
    public Dictionary<uint, GUILDBUFF> GuildBuffDic = new Dictionary<uint, GUILDBUFF>();
    /// <summary>
    /// GuildBuildDic, GuildLevelDic, GuildSignDic, GuildSignAwardDic and GuildPropertyLevelDic are
    /// all keyed by each row's level field, so their getters' id argument is matched against that
    /// level.
    /// </summary>
    public Dictionary<uint, GUILDBUILD> GuildBuildDic = new Dictionary<uint, GUILDBUILD>();
    public Dictionary<uint, GUILDBUILDCOST> GuildBuildCostDic = new Dictionary<uint, GUILDBUILDCOST>();
    public Dictionary<uint, GUILDLEVEL> GuildLevelDic = new Dictionary<uint, GUILDLEVEL>();
    public Dictionary<uint, GUILDSIGN> GuildSignDic = new Dictionary<uint, GUILDSIGN>();
    public Dictionary<uint, GUILDPROPERTY> GuildPropertyDic = new Dictionary<uint, GUILDPROPERTY>();
    public Dictionary<uint, GUILDPROPERTYLEVEL> GuildPropertyLevelDic = new Dictionary<uint, GUILDPROPERTYLEVEL>();
    /// <summary>
    /// Returned as the live dictionary by GetGuildSignAwardDic, so outside changes to that
    /// reference alter this cache.
    /// </summary>
    public Dictionary<uint, GUILDSIGNREWARD> GuildSignAwardDic = new Dictionary<uint, GUILDSIGNREWARD> ();
    /// <summary>
    /// Keyed by taskid; GetGuildTasks returns this dictionary itself, not a copy.
    /// </summary>
    public Dictionary<uint, GUILDTASK> GuildTaskDic = new Dictionary<uint, GUILDTASK>();
    public Dictionary<uint, GUILDBOSSRANK> GuildBossRankDic = new Dictionary<uint, GUILDBOSSRANK>();
    public Dictionary<uint, GUILDBOSS> GuildBossDic = new Dictionary<uint, GUILDBOSS>();
    public Dictionary<uint, GUILDMAP> GuildMapDic = new Dictionary<uint, GUILDMAP>();
    public Dictionary<uint, NEWPLAYER> NoviceGuideDic = new Dictionary<uint, NEWPLAYER>();
    public Dictionary<uint, GODDESSLEVEL> GoddessLevelDic = new Dictionary<uint, GODDESSLEVEL>();
    public Dictionary<uint, GODDESS> GoddessDic = new Dictionary<uint, GODDESS>();
    public Dictionary<uint, JEU> JeuDic = new Dictionary<uint, JEU>();
    /// <summary>
    /// Cache for GetGuildProperty: filled once from GuildPropertyDic and then returned as the same
    /// instance on every call, so all callers share one list and any of them can alter it.
    /// </summary>
    List<GUILDPROPERTY> target = new List<GUILDPROPERTY>();
    /// <summary>
    /// Does nothing; every dictionary starts empty through its field initializer, and no table is
    /// read until Init or a getter runs.
    /// </summary>
    public ExcelReadManager()
    {
    }
    /// <summary>
    /// 加载本地固定表格
    /// </summary>
    public void Init()
    {
        // Loads five tables eagerly; the rest wait for a first getter call. LoadRewardDic and
        // LoadMonsterInfoDic use Dictionary.Add with no emptiness check, so a second Init, or an
        // Init after GetRewardByID or GetMonsterInfoByID has already filled those tables, throws
        // ArgumentException on the first repeated key and skips the loads after it. The hero, map
        // and describe_text loaders replace entries and tolerate repeats.
        LoadHeroInfoDic ();
        LoadMapInfoDic ();
        LoadRewardDic ();
        LoadMonsterInfoDic ();
        LoadDescribeText ();
    }
    /// <summary>
    /// 读取表格文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private T ReadDataConfig<T> (string fileName)
    {
        // Resolves the asset as DataConfig/<fileName>, e.g. "hero_info" becomes
        // "DataConfig/hero_info". If the loader hands back null for a missing asset, the bytes
        // access on the next line throws NullReferenceException, so every table name passed here
        // must exist under that folder.
        var textAsset = ResourcesLoader.Load<TextAsset>(string.Format("DataConfig/{0}", fileName));
        // Exposes the entire byte array of the asset, from offset 0 to its full length, as the
        // stream the protobuf reader consumes.
        var stream = new MemoryStream(textAsset.bytes, 0, textAsset.bytes.Length);
        // protobuf-net reads the whole stream into one root object of type T; each T used in this
        // class is an *_ARRAY wrapper whose items list the loaders walk. Bytes that don't fit T's
        // contract make the serializer throw, and since no loader adds anything before this
        // returns, the target dictionary is left as it was.
        var dataArray = Serializer.Deserialize<T> (stream);
        // The wrapper is not kept: only the rows the caller copies out survive, so each call reads
        // and parses the asset again.
        return dataArray;
    }
    #region 通用
    /// <summary>
    /// Gives the display string for a describe_text key, or string.Empty whenever the lookup yields
    /// null (a null, empty or "0" key, or a key absent from the table), so this method never
    /// returns null.
    /// </summary>
    public string GetTextStringByKey(string key)
    {
        var describeText = GetDescribeTextByKey(key);
        if (describeText != null)
        {
            // The row's CN field is turned into the returned string by
            // DataReadManager.BytesGetString; the conversion itself happens there.
            return DataReadManager.BytesGetString(describeText.CN);
        }
        return string.Empty;
    }
    /// <summary>
    /// Lazy lookup behind GetTextStringByKey that returns the stored row or null. Its three steps
    /// (fast path, load only when empty, log on miss) are repeated by nearly every getter below.
    /// </summary>
    public DESCRIBE_TEXT GetDescribeTextByKey(string key)
    {
        // "0" counts as no key: null comes back before any load, and nothing is logged, unlike a
        // real miss further down.
        if (string.IsNullOrEmpty(key) || key == "0")
        {
            return null;
        }

        // Fast path: it needs both a filled dictionary and a present key, so any miss drops into
        // the branch below.
        if (DescribeTextDic.Count != 0 && DescribeTextDic.ContainsKey(key))
        {
            return DescribeTextDic[key];
        }
        else
        {
            // The table is read only while the dictionary is still empty; a filled dictionary is
            // never reloaded here, so a key absent from the asset is logged again on every call.
            if (DescribeTextDic.Count == 0)
            {
                LoadDescribeText();
            }
            if (!DescribeTextDic.ContainsKey(key))
            {
                Debug.LogError("describe_text is Error! Errorkey = " + key);
                return null;
            }
            else
            {
                return DescribeTextDic[key];
            }
        }
    }

    /// <summary>
    /// 加载describe_text表格数据
    /// </summary>
    public void LoadDescribeText()
    {
        // Copies each row in under its KEY, replacing an existing entry instead of adding, so a
        // repeated KEY keeps the last row, and calling this again (Init calls it, and
        // GetDescribeTextByKey may too) refreshes values without throwing.
        var  dataArray = ReadDataConfig<DESCRIBE_TEXT_ARRAY>("describe_text");
        foreach (var item in dataArray.items)
        {
            if (DescribeTextDic.ContainsKey(item.KEY))
            {
                DescribeTextDic[item.KEY] = item;
            }
            else
            {
                DescribeTextDic.Add(item.KEY, item);
            }
        }
    }
    #endregion

    /// <summary>
    /// 获取装备最大等级
    /// </summary>
    /// <returns></returns>
    public uint EquipMaxLevel()
    {
        // Fills the table first when it is empty; if it is still empty afterwards, the loop below
        // never runs and 0 is returned.
        if (EquipLevelDic.Count <= 0)
        {
            LoadEquipLevel();
        }
        uint topmaxLevel = 0;
        // Each pass overwrites the result, so only the key enumerated last counts: keys enumerated
        // as 1, 2, 3 give 3 + 1 = 4. The value follows the dictionary's enumeration order, not the
        // largest key.
        foreach (uint level in EquipLevelDic.Keys)
        {
            topmaxLevel = level + 1;
        }
        return topmaxLevel;
    }
    /// <summary>
    /// The id argument is matched against the equipment level column, the key LoadEquipLevel uses.
    /// </summary>
    public EQUIPLEVEL GetEquipLevelByID(uint id)
    {
        if (EquipLevelDic.Count != 0 && EquipLevelDic.ContainsKey(id))
        {
            return EquipLevelDic[id];
        }
        else
        {
            if (EquipLevelDic.Count == 0)
            {
                LoadEquipLevel();
            }
            if (!EquipLevelDic.ContainsKey(id))
            {
                Debug.LogError("equiplevel is Error! Errorid = " + id);
                return null;
            }
            else
            {
                return EquipLevelDic[id];
            }
        }
    }
    /// <summary>
    /// 加载装备等级数据
    /// </summary>
    public void LoadEquipLevel()
    {
        // Keys by level and replaces existing entries, so it can be called again without throwing;
        // a repeated level in the asset keeps the later row.
        var dataArray = ReadDataConfig<EQUIPLEVEL_ARRAY>("equiplevel");
        foreach (var item in dataArray.items)
        {
            if (EquipLevelDic.ContainsKey(item.level))
            {
                EquipLevelDic[item.level] = item;
            }
            else
            {
                EquipLevelDic.Add(item.level, item);
            }
        }
    }
    /// <summary>
    /// Item rows keyed by ID; a miss logs the id and returns null, so callers must check the result
    /// before using it.
    /// </summary>
    public GOODSITEM_INFO GetItemInfoByID(uint id)
    {
        if (ItemInfoDic.Count != 0 && ItemInfoDic.ContainsKey(id))
        {
            return ItemInfoDic[id];
        }
        else
        {
            if (ItemInfoDic.Count == 0)
            {
                LoadItemInfo();
            }
            if (!ItemInfoDic.ContainsKey(id))
            {
                Debug.LogError("goodsitem_info is Error! Errorid = " + id);
                return null;
            }
            else
            {
                return ItemInfoDic[id];
            }
        }
    }
    /// <summary>
    /// 加载道具表
    /// </summary>
    public void LoadItemInfo()
    {
        // Replaces entries keyed by ID, so repeated calls and repeated IDs don't throw; the later
        // row wins.
        var dataArray = ReadDataConfig<GOODSITEM_INFO_ARRAY>("goodsitem_info");
        foreach (var item in dataArray.items)
        {
            if (ItemInfoDic.ContainsKey(item.ID))
            {
                ItemInfoDic[item.ID] = item;
            }
            else
            {
                ItemInfoDic.Add(item.ID, item);
            }
        }
    }

    /// <summary>
    /// Builds a new list on each call holding references to every merge row, in the dictionary's
    /// enumeration order; an empty table gives an empty list, never null.
    /// </summary>
    public List<EQUIPMERGE> GetAllEquipMerge()
    {
        if (EquipComposeDic.Count == 0)
        {
            LoadEquipCompose();
        }

        List<EQUIPMERGE> allEquipMerge = new List<EQUIPMERGE>();
        foreach (EQUIPMERGE equipCompose in EquipComposeDic.Values)
        {
            allEquipMerge.Add(equipCompose);
        }
        return allEquipMerge;
    }
    /// <summary>
    /// Same three-step lookup as GetItemInfoByID, against EquipComposeDic keyed by each row's id.
    /// </summary>
    public EQUIPMERGE GetEquipMergeByID(uint id)
    {
        if (EquipComposeDic.Count != 0 && EquipComposeDic.ContainsKey(id))
        {
            return EquipComposeDic[id];
        }
        else
        {
            if (EquipComposeDic.Count == 0)
            {
                LoadEquipCompose();
            }
            if (!EquipComposeDic.ContainsKey(id))
            {
                Debug.LogError("equipmerge is Error! Errorid = " + id);
                return null;
            }
            else
            {
                return EquipComposeDic[id];
            }
        }
    }
    /// <summary>
    /// 加载装备合成表
    /// </summary>
    public void LoadEquipCompose()
    {
        // Keys by id with replacement, so a repeated id keeps the later row and a second call
        // doesn't throw.
        var dataArray = ReadDataConfig<EQUIPMERGE_ARRAY>("equipmerge");
        foreach (var item in dataArray.items)
        {
            if (EquipComposeDic.ContainsKey(item.id))
            {
                EquipComposeDic[item.id] = item;
            }
            else
            {
                EquipComposeDic.Add(item.id, item);
            }
        }
    }
    /// <summary>
    /// 加载英雄数据
    /// </summary>
    public void LoadHeroInfoDic()
    {
        // Runs from Init; keys by id and replaces existing entries, so calling it again after Init
        // refreshes the rows instead of throwing.
        var dataArray = ReadDataConfig<HERO_INFO_ARRAY>("hero_info");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            if (HeroInfoDic.ContainsKey(dataArray.items[i].id))
            {
                HeroInfoDic[dataArray.items[i].id] = dataArray.items[i];
            }
            else
            {
                HeroInfoDic.Add(dataArray.items[i].id, dataArray.items[i]);
            }
        }
    }
    /// <summary>
    /// Keys.Count is the same as Count, so this is the usual lazy lookup; with Init already run,
    /// the load branch is reached only if hero_info produced no rows.
    /// </summary>
    public HERO_INFO GetHeroInfoByID(uint heroID)
    {
        if (HeroInfoDic.Keys.Count != 0 && HeroInfoDic.ContainsKey (heroID))
        {
            return HeroInfoDic[heroID];
        }
        else
        {
            if (HeroInfoDic.Count == 0)
            {
                LoadHeroInfoDic();
            }
            if (!HeroInfoDic.ContainsKey(heroID))
            {
                Debug.LogError("heroinfo is error ,id= " + heroID);
                return null;
            }
            else
            {
                return HeroInfoDic[heroID];
            }
        }
    }
    /// <summary>
    /// Returns every hero whose gilding equals the argument exactly, further filtered by star and
    /// order, where 0 for either means no filter on that field. The default gilding of 0 matches
    /// only rows whose gilding is 0, not all rows. A list is always returned, empty when nothing
    /// matches.
    /// </summary>
    public List<HERO_INFO> GetHeroInfoByCondition(uint star = 0, uint order = 0, uint gilding = 0)
    {
        List<HERO_INFO> heroList = new List<HERO_INFO>();
        if (HeroInfoDic.Count == 0)
        {
            LoadHeroInfoDic();
        }
        foreach (var item in HeroInfoDic)
        {
            if (item.Value.gilding == gilding)
            {
                // Four cases follow. For example, star 0 and order 2 keeps heroes with order 2;
                // star 5 and order 2 needs both to match; star 5 and order 0 falls to the final
                // else and checks star alone.
                if (star == 0 && order == 0)
                {
                    heroList.Add(item.Value);
                }
                else if(star == 0 && order != 0)
                {
                    if (item.Value.order == order)
                    {
                        heroList.Add(item.Value);
                    }
                }
                else if (star != 0 && order != 0)
                {
                    if (item.Value.order == order && item.Value.star == star)
                    {
                        heroList.Add(item.Value);
                    }
                }
                else
                {
                    if (item.Value.star == star)
                    {
                        heroList.Add(item.Value);
                    }
                }
            }
        }
        return heroList;
    }

    /// <summary>
    /// 加载关卡数据
    /// </summary>
    public void LoadMapInfoDic()
    {
        // Keys by mapid and replaces existing entries, so Init and a later lazy call can both run
        // it without throwing.
        var dataArray = ReadDataConfig<MAP_INFO_ARRAY>("map_info");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            if (MapInfoDic.ContainsKey(dataArray.items[i].mapid))
            {
                MapInfoDic[dataArray.items[i].mapid] = dataArray.items[i];
            }
            else
            {
                MapInfoDic.Add(dataArray.items[i].mapid, dataArray.items[i]);
            }

        }
    }
    /// <summary>
    /// Same three-step lookup against MapInfoDic; the argument is the mapid column.
    /// </summary>
    public MAP_INFO GetMapInfoByID(uint mapID)
    {
        if (MapInfoDic.Keys.Count != 0 && MapInfoDic.ContainsKey(mapID))
        {
            return MapInfoDic[mapID];
        }
        else
        {
            if (MapInfoDic.Count == 0)
            {
                LoadMapInfoDic();
            }
            if (!MapInfoDic.ContainsKey(mapID))
            {
                Debug.LogError("mapinfo is error ,id= " + mapID);
                return null;
            }
            else
            {
                return MapInfoDic[mapID];
            }
        }
    }

    /// <summary>
    /// With both arguments 0, the defaults, every map is returned. Otherwise a map must match
    /// chapterID and type at once, so one non-zero argument still requires the other field to be 0:
    /// chapterID 3 with type 0 returns only chapter-3 maps whose type_str is 0.
    /// </summary>
    public List<MAP_INFO> GetMapListByID(uint chapterID = 0, uint type = 0)
    {
        if (MapInfoDic.Count == 0)
        {
            LoadMapInfoDic();
        }
        List<MAP_INFO> mapList = new List<MAP_INFO>();
        foreach (var item in MapInfoDic.Values)
        {
            if (chapterID == 0 && type == 0)
            {
                mapList.Add(item);
            }
            else
            {
                if (item.chapterid == chapterID && item.type_str == type)
                {
                    mapList.Add(item);
                }
            }
        }
        // Returns null, not an empty list, when nothing matches or the table is empty, so callers
        // must null-check before iterating.
        if (mapList.Count <= 0)
        {
            return null;
        }
        return mapList;
    }

    /// <summary>
    /// 加载敌对怪物表
    /// </summary>
    public void LoadMonsterInfoDic()
    {
        // Keys by monsterid with Add and no emptiness check: a repeated monsterid in the asset, or
        // a call once the dictionary is filled (for example a second Init), throws
        // ArgumentException.
        var dataArray = ReadDataConfig<MONSTER_INFO_ARRAY>("monster_info");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            MonsterInfoDic.Add(dataArray.items[i].monsterid, dataArray.items[i]);
        }

    }
    /// <summary>
    /// After Init the dictionary is empty only if monster_info produced no rows or Init never ran,
    /// so only those cases reach the load branch.
    /// </summary>
    public MONSTER_INFO GetMonsterInfoByID(uint monsterID)
    {
        if (MonsterInfoDic.Keys.Count != 0 && MonsterInfoDic.ContainsKey(monsterID))
        {
            return MonsterInfoDic[monsterID];
        }
        else
        {
            if (MonsterInfoDic.Count == 0)
            {
                LoadMonsterInfoDic();
            }
            if (!MonsterInfoDic.ContainsKey(monsterID))
            {
                Debug.LogError("monsterinfo is error ,id= " + monsterID);
                return null;
            }
            else
            {
                return MonsterInfoDic[monsterID];
            }
        }
    }
    /// <summary>
    /// 加载技能表
    /// </summary>
    public void LoadSkillInfoDic()
    {
        // Public and unguarded: it uses Add, so it must only run while SkillInfoDic is empty,
        // which is the only time GetSkillInfoByID calls it.
        var dataArray = ReadDataConfig<SKILL_INFO_ARRAY>("skill_info");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            SkillInfoDic.Add(dataArray.items[i].ID, dataArray.items[i]);
        }
    }
    public SKILL_INFO GetSkillInfoByID(uint skillID)
    {
        // An id of 0 returns null straight away, before any load and without logging, unlike an
        // unknown non-zero id.
        if (skillID == 0) { return null; }

        if (SkillInfoDic.Keys.Count != 0 && SkillInfoDic.ContainsKey(skillID))
        {
            return SkillInfoDic[skillID];
        }
        else
        {
            if (SkillInfoDic.Count == 0)
            {
                LoadSkillInfoDic();
            }
            if (!SkillInfoDic.ContainsKey(skillID))
            {
                Debug.LogError("skillinfo is error ,id= " + skillID);
                return null;
            }
            else
            {
                return SkillInfoDic[skillID];
            }
        }
    }
    /// <summary>
    /// 加载技能特效表
    /// </summary>
    public void LoadEffectInfoDic()
    {
        // Same Add-based load as the skill table, keyed by ID; a repeated ID or a second call on a
        // filled dictionary throws ArgumentException.
        var dataArray = ReadDataConfig<EFFECT_ARRAY>("effect");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            EffectInfoDic.Add(dataArray.items[i].ID, dataArray.items[i]);
        }
    }
    /// <summary>
    /// Lazy lookup against EffectInfoDic; a miss logs the id and returns null.
    /// </summary>
    public EFFECT GetEffectInfoByID(uint effectID)
    {
        if (EffectInfoDic.Keys.Count != 0 && EffectInfoDic.ContainsKey(effectID))
        {
            return EffectInfoDic[effectID];
        }
        else
        {
            if (EffectInfoDic.Count == 0)
            {
                LoadEffectInfoDic();
            }
            if (!EffectInfoDic.ContainsKey(effectID))
            {
                Debug.LogError("heroinfo is error ,id= " + effectID);
                return null;
            }
            else
            {
                return EffectInfoDic[effectID];
            }
        }
    }
    /// <summary>
    /// 加载对话id数据
    /// </summary>
    public void LoadDialogInfoDic()
    {
        // Scenario rows keyed by id through Add; the same rule applies, so run it only while
        // DialogInfoDic is empty.
        var dataArray = ReadDataConfig<SCENARIO_ARRAY>("scenario");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            DialogInfoDic.Add(dataArray.items[i].id, dataArray.items[i]);
        }
    }
    /// <summary>
    /// The dialog id is matched against the scenario row's id column.
    /// </summary>
    public SCENARIO GetDialogInfoByID(uint dialogID)
    {
        if (DialogInfoDic.Keys.Count != 0 && DialogInfoDic.ContainsKey(dialogID))
        {
            return DialogInfoDic[dialogID];
        }
        else
        {
            if (DialogInfoDic.Count == 0)
            {
                LoadDialogInfoDic();
            }
            if (!DialogInfoDic.ContainsKey(dialogID))
            {
                Debug.LogError("dialogInfo is error ,id= " + dialogID);
                return null;
            }
            else
            {
                return DialogInfoDic[dialogID];
            }
        }
    }
    /// <summary>
    /// 获取相应地图所有世界关卡
    /// </summary>
    /// <param name="chapterid"></param>
    /// <returns></returns>
    public List<CHAPTER> GetChaptersByType(uint chapterid)
    {
        if (ChapterDic.Count == 0)
        {
            LoadChapterDic();
        }
        List<CHAPTER> chaptList = new List<CHAPTER>();
        // The chapter id must exist: on a miss GetChapterByID logs and returns null, and reading
        // ChapterInfo.type below then throws NullReferenceException.
        CHAPTER ChapterInfo = GetChapterByID(chapterid);
        foreach (var item in ChapterDic.Values)
        {
            // Collects every chapter that shares both type and world with the given one, the given
            // chapter included; a chapter with type 1 and world 2 yields all type-1, world-2
            // chapters in enumeration order.
            if (item.type == ChapterInfo.type && item.world == ChapterInfo.world)
            {
                chaptList.Add(item);
            }
        }
        return chaptList;
    }
    /// <summary>
    /// 通过ID获取章节
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CHAPTER GetChapterByID(uint id)
    {
        // Lookup also used by GetChaptersByType; a miss logs and returns null, which that caller
        // does not test for.
        if (ChapterDic.Keys.Count > 0 && ChapterDic.ContainsKey(id))
        {
            return ChapterDic[id];
        }
        else
        {
            if (ChapterDic.Count == 0)
            {
                LoadChapterDic();
            }
            if (!ChapterDic.ContainsKey(id))
            {
                Debug.LogError("Chapter is Error,id = " + id);
                return null;
            }
            else
            {
                return ChapterDic[id];
            }
        }
    }
    /// <summary>
    /// 加载章节表
    /// </summary>
    public void LoadChapterDic()
    {
        // Chapter rows keyed by ID through Add, so ChapterDic must be empty when this runs.
        var dataArray = ReadDataConfig<CHAPTER_ARRAY>("chapter");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            ChapterDic.Add(dataArray.items[i].ID, dataArray.items[i]);
        }
    }
    /// <summary>
    /// 通过ID获取奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public REWARD GetRewardByID(uint id)
    {
        // Reward is one of the Init tables, so after Init the load branch is reached only if the
        // reward asset held no rows.
        if (RewardDic.Keys.Count > 0 && RewardDic.ContainsKey(id))
        {
            return RewardDic[id];
        }
        else
        {
            if (RewardDic.Count == 0)
            {
                LoadRewardDic();
            }
            if (!RewardDic.ContainsKey(id))
            {
                Debug.LogError("reward is Error,id = " + id);
                return null;
            }
            else
            {
                return RewardDic[id];
            }
        }
    }
    /// <summary>
    /// 加载随机包裹表
    /// </summary>
    public void LoadRewardDic()
    {
        // Runs from Init; keyed by ID through Add, so it throws ArgumentException on a repeated ID
        // or when RewardDic is already filled.
        var dataArray = ReadDataConfig<REWARD_ARRAY>("reward");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            RewardDic.Add(dataArray.items[i].ID, dataArray.items[i]);
        }
    }
    /// <summary>
    /// 通过ID获取设置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SETTING GetSettingByID(uint id)
    {
        // Setting rows are looked up by their id column; a miss logs and returns null.
        if (SettingDic.Keys.Count > 0 && SettingDic.ContainsKey(id))
        {
            return SettingDic[id];
        }
        else
        {
            if (SettingDic.Count == 0)
            {
                LoadSettingDic();
            }
            if (!SettingDic.ContainsKey(id))
            {
                Debug.LogError("setting is Error,id = " + id);
                return null;
            }
            else
            {
                return SettingDic[id];
            }
        }
    }
    /// <summary>
    /// 加载设置表
    /// </summary>
    public void LoadSettingDic()
    {
        // Adds setting rows by id and checks nothing first, so it must only run while SettingDic
        // is empty.
        var dataArray = ReadDataConfig<SETTING_ARRAY>("setting");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            SettingDic.Add(dataArray.items[i].id, dataArray.items[i]);
        }
    }
    /// <summary>
    /// 加载英雄等级表
    /// </summary>
    public void LoadHeroLevel()
    {
        // Hero level rows keyed by their level column, through Add.
        var dataArray = ReadDataConfig<HEROLEVEL_ARRAY>("herolevel");
        foreach (var item in dataArray.items)
        {
            HeroLevelDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// 获取英雄等级数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public HEROLEVEL GetHeroLevelByID(uint id)
    {
        // The id argument is a level, matching the key chosen in LoadHeroLevel.
        if (HeroLevelDic.Count != 0 && HeroLevelDic.ContainsKey(id))
        {
            return HeroLevelDic[id];
        }
        else
        {
            if (HeroLevelDic.Count == 0)
            {
                LoadHeroLevel();
            }
            if (!HeroLevelDic.ContainsKey(id))
            {
                Debug.LogError("herolevel is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return HeroLevelDic[id];
            }
        }
    }
    /// <summary>
    /// 加载英雄合成表
    /// </summary>
    public void LoadHeroMeger()
    {
        // Heromerge rows keyed by ID through Add; a repeated ID or a call on a filled dictionary
        // throws ArgumentException.
        var dataArray = ReadDataConfig<HEROMERGE_ARRAY>("heromerge");
        foreach (var item in dataArray.items)
        {
            HeroMegerDic.Add(item.ID, item);
        }
    }
    /// <summary>
    /// 获取英雄合成表数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public HEROMERGE GetHeroMergeByID(uint id)
    {
        if (HeroMegerDic.Count != 0 && HeroMegerDic.ContainsKey(id))
        {
            return HeroMegerDic[id];
        }
        else
        {
            if (HeroMegerDic.Count == 0)
            {
                LoadHeroMeger();
            }
            if (!HeroMegerDic.ContainsKey(id))
            {
                Debug.LogError("heromerge is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return HeroMegerDic[id];
            }
        }
    }
    /// <summary>
    /// 加载技能等级表
    /// </summary>
    public void LoadHeroSkillLevel()
    {
        // Skill level rows keyed by level, not by skill, so GetHeroSkillLevel's argument is a
        // level value.
        var dataArray = ReadDataConfig<SKILLLEVEL_ARRAY>("skilllevel");
        foreach (var item in dataArray.items)
        {
            HeroSkillLevelDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// 获取英雄技能等级数据
    /// </summary>
    /// <param name="skillLevel"></param>
    /// <returns></returns>
    public SKILLLEVEL GetHeroSkillLevel(uint skillLevel)
    {
        if (HeroSkillLevelDic.Count != 0 && HeroSkillLevelDic.ContainsKey(skillLevel))
        {
            return HeroSkillLevelDic[skillLevel];
        }
        else
        {
            if (HeroSkillLevelDic.Count == 0)
            {
                LoadHeroSkillLevel();
            }
            if (!HeroSkillLevelDic.ContainsKey(skillLevel))
            {
                Debug.LogError("skilllevel is Error! Errorkey = " + skillLevel);
                return null;
            }
            else
            {
                return HeroSkillLevelDic[skillLevel];
            }
        }
    }
    /// <summary>
    /// 加载英雄突破表
    /// </summary>
    public void LoadHeroGoldByID()
    {
        // Takes no argument and loads the whole herogold table, keyed by ID through Add.
        var dataArray = ReadDataConfig<HEROGOLD_ARRAY>("herogold");
        foreach (var item in dataArray.items)
        {
            HeroGoldDic.Add(item.ID, item);
        }
    }
    /// <summary>
    /// 获取英雄突破数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public HEROGOLD GetHeroGoldByID(uint id)
    {
        if (HeroGoldDic.Count != 0 && HeroGoldDic.ContainsKey(id))
        {
            return HeroGoldDic[id];
        }
        else
        {
            if (HeroGoldDic.Count == 0)
            {
                LoadHeroGoldByID();
            }
            if (!HeroGoldDic.ContainsKey(id))
            {
                Debug.LogError("herogold is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return HeroGoldDic[id];
            }
        }
    }
    /// <summary>
    /// 加载英雄基础经验表
    /// </summary>
    public void LoadHeroEatByID()
    {
        // Loads the heroeat table keyed by each row's int id; GetHeroEatByLevel looks those keys
        // up with the value it calls a level.
        var dataArray = ReadDataConfig<HEROEAT_ARRAY>("heroeat");
        foreach (var item in dataArray.items)
        {
            HeroEatDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取英雄基础经验数据
    /// </summary>
    /// <param name="eatLevel"></param>
    /// <returns></returns>
    public HEROEAT GetHeroEatByLevel(int eatLevel)
    {
        // The int argument is compared with heroeat's id column; no conversion from uint takes
        // place anywhere on this path.
        if (HeroEatDic.Count != 0 && HeroEatDic.ContainsKey(eatLevel))
        {
            return HeroEatDic[eatLevel];
        }
        else
        {
            if (HeroEatDic.Count == 0)
            {
                LoadHeroEatByID();
            }
            if (!HeroEatDic.ContainsKey(eatLevel))
            {
                Debug.LogError("heroeat is Error! Errorkey = " + eatLevel);
                return null;
            }
            else
            {
                return HeroEatDic[eatLevel];
            }
        }
    }
    /// <summary>
    /// 加载英雄羁绊表
    /// </summary>
    public void LoadHeroFetterByID()
    {
        // Takes no argument; loads every fetter row keyed by id through Add.
        var dataArray = ReadDataConfig<FETTER_ARRAY>("fetter");
        foreach (var item in dataArray.items)
        {
            HeroFetterDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取英雄羁绊数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public FETTER GetHeroFetterByID(uint id)
    {
        if (HeroFetterDic.Count != 0 && HeroFetterDic.ContainsKey(id))
        {
            return HeroFetterDic[id];
        }
        else
        {
            if (HeroFetterDic.Count == 0)
            {
                LoadHeroFetterByID();
            }
            if (!HeroFetterDic.ContainsKey(id))
            {
                Debug.LogError("fetter is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return HeroFetterDic[id];
            }
        }
    }
    /// <summary>
    /// 加载神符等级表
    /// </summary>
    public void LoadRuneLevelByID()
    {
        // Rune level rows keyed by their level column through Add, so GetRuneLevelByID's argument
        // is a level.
        var dataArray = ReadDataConfig<RUNELEVEL_ARRAY>("runelevel");
        foreach (var item in dataArray.items)
        {
            RuneLevelDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// 获取神符等级表数据
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public RUNELEVEL GetRuneLevelByID(uint level)
    {
        if (RuneLevelDic.Count != 0 && RuneLevelDic.ContainsKey(level))
        {
            return RuneLevelDic[level];
        }
        else
        {
            if (RuneLevelDic.Count == 0)
            {
                LoadRuneLevelByID();
            }
            if (!RuneLevelDic.ContainsKey(level))
            {
                Debug.LogError("runelevel is Error! Errorkey = " + level);
                return null;
            }
            else
            {
                return RuneLevelDic[level];
            }
        }
    }
    /// <summary>
    /// 获取神符数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public RUNE GetRuneByID(uint id)
    {
        // Rune rows looked up by id; LoadRuneByID fills the table on first use only.
        if (RuneDic.Count != 0 && RuneDic.ContainsKey(id))
        {
            return RuneDic[id];
        }
        else
        {
            if (RuneDic.Count == 0)
            {
                LoadRuneByID();
            }
            if (!RuneDic.ContainsKey(id))
            {
                Debug.LogError("rune is Error! ErrorKey = " + id);
                return null;
            }
            else
            {
                return RuneDic[id];
            }
        }
    }
    /// <summary>
    /// 加载神符表
    /// </summary>
    public void LoadRuneByID()
    {
        // Takes no argument; loads the whole rune table keyed by id through Add.
        var dataArray = ReadDataConfig<RUNE_ARRAY>("rune");
        foreach (var item in dataArray.items)
        {
            RuneDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 加载套装表
    /// </summary>
    public void LoadSuitByID()
    {
        // Suit rows keyed by id through Add; only safe to repeat while SuitDic is empty.
        var dataArray = ReadDataConfig<SUIT_ARRAY>("suit");
        foreach (var item in dataArray.items)
        {
            SuitDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取套装数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SUIT GetSuitByID(uint id)
    {
        if (SuitDic.Count != 0 && SuitDic.ContainsKey(id))
        {
            return SuitDic[id];
        }
        else
        {
            if (SuitDic.Count == 0)
            {
                LoadSuitByID();
            }
            if (!SuitDic.ContainsKey(id))
            {
                Debug.LogError("suit is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return SuitDic[id];
            }
        }
    }
    /// <summary>
    /// 加载主线任务表
    /// </summary>
    public void LoadMainLineTaskByID()
    {
        // Main line task rows keyed by their primary_id column, so GetMainLineTaskByID expects
        // that value.
        var dataArray = ReadDataConfig<PRIMARY_PATH_ARRAY>("primary_path");
        foreach (var item in dataArray.items)
        {
            MainLineTaskDic.Add(item.primary_id, item);
        }
    }
    /// <summary>
    /// 获取主线任务数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public PRIMARY_PATH GetMainLineTaskByID(uint id)
    {
        if (MainLineTaskDic.Count != 0 && MainLineTaskDic.ContainsKey(id))
        {
            return MainLineTaskDic[id];
        }
        else
        {
            if (MainLineTaskDic.Count == 0)
            {
                LoadMainLineTaskByID();
            }
            if (!MainLineTaskDic.ContainsKey(id))
            {
                Debug.LogError("MainLineTask is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return MainLineTaskDic[id];
            }
        }
    }
    /// <summary>
    /// 获取地下城信息数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public FLOOR GetFloorInfoByID(uint id)
    {
        // The id argument is matched against the floor row's mapid column, the key LoadFloorInfo
        // uses.
        if (FloorInfoDic.Count != 0 && FloorInfoDic.ContainsKey(id))
        {
            return FloorInfoDic[id];
        }
        else
        {
            if (FloorInfoDic.Count == 0)
            {
                LoadFloorInfo();
            }
            if (!FloorInfoDic.ContainsKey(id))
            {
                Debug.LogError("floorInfo is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return FloorInfoDic[id];
            }
        }
    }
    /// <summary>
    /// 加载地下城信息表格
    /// </summary>
    public void LoadFloorInfo()
    {
        // Floor rows keyed by mapid through Add.
        var dataArray = ReadDataConfig<FLOOR_ARRAY>("floor");
        foreach (var item in dataArray.items)
        {
            FloorInfoDic.Add(item.mapid, item);
        }
    }
    /// <summary>
    /// 获取派遣数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SEND GetDispatchInfoByID(uint id)
    {
        // Same lookup against the send table, written without an else after the miss check.
        if (DispatchDic.Count != 0 && DispatchDic.ContainsKey(id))
        {
            return DispatchDic[id];
        }
        else
        {
            if (DispatchDic.Count == 0)
            {
                LoadDispatchInfo();
            }
            if (!DispatchDic.ContainsKey(id))
            {
                Debug.LogError("send is error errorKey = " + id);
                return null;
            }
            // Reached only when the key is present, so this indexer cannot throw
            // KeyNotFoundException.
            return DispatchDic[id];
        }
    }
    /// <summary>
    /// 加载派遣信息表格
    /// </summary>
    public void LoadDispatchInfo()
    {
        // Send rows keyed by id through Add; must run only while DispatchDic is empty.
        var dataArray = ReadDataConfig<SEND_ARRAY>("send");
        foreach (var item in dataArray.items)
        {
            DispatchDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取活动副本信息数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ACTIVEMAP GetActiveMapInfoByID(uint id)
    {
        if (ActiveMapInfoDic.Count != 0 && ActiveMapInfoDic.ContainsKey(id))
        {
            return ActiveMapInfoDic[id];
        }
        else
        {
            if (ActiveMapInfoDic.Count == 0)
            {
                LoadActiveMapInfo();
            }
            if (!ActiveMapInfoDic.ContainsKey(id))
            {
                Debug.LogError("ActiveMapInfo is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return ActiveMapInfoDic[id];
            }
        }
    }
    /// <summary>
    /// 加载活动副本信息表格
    /// </summary>
    public void LoadActiveMapInfo()
    {
        // Activity map rows keyed by mapid through Add, so GetActiveMapInfoByID expects a mapid.
        var dataArray = ReadDataConfig<ACTIVEMAP_ARRAY>("activemap");
        foreach (var item in dataArray.items)
        {
            ActiveMapInfoDic.Add(item.mapid, item);
        }
    }
    /// <summary>
    /// 获取模型信息数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public MODELSIZE GetModelSizeInfoByID(uint id)
    {
        // Looks up by the mapid column that LoadModelSizeInfo keys on, not by a model id.
        if (ModelSizeInfoDic.Count != 0 && ModelSizeInfoDic.ContainsKey(id))
        {
            return ModelSizeInfoDic[id];
        }
        else
        {
            if (ModelSizeInfoDic.Count == 0)
            {
                LoadModelSizeInfo();
            }
            if (!ModelSizeInfoDic.ContainsKey(id))
            {
                Debug.LogError("ModelSizeInfoDic is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return ModelSizeInfoDic[id];
            }
        }
    }
    /// <summary>
    /// 加载模型缩放
    /// </summary>
    public void LoadModelSizeInfo()
    {
        // Model size rows keyed by mapid through Add.
        var dataArray = ReadDataConfig<MODELSIZE_ARRAY>("modelsize");
        foreach (var item in dataArray.items)
        {
            ModelSizeInfoDic.Add(item.mapid, item);
        }
    }

    /// <summary>
    /// 获取技能增益表数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public SKILLADD GetSkillAddInfoByID(uint id)
    {
        // Same lazy steps as the other getters, except for the miss handling below.
        if (SkillAddInfoDic.Count != 0 && SkillAddInfoDic.ContainsKey(id))
        {
            return SkillAddInfoDic[id];
        }
        else
        {
            if (SkillAddInfoDic.Count == 0)
            {
                LoadSkillAddInfo();
            }
            if (!SkillAddInfoDic.ContainsKey(id))
            {
                // A miss here returns null without logging, unlike the other getters, so an absent
                // id leaves no trace in the log.
                return null;
            }
            else
            {
                return SkillAddInfoDic[id];
            }
        }
    }
    /// <summary>
    /// 加载技能增益表
    /// </summary>
    public void LoadSkillAddInfo()
    {
        // Skilladd rows keyed by ID through Add.
        var dataArray = ReadDataConfig<SKILLADD_ARRAY>("skilladd");
        foreach (var item in dataArray.items)
        {
            SkillAddInfoDic.Add(item.ID, item);
        }
    }
    /// <summary>
    /// 获取头像信息数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<IMAGE> GetHeadImageByType(uint type)
    {
        // The list is created before loading; an unmatched type gives an empty list, never null.
        List<IMAGE> imageList = new List<IMAGE>();
        if (HeadImageDic.Count <= 0)
        {
            LoadHeadImage();
        }
        foreach (var item in HeadImageDic.Values)
        {
            if (item.type == type)
            {
                imageList.Add(item);
            }
        }
        return imageList;
    }
    /// <summary>
    /// Head image lookup by id; shares LoadHeadImage with GetHeadImageByType.
    /// </summary>
    public IMAGE GetHeadImageByid(uint id)
    {
        if (HeadImageDic.Count != 0 && HeadImageDic.ContainsKey(id))
        {
            return HeadImageDic[id];
        }
        else
        {
            if (HeadImageDic.Count == 0)
            {
                LoadHeadImage();
            }
            if (!HeadImageDic.ContainsKey(id))
            {
                Debug.LogError("HeadImageDic is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return HeadImageDic[id];
            }
        }
    }
    /// <summary>
    /// Private, so only the two head-image getters call it, and both do so only while the
    /// dictionary is empty, which keeps its Add calls from meeting existing keys unless the asset
    /// repeats an id.
    /// </summary>
    private void LoadHeadImage()
    {
        var dataArray = ReadDataConfig<IMAGE_ARRAY>("image");
        foreach (var item in dataArray.items)
        {
            HeadImageDic.Add(item.id, item);
        }
    }
    public USERLEVEL GetUserLevelByLevel(uint id)
    {
        // Before any table access, the level is compared with the UserLevelMax string from
        // StringManager parsed as an int; equality returns null without loading or logging. The
        // string is parsed on every call, and int.Parse throws FormatException if it isn't an
        // integer. The uint and the int are both widened to long for the comparison, so a negative
        // setting never matches, and only that exact level short-circuits.
        if (id == int.Parse(StringManager.Instance.GetString("UserLevelMax")))
        {
            return null;
        }
        if (UserLevelDic.Count != 0 && UserLevelDic.ContainsKey(id))
        {
            return UserLevelDic[id];
        }
        else
        {
            if (UserLevelDic.Count == 0)
            {
                LoadUserLevel();
            }
            if (!UserLevelDic.ContainsKey(id))
            {
                Debug.LogError("UserLevelDic is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return UserLevelDic[id];
            }
        }
    }
    /// <summary>
    /// Private and reached only from GetUserLevelByLevel while the dictionary is empty; keyed by
    /// level through Add.
    /// </summary>
    private void LoadUserLevel()
    {
        var dataArray = ReadDataConfig<USERLEVEL_ARRAY>("userlevel");
        foreach (var item in dataArray.items)
        {
            UserLevelDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// The list is new on each call and holds the stored doll rows in enumeration order; an empty
    /// table gives an empty list.
    /// </summary>
    public List<DOLL> GetAllDollInfo()
    {
        List<DOLL> allDollInfo = new List<DOLL> ();
        if (DollInfoDic.Count == 0)
        {
            LoadDollInfo();
        }
        foreach (DOLL doll in DollInfoDic.Values)
        {
            allDollInfo.Add(doll);
        }
        return allDollInfo;
    }
    public DOLL GetDollInfoById(uint id)
    {
        if (DollInfoDic.Count != 0 && DollInfoDic.ContainsKey(id))
        {
            return DollInfoDic[id];
        }
        else
        {
            if (DollInfoDic.Count == 0)
            {
                LoadDollInfo();
            }
            if (!DollInfoDic.ContainsKey(id))
            {
                Debug.LogError("DollInfoDic is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return DollInfoDic[id];
            }
        }
    }
    /// <summary>
    /// Private loader keyed by id through Add, called only by the two doll getters when DollInfoDic
    /// is empty.
    /// </summary>
    private void LoadDollInfo()
    {
        var dataArray = ReadDataConfig<DOLL_ARRAY>("doll");
        foreach (var item in dataArray.items)
        {
            DollInfoDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Uses Count &lt;= 0 instead of == 0; since Count is never negative the two checks behave the
    /// same.
    /// </summary>
    public ACTIVITY GetActivityInfoById(uint id)
    {
        if (ActivityInfoDic.Count != 0 && ActivityInfoDic.ContainsKey(id))
        {
            return ActivityInfoDic[id];
        }
        else
        {
            if (ActivityInfoDic.Count <= 0)
            {
                LoadActivityInfo();
            }
            if (!ActivityInfoDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("ActivityInfoDic is Error ...Errorid = {0}",id);
                return null;
            }
            else
            {
                return ActivityInfoDic[id];
            }
        }
    }
    /// <summary>
    /// Private loader for the activity table, keyed by id through Add.
    /// </summary>
    private void LoadActivityInfo()
    {
        var dataArray = ReadDataConfig<ACTIVITY_ARRAY>("activity");
        foreach (var item in dataArray.items)
        {
            ActivityInfoDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Returns a new list of every activity set row, loading the table first when it is empty.
    /// </summary>
    public List<ACTIVITY_SET> GetActivitySetList()
    {
        if (ActivitySetDic.Count <= 0)
        {
            LoadActivitySet();
        }
        List<ACTIVITY_SET> activitySetlist = new List<ACTIVITY_SET>();
        foreach (var item in ActivitySetDic.Values)
        {
            activitySetlist.Add(item);
        }
        return activitySetlist;
    }
    /// <summary>
    /// The id argument is compared against activity_id, the key LoadActivitySet uses.
    /// </summary>
    public ACTIVITY_SET GetActivitySetById(uint id)
    {
        if (ActivitySetDic.Count != 0 && ActivitySetDic.ContainsKey(id))
        {
            return ActivitySetDic[id];
        }
        else
        {
            if (ActivitySetDic.Count <= 0)
            {
                LoadActivitySet();
            }
            if (!ActivitySetDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("ActivitySetDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return ActivitySetDic[id];
            }
        }
    }
    /// <summary>
    /// Keys activity set rows by activity_id through Add.
    /// </summary>
    private void LoadActivitySet()
    {
        var dataArray = ReadDataConfig<ACTIVITY_SET_ARRAY>("activity_set");
        foreach (var item in dataArray.items)
        {
            ActivitySetDic.Add(item.activity_id, item);
        }
    }
    /// <summary>
    /// The id argument is a rankid, the key LoadArenaRankInfo chooses.
    /// </summary>
    public ARENARANK GetArenaRankInfoByID(uint id)
    {
        if (ArenaDic.Count != 0 && ArenaDic.ContainsKey(id))
        {
            return ArenaDic[id];
        }
        else
        {
            if (ArenaDic.Count == 0)
            {
                LoadArenaRankInfo();
            }
            if (!ArenaDic.ContainsKey(id))
            {
                Debug.LogError("ArenaDic is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return ArenaDic[id];
            }
        }
    }
    /// <summary>
    /// 加载竞技场排名表
    /// </summary>
    public void LoadArenaRankInfo()
    {
        // Keys by rankid and replaces existing entries, so a repeated rankid keeps the later row
        // and a second call doesn't throw.
        var dataArray = ReadDataConfig<ARENARANK_ARRAY>("arenarank");
        foreach (var item in dataArray.items)
        {
            if (ArenaDic.ContainsKey(item.rankid))
            {
                ArenaDic[item.rankid] = item;
            }
            else
            {
                ArenaDic.Add(item.rankid, item);
            }
        }
    }
    /// <summary>
    /// Token shop lookup by id with the usual lazy load and logged miss.
    /// </summary>
    public TOKENSHOP GetTokenShopInfo(uint id)
    {
        if (TokenShopDic.Count != 0 && TokenShopDic.ContainsKey(id))
        {
            return TokenShopDic[id];
        }
        else
        {
            if (TokenShopDic.Count <= 0)
            {
                LoadTokenShopInfo();
            }
            if (!TokenShopDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("TokenShopDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return TokenShopDic[id];
            }
        }
    }
    /// <summary>
    /// Private loader keyed by id through Add.
    /// </summary>
    private void LoadTokenShopInfo()
    {
        var dataArray = ReadDataConfig<TOKENSHOP_ARRAY>("tokenshop");
        foreach (var item in dataArray.items)
        {
            TokenShopDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Item shop lookup by id with the usual lazy load and logged miss.
    /// </summary>
    public ITEMSHOP GetItemShopInfo(uint id)
    {
        if (ItemShopDic.Count != 0 && ItemShopDic.ContainsKey(id))
        {
            return ItemShopDic[id];
        }
        else
        {
            if (ItemShopDic.Count <= 0)
            {
                LoadItemShopInfo();
            }
            if (!ItemShopDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("ItemShopDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return ItemShopDic[id];
            }
        }
    }
    /// <summary>
    /// Private loader keyed by id through Add.
    /// </summary>
    private void LoadItemShopInfo()
    {
        var dataArray = ReadDataConfig<ITEMSHOP_ARRAY>("itemshop");
        foreach (var item in dataArray.items)
        {
            ItemShopDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// The id argument is a pool_id, the key LoadGambleSetInfo uses.
    /// </summary>
    public GAMBLE_SET GetGambleSetInfo(uint id)
    {
        if (GambleSetDic.Count != 0 && GambleSetDic.ContainsKey(id))
        {
            return GambleSetDic[id];
        }
        else
        {
            if (GambleSetDic.Count <= 0)
            {
                LoadGambleSetInfo();
            }
            if (!GambleSetDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GambleSetDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GambleSetDic[id];
            }
        }
    }
    /// <summary>
    /// Returns a new list of every gamble set row in enumeration order.
    /// </summary>
    public List<GAMBLE_SET> GetGambleSetInfos()
    {
        if (GambleSetDic.Count <= 0)
        {
            LoadGambleSetInfo();
        }
        List<GAMBLE_SET> gambleset = new List<GAMBLE_SET>();
        foreach (var item in GambleSetDic.Values)
        {
            gambleset.Add(item);
        }
        return gambleset;

    }
    /// <summary>
    /// Private loader keyed by pool_id through Add, so a repeated pool_id in the asset throws
    /// ArgumentException.
    /// </summary>
    private void LoadGambleSetInfo()
    {
        var dataArray = ReadDataConfig<GAMBLE_SET_ARRAY>("gamble_set");
        foreach (var item in dataArray.items)
        {
            GambleSetDic.Add(item.pool_id, item);
        }
    }
    /// <summary>
    /// Gamble rows are looked up by their ID column.
    /// </summary>
    public GAMBLE GetGambleInfo(uint id)
    {
        if (GambleDic.Count != 0 && GambleDic.ContainsKey(id))
        {
            return GambleDic[id];
        }
        else
        {
            if (GambleDic.Count <= 0)
            {
                LoadGambleInfo();
            }
            if (!GambleDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GambleDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GambleDic[id];
            }
        }
    }
    /// <summary>
    /// Scans every gamble row and keeps those whose pool field equals the argument; the result is
    /// an empty list when none match.
    /// </summary>
    public List<GAMBLE> GetGambleInfosByPool(uint pool)
    {
        if (GambleDic.Count <= 0)
        {
            LoadGambleInfo();
        }
        List<GAMBLE> gamble = new List<GAMBLE>();
        foreach (var item in GambleDic.Values)
        {
            if (item.pool == pool)
            {
                gamble.Add(item);
            }
        }
        return gamble;

    }
    /// <summary>
    /// Private loader keyed by ID through Add.
    /// </summary>
    private void LoadGambleInfo()
    {
        var dataArray = ReadDataConfig<GAMBLE_ARRAY>("gamble");
        foreach (var item in dataArray.items)
        {
            GambleDic.Add(item.ID, item);
        }
    }
    public List<DAILY_WEEKLY_QUEST> GetTaskArray()
    {
        // Loads when either dictionary is empty. The loader fills both from one table through Add,
        // so the table needs at least one type-0 and one type-1 row: if one kind is absent, this
        // check stays true and the next load hits ArgumentException on ids already in the other
        // dictionary.
        if (DayDailyWeeklyQuest.Count <= 0 || WeekDailyWeeklyQuest.Count <= 0)
        {
            LoadDailyWeeklyQuestInfo();
        }
        List<DAILY_WEEKLY_QUEST> taskquestList = new List<DAILY_WEEKLY_QUEST>();
        // Daily rows come first and weekly rows after them, each group in its own dictionary's
        // enumeration order.
        foreach (var item in DayDailyWeeklyQuest.Values)
        {
            taskquestList.Add(item);
        }
        foreach (var item in WeekDailyWeeklyQuest.Values)
        {
            taskquestList.Add(item);
        }
        return taskquestList;
    }
    /// <summary>
    /// Daily lookup; loading goes through the shared loader, which fills the weekly dictionary at
    /// the same time.
    /// </summary>
    public DAILY_WEEKLY_QUEST GetDayDAILY_WEEKLY_QUESTByID(uint id)
    {
        if (DayDailyWeeklyQuest.Count != 0 && DayDailyWeeklyQuest.ContainsKey(id))
        {
            return DayDailyWeeklyQuest[id];
        }
        else
        {
            if (DayDailyWeeklyQuest.Count == 0)
            {
                LoadDailyWeeklyQuestInfo();
            }
            if (!DayDailyWeeklyQuest.ContainsKey(id))
            {
                Debug.LogError("DayDailyWeeklyQuest is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return DayDailyWeeklyQuest[id];
            }
        }
    }
    /// <summary>
    /// Weekly lookup; an empty weekly dictionary triggers the shared loader, which adds daily rows
    /// again.
    /// </summary>
    public DAILY_WEEKLY_QUEST GetWeekDAILY_WEEKLY_QUESTByID(uint id)
    {
        if (WeekDailyWeeklyQuest.Count != 0 && WeekDailyWeeklyQuest.ContainsKey(id))
        {
            return WeekDailyWeeklyQuest[id];
        }
        else
        {
            if (WeekDailyWeeklyQuest.Count == 0)
            {
                LoadDailyWeeklyQuestInfo();
            }
            if (!WeekDailyWeeklyQuest.ContainsKey(id))
            {
                Debug.LogError("WeekDailyWeeklyQuest is Error! Errorkey = " + id);
                return null;
            }
            else
            {
                return WeekDailyWeeklyQuest[id];
            }
        }
    }
    /// <summary>
    /// Public and unguarded; calling it once either dictionary holds rows throws ArgumentException
    /// on the first repeated id.
    /// </summary>
    public void LoadDailyWeeklyQuestInfo()
    {
        var dataArray = ReadDataConfig<DAILY_WEEKLY_QUEST_ARRAY>("daily_weekly_quest");
        foreach (var item in dataArray.items)
        {
            // Type 0 goes to the daily dictionary and type 1 to the weekly one; rows with any
            // other type are not stored anywhere.
            switch (item.type)
            {
                case 0:
                    DayDailyWeeklyQuest.Add(item.id, item);
                    break;
                case 1:
                    WeekDailyWeeklyQuest.Add(item.id, item);
                    break;
            }
        }
    }
    /// <summary>
    /// Copies every achievement row into a new list in enumeration order.
    /// </summary>
    public List<ACHIEVE> GetAchieveList()
    {
        if (AchieveDic.Count <= 0)
        {
            LoadAchieveInfo();
        }
        List<ACHIEVE> list = new List<ACHIEVE>();
        foreach (var item in AchieveDic)
        {
            list.Add(item.Value);
        }
        return list;
    }
    /// <summary>
    /// Achievement lookup; a miss logs through LogErrorFormat and returns null.
    /// </summary>
    public ACHIEVE GetAchieveInfosById(uint id)
    {
        if (AchieveDic.Count != 0 && AchieveDic.ContainsKey(id))
        {
            return AchieveDic[id];
        }
        else
        {
            if (AchieveDic.Count <= 0)
            {
                LoadAchieveInfo();
            }
            if (!AchieveDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("AchieveDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return AchieveDic[id];
            }
        }
    }
    public void LoadAchieveInfo()
    {
        // The guard makes repeat calls no-ops, so this public loader can be called at any time; a
        // table with no rows is read again on each call.
        if (AchieveDic.Count > 0)
        {
            return;
        }
        var dataArray = ReadDataConfig<ACHIEVE_ARRAY>("achieve");
        foreach (var item in dataArray.items)
        {
            AchieveDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Roguelike lookup by id with the usual lazy load and logged miss.
    /// </summary>
    public ROGUELIKE GetRogueLikeInfoById(uint id)
    {
        if (RogueLikeDic.Count != 0 && RogueLikeDic.ContainsKey(id))
        {
            return RogueLikeDic[id];
        }
        else
        {
            if (RogueLikeDic.Count <= 0)
            {
                LoadRogueLikeInfo();
            }
            if (!RogueLikeDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("RogueLikeDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return RogueLikeDic[id];
            }
        }
    }
    /// <summary>
    /// Roguelike rows keyed by id through Add; public and unguarded, so run it only while
    /// RogueLikeDic is empty.
    /// </summary>
    public void LoadRogueLikeInfo()
    {
        var dataArray = ReadDataConfig<ROGUELIKE_ARRAY>("roguelike");
        foreach (var item in dataArray.items)
        {
            RogueLikeDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Copies every guild buff row into a new list in enumeration order.
    /// </summary>
    public List<GUILDBUFF> GetGuildBuffInfoList()
    {
        if (GuildBuffDic.Count <= 0)
        {
            LoadGuildBuffInfo();
        }
        List<GUILDBUFF> guildBuilds = new List<GUILDBUFF>();
        foreach (var item in GuildBuffDic)
        {
            guildBuilds.Add(item.Value);
        }
        return guildBuilds;
    }
    public GUILDBUFF GetGuildBuffInfoById(uint id)
    {
        if (GuildBuffDic.Count != 0 && GuildBuffDic.ContainsKey(id))
        {
            return GuildBuffDic[id];
        }
        else
        {
            if (GuildBuffDic.Count <= 0)
            {
                LoadGuildBuffInfo();
            }
            if (!GuildBuffDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildBuffDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildBuffDic[id];
            }
        }
    }
    /// <summary>
    /// Guild buff rows keyed by ID through Add.
    /// </summary>
    public void LoadGuildBuffInfo()
    {
        var dataArray = ReadDataConfig<GUILDBUFF_ARRAY>("guildbuff");
        foreach (var item in dataArray.items)
        {
            GuildBuffDic.Add(item.ID, item);
        }
    }
    /// <summary>
    /// The id argument is a level, since LoadGuildBuildInfo keys by each row's level.
    /// </summary>
    public GUILDBUILD GetGuildBuildInfoById(uint id)
    {
        if (GuildBuildDic.Count != 0 && GuildBuildDic.ContainsKey(id))
        {
            return GuildBuildDic[id];
        }
        else
        {
            if (GuildBuildDic.Count <= 0)
            {
                LoadGuildBuildInfo();
            }
            if (!GuildBuildDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildBuildDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildBuildDic[id];
            }
        }
    }
    /// <summary>
    /// Guild build rows keyed by level through Add.
    /// </summary>
    public void LoadGuildBuildInfo()
    {
        var dataArray = ReadDataConfig<GUILDBUILD_ARRAY>("guildbuild");
        foreach (var item in dataArray.items)
        {
            GuildBuildDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// The id argument is a guild level, the key used by LoadGuildLevelInfo.
    /// </summary>
    public GUILDLEVEL GetGuildLevelInfoById(uint id)
    {
        if (GuildLevelDic.Count != 0 && GuildLevelDic.ContainsKey(id))
        {
            return GuildLevelDic[id];
        }
        else
        {
            if (GuildLevelDic.Count <= 0)
            {
                LoadGuildLevelInfo();
            }
            if (!GuildLevelDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildLevelDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildLevelDic[id];
            }
        }
    }
    /// <summary>
    /// Guild level rows keyed by level through Add.
    /// </summary>
    public void LoadGuildLevelInfo()
    {
        var dataArray = ReadDataConfig<GUILDLEVEL_ARRAY>("guildlevel");
        foreach (var item in dataArray.items)
        {
            GuildLevelDic.Add(item.level, item);
        }
    }
    public Dictionary<uint, GUILDTASK> GetGuildTasks()
    {
        if (GuildTaskDic.Count <= 0)
        {
            LoadGuildTaskInfo();
        }
        // Returns the cache dictionary itself, so adding or removing entries through the returned
        // reference changes what every later guild task lookup sees.
        return GuildTaskDic;
    }
    public GUILDTASK GetGuildTaskInfoById(uint id)
    {
        if (GuildTaskDic.Count != 0 && GuildTaskDic.ContainsKey(id))
        {
            return GuildTaskDic[id];
        }
        else
        {
            if (GuildTaskDic.Count <= 0)
            {
                LoadGuildTaskInfo();
            }
            if (!GuildTaskDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildTaskDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildTaskDic[id];
            }
        }
    }
    public void LoadGuildTaskInfo()
    {
        var dataArray = ReadDataConfig<GUILDTASK_ARRAY>("guildtask");
        foreach (var item in dataArray.items)
        {
            GuildTaskDic.Add(item.taskid, item);
        }
    }
    /// <summary>
    /// Copies every guild sign row into a new list in enumeration order.
    /// </summary>
    public List<GUILDSIGN> GetGuildSignList()
    {
        if (GuildSignDic.Count <= 0)
        {
            LoadGuildSignInfo();
        }
        List<GUILDSIGN> list = new List<GUILDSIGN>();
        foreach (var item in GuildSignDic.Values)
        {
            list.Add(item);
        }
        return list;
    }
    /// <summary>
    /// The id argument is a level, since guild sign rows are keyed by level.
    /// </summary>
    public GUILDSIGN GetGuildSignInfoById(uint id)
    {
        if (GuildSignDic.Count != 0 && GuildSignDic.ContainsKey(id))
        {
            return GuildSignDic[id];
        }
        else
        {
            if (GuildSignDic.Count <= 0)
            {
                LoadGuildSignInfo();
            }
            if (!GuildSignDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildSignDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildSignDic[id];
            }
        }
    }
    /// <summary>
    /// Guild sign rows keyed by level through Add.
    /// </summary>
    public void LoadGuildSignInfo()
    {
        var dataArray = ReadDataConfig<GUILDSIGN_ARRAY>("guildsign");
        foreach (var item in dataArray.items)
        {
            GuildSignDic.Add(item.level, item);
        }
    }
    public Dictionary<uint, GUILDSIGNREWARD> GetGuildSignAwardDic()
    {
        if (GuildSignAwardDic.Count <= 0)
        {
            LoadGuildSignAwardInfo();
        }
        // Returns the live dictionary rather than a copy, like GetGuildTasks.
        return GuildSignAwardDic;
    }
    public GUILDSIGNREWARD GetGuildSignAwardInfoById(uint id)
    {
        if (GuildSignAwardDic.Count != 0 && GuildSignAwardDic.ContainsKey(id))
        {
            return GuildSignAwardDic[id];
        }
        else
        {
            if (GuildSignAwardDic.Count <= 0)
            {
                LoadGuildSignAwardInfo();
            }
            if (!GuildSignAwardDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildSignAwardDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildSignAwardDic[id];
            }
        }
    }
    /// <summary>
    /// Sign reward rows keyed by level through Add.
    /// </summary>
    public void LoadGuildSignAwardInfo()
    {
        var dataArray = ReadDataConfig<GUILDSIGNREWARD_ARRAY>("guildsignreward");
        foreach (var item in dataArray.items)
        {
            GuildSignAwardDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// 加载公会boss排名
    /// </summary>
    public void LoadGuildBossRankInfoDic()
    {
        // Returns at once when the dictionary holds rows, so unlike the unguarded loaders above,
        // repeat calls don't throw.
        if (GuildBossRankDic.Count != 0)
        {
            return;
        }
        GUILDBOSSRANK_ARRAY dataArray = ReadDataConfig<GUILDBOSSRANK_ARRAY>("guildbossrank");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildBossRankDic.Add(dataArray.items[i].bossrankid, dataArray.items[i]);
        }
    }


    /// <summary>
    /// Boss rank lookup; its load call and the loader's own guard both require an empty dictionary.
    /// </summary>
    public GUILDBOSSRANK GetGuildBossRankInfoById(uint id)
    {
        if (GuildBossRankDic.Count != 0 && GuildBossRankDic.ContainsKey(id))
        {
            return GuildBossRankDic[id];
        }
        else
        {
            if (GuildBossRankDic.Count <= 0)
            {
                LoadGuildBossRankInfoDic();
            }
            if (!GuildBossRankDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildBossRankDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildBossRankDic[id];
            }
        }
    }
    /// <summary>
    /// Novice guide lookup by id with the usual lazy load and logged miss.
    /// </summary>
    public NEWPLAYER GetNoviceGuideInfoById(uint id)
    {
        if (NoviceGuideDic.Count != 0 && NoviceGuideDic.ContainsKey(id))
        {
            return NoviceGuideDic[id];
        }
        else
        {
            if (NoviceGuideDic.Count <= 0)
            {
                LoadNoviceGuideInfo();
            }
            if (!NoviceGuideDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("NoviceGuideDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return NoviceGuideDic[id];
            }
        }
    }
    public void LoadNoviceGuideInfo()
    {
        // Guarded like the other loaders from here down; repeat calls do nothing once rows exist.
        if (NoviceGuideDic.Count != 0)
        {
            return;
        }
        var dataArray = ReadDataConfig<NEWPLAYER_ARRAY>("newplayer");
        foreach (var item in dataArray.items)
        {
            NoviceGuideDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// Builds a new list of every novice guide row, loading the table first when empty.
    /// </summary>
    public List<NEWPLAYER> GetNoviceGuideList()
    {
        List<NEWPLAYER> temp = new List<NEWPLAYER>();
        if (NoviceGuideDic.Count <= 0)
        {
            LoadNoviceGuideInfo();
        }
        foreach (var item in NoviceGuideDic)
        {
            temp.Add(item.Value);
        }
        return temp;
    }
    /// <summary>
    /// 获取所有女神
    /// </summary>
    public List<GODDESS> GetGoddessInfoList()
    {
        // Builds a new list of every goddess row, loading the table first when empty.
        List<GODDESS> GoddessInfos = new List<GODDESS>();
        if (GoddessDic.Count <= 0)
        {
            LoadGoddessInfo();
        }
        foreach (var item in GoddessDic)
        {
            GoddessInfos.Add(item.Value);
        }
        return GoddessInfos;
    }
    /// <summary>
    /// 加载女神
    /// </summary>
    public void LoadGoddessInfo()
    {
        // Guard keeps repeat calls from re-adding rows; goddess rows are keyed by id.
        if (GoddessDic.Count != 0)
        {
            return;
        }
        var dataArray = ReadDataConfig<GODDESS_ARRAY>("goddess");
        foreach (var item in dataArray.items)
        {
            GoddessDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 女神升阶表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GODDESSLEVEL GetGoddessLevelInfoById(uint id)
    {
        // Loads first when the dictionary is empty, then does a single ContainsKey check; the
        // result matches the three-step form of the other getters.
        if (GoddessLevelDic.Count <= 0)
        {
            LoadGoddessLevelInfo();
        }
      
        if (GoddessLevelDic.ContainsKey(id))
        {
            return GoddessLevelDic[id];
        }
        else
        {
            Debug.LogErrorFormat("GoddessLevelDic is Error ...Errorid = {0}", id);
            return null;
        }
    }
    /// <summary>
    /// 加载女神升阶表
    /// </summary>
    public void LoadGoddessLevelInfo()
    {
        // Guarded loader; goddess level rows are keyed by level, so the getter's id argument is a
        // level.
        if (GoddessLevelDic.Count != 0)
        {
            return;
        }
        var dataArray = ReadDataConfig<GODDESSLEVEL_ARRAY>("goddesslevel");
        foreach (var item in dataArray.items)
        {
            GoddessLevelDic.Add(item.level, item);
        }
    }
    /// <summary>
    /// 加载巨匠
    /// </summary>
    public void LoadJeuInfo()
    {
        // Guarded loader; jeu rows are keyed by id through Add.
        if (JeuDic.Count != 0)

        {
            return;
        }
       var dataArray = ReadDataConfig<JEU_ARRAY>("jeu");
        foreach (var item in dataArray.items)
        {
            JeuDic.Add(item.id, item);
        }
    }
    /// <summary>
    /// 获取巨匠数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public JEU GetJeuInfoById(uint id)
    {
        // Jeu lookup with the usual lazy load and logged miss.
        if (JeuDic.Count != 0 && JeuDic.ContainsKey(id))
        {
            return JeuDic[id];
        }
        else
        {
            if (JeuDic.Count <= 0)
            {
                LoadJeuInfo();
            }
            if (!JeuDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("JeuDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return JeuDic[id];
            }
        }
    }

    /// <summary>
    /// 加载公会boss地图表
    /// </summary>
    public void LoadGuildBossInfoDic()
    {
        // Guarded loader; guild boss rows are keyed by mapid, so GetGuildBossInfoById expects a
        // mapid.
        if (GuildBossDic.Count != 0)
        {
            return;
        }
        GUILDBOSS_ARRAY dataArray = ReadDataConfig<GUILDBOSS_ARRAY>("guildboss");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildBossDic.Add(dataArray.items[i].mapid, dataArray.items[i]);
        }
    }

    /// <summary>
    /// Guild boss lookup; the id argument is a mapid.
    /// </summary>
    public GUILDBOSS GetGuildBossInfoById(uint id)
    {
        if (GuildBossDic.Count != 0 && GuildBossDic.ContainsKey(id))
        {
            return GuildBossDic[id];
        }
        else
        {
            if (GuildBossDic.Count <= 0)
            {
                LoadGuildBossInfoDic();
            }
            if (!GuildBossDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildBossDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildBossDic[id];
            }
        }
    }
    /// <summary>
    /// 加载pvp机器人对战表
    /// </summary>
    public void LoadPvpRobotInfoDic()
    {
        // Guarded loader; robot rows are keyed by robotid.
        if (PvpRobotDic.Count != 0)
        {
            return;
        }
        PVPROBOT_ARRAY dataArray = ReadDataConfig<PVPROBOT_ARRAY>("pvprobot");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            PvpRobotDic.Add(dataArray.items[i].robotid, dataArray.items[i]);
        }
    }

    /// <summary>
    /// Robot lookup by robotid with the usual lazy load and logged miss.
    /// </summary>
    public PVPROBOT GetPvpRobotInfoById(uint id)
    {
        if (PvpRobotDic.Count != 0 && PvpRobotDic.ContainsKey(id))
        {
            return PvpRobotDic[id];
        }
        else
        {
            if (PvpRobotDic.Count <= 0)
            {
                LoadPvpRobotInfoDic();
            }
            if (!PvpRobotDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("PvpRobotDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return PvpRobotDic[id];
            }
        }
    }

    /// <summary>
    /// 加载公会地图表
    /// </summary>
    public void LoadGuildMapInfoDic()
    {
        // Guarded loader; guild map rows are keyed by mapid.
        if (GuildMapDic.Count != 0)
        {
            return;
        }
        GUILDMAP_ARRAY dataArray = this.ReadDataConfig<GUILDMAP_ARRAY>("guildmap");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildMapDic.Add(dataArray.items[i].mapid, dataArray.items[i]);
        }
    }

    /// <summary>
    /// Guild map lookup by mapid.
    /// </summary>
    public GUILDMAP GetGuildMapInfoById(uint id)
    {
        if (GuildMapDic.Count != 0 && GuildMapDic.ContainsKey(id))
        {
            return GuildMapDic[id];
        }
        else
        {
            if (GuildMapDic.Count <= 0)
            {
                LoadGuildMapInfoDic();
            }
            if (!GuildMapDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildMapDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildMapDic[id];
            }
        }
    }

    /// <summary>
    /// 加载公会改造表
    /// </summary>
    public void LoadGuildPropertyDic()
    {
        // Guarded loader; guild property rows are keyed by ID, and GetGuildProperty caches them
        // separately in target.
        if (GuildPropertyDic.Count != 0)
        {
            return;
        }
        GUILDPROPERTY_ARRAY dataArray = this.ReadDataConfig<GUILDPROPERTY_ARRAY>("guildproperty");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildPropertyDic.Add(dataArray.items[i].ID, dataArray.items[i]);
        }
    }

    public List<GUILDPROPERTY> GetGuildProperty()
    {
        if (GuildPropertyDic.Count <= 0)
        {
            LoadGuildPropertyDic();
        }
        // Once target holds rows it is returned as is, without reading GuildPropertyDic again, so
        // rows added to the dictionary later never reach it. If the table is empty, target stays
        // empty and this is retried on the next call.
        if (target.Count != 0) { return target; }

        // Appends references in enumeration order to the shared field, not to a fresh list.
        foreach (var item in GuildPropertyDic)
        {
            target.Add(item.Value);
        }
     
        return target;
    }
    /// <summary>
    /// Guild property lookup by ID, independent of the target cache.
    /// </summary>
    public GUILDPROPERTY GetGuildPropertyById(uint id)
    {
        if (GuildPropertyDic.Count != 0 && GuildPropertyDic.ContainsKey(id))
        {
            return GuildPropertyDic[id];
        }
        else
        {
            if (GuildPropertyDic.Count <= 0)
            {
                LoadGuildPropertyDic();
            }
            if (!GuildPropertyDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildPropertyDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildPropertyDic[id];
            }
        }
    }

    /// <summary>
    /// 加载公会建筑消耗表
    /// </summary>
    public void LoadGuildBuildCostDic()
    {
        // Guarded loader; build cost rows are keyed by costid.
        if (GuildBuildCostDic.Count != 0)
        {
            return;
        }
        GUILDBUILDCOST_ARRAY dataArray = this.ReadDataConfig<GUILDBUILDCOST_ARRAY>("guildbuildcost");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildBuildCostDic.Add(dataArray.items[i].costid, dataArray.items[i]);
        }
    }

    public List<GUILDBUILDCOST> GetGuildBuildCosts()
    {
        if (GuildBuildCostDic.Count <= 0)
        {
            LoadGuildBuildCostDic();
        }

        // This local target is a new list on each call and hides the field of the same name used
        // by GetGuildProperty, so the two methods never share a list.
        List<GUILDBUILDCOST> target = new List<GUILDBUILDCOST>();
        foreach (var item in GuildBuildCostDic)
        {
            target.Add(item.Value);
        }
        return target;
    }
    /// <summary>
    /// 加载公会改造等级消耗表
    /// </summary>
    public void LoadGuildPropertyLevelDic()
    {
        // Guarded loader; property level rows are keyed by level.
        if (GuildPropertyLevelDic.Count != 0)
        {
            return;
        }
        GUILDPROPERTYLEVEL_ARRAY dataArray = this.ReadDataConfig<GUILDPROPERTYLEVEL_ARRAY>("guildpropertylevel");
        for (int i = 0; i < dataArray.items.Count; i++)
        {
            GuildPropertyLevelDic.Add(dataArray.items[i].level, dataArray.items[i]);
        }
    }

    /// <summary>
    /// The argument is matched against the level column that LoadGuildPropertyLevelDic uses as its
    /// key.
    /// </summary>
    public  GUILDPROPERTYLEVEL GetGuildPropertyLevelByLevel(uint id)
    {
        if (GuildPropertyLevelDic.Count != 0 && GuildPropertyLevelDic.ContainsKey(id))
        {
            return GuildPropertyLevelDic[id];
        }
        else
        {
            if (GuildPropertyLevelDic.Count <= 0)
            {
                LoadGuildPropertyLevelDic();
            }
            if (!GuildPropertyLevelDic.ContainsKey(id))
            {
                Debug.LogErrorFormat("GuildPropertyLevelDic is Error ...Errorid = {0}", id);
                return null;
            }
            else
            {
                return GuildPropertyLevelDic[id];
            }
        }
    }
}

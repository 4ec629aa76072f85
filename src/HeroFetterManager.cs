using System.Collections.Generic;
using System.IO;
using cylemex;
using CMD_GameServer;
using ProtoBuf;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄羁绊: the outside fetter heroes (外援) and the fetters (bonds) a team lights.
/// A hero's table row lists its fetters (HERO_INFO.fetter, ids ';'); a fetter (FETTER) lists the
/// hero groups it needs (heromutex ';'). A team lights a fetter of one of its heroes when every
/// group has a hero among the team and the outside fetter heroes of the team's kind; a lit fetter
/// gives every hero of the team its bonus: buff_nature is the attribute (codes as HeroBagManager's
/// skill buffs: 1 HP, 2 attack, 3 magic attack, 4 defence, 5 magic defence, 6 hit, 7 dodge, 8 crit
/// rate, 9 crit damage, 10 crit defence, 11 true damage, 13 energy, 14 life steal),
/// buff_nature_value the amount, flat (buff_nature_type 1) or a percent of the hero's attribute
/// (buff_from: 1 base, 2 additional, 3 all), plus star_value for each total-star threshold of
/// star_num that the lit members' stars reach.
/// The outside fetter heroes are kept per kind, SlotCount slots each (uid 0: empty): the map's
/// (u_map, also used by the arena attack) and the arena defence's (u_arenadef). They are queried
/// on (204, 19) → (204, 20) and changed on (204, 21) → (204, 22). The show popup
/// (UIHeroFetterShowPopup) hands this manager its parts, and the manager fills them.
/// </summary>
public class HeroFetterManager
{
    private const int SlotCount = 6;

    private const int CMD_QueryOutsideFetter_C = 19;
    private const int CMD_ModifyOutsideFetter_C = 21;
    private const int CMD_ModifyOutsideFetter_S = 22;

    #region 外援数据

    /// <summary>
    /// 主力（地图）队伍的外援英雄 UID, one per slot; the arena attack uses it too.
    /// </summary>
    public List<ulong> MapOutsideFetterHeroUID = new List<ulong>();
    /// <summary>
    /// 竞技场防守队伍的外援英雄 UID, one per slot.
    /// </summary>
    public List<ulong> ArenadefOutsideFetterHeroUID = new List<ulong>();
    /// <summary>
    /// The slots of the kind last asked for with GetHeroFetterType (one of the two lists above).
    /// </summary>
    public List<ulong> mOutsideFetterHeroUID = new List<ulong>();
    /// <summary>
    /// The team the fetters are worked out for; the select screen keeps it.
    /// </summary>
    public List<msgHeroInfo> mSelectedHero = new List<msgHeroInfo>();
    /// <summary>
    /// The slot last clicked in the show popup.
    /// </summary>
    public int SlotPositionIndex;
    public SelectPanelType mSelectPanelType;
    /// <summary>
    /// The select screen's combat value, rewritten when the outside heroes change.
    /// </summary>
    public UILabel mCombatValue;

    #endregion

    #region 羁绊展示

    /// <summary>
    /// Fetter id → its members, as last shown (the show popup or a hero's details).
    /// </summary>
    public Dictionary<uint, List<HeroFetterItem>> HeroFetterInfoDic = new Dictionary<uint, List<HeroFetterItem>>();
    /// <summary>
    /// The fetter ids of HeroFetterInfoDic in the order shown.
    /// </summary>
    public List<uint> HeroFetterIDsList = new List<uint>();

    public GameObject HeroItemPrefab;
    public GameObject[] SlotPositionObj;
    public UIGrid FetterItemParent;
    public GameObject FetterCombinePrefab;
    public GameObject mStarPrefab;
    public GameObject mUIHeroFetterShowPopup;

    #endregion

    private HeroFetterType mFetterType = HeroFetterType.Map;
    private bool mIsShowPopup;
    private SelectPanelType mQueryPanelType;

    /// <summary>
    /// The bonus each hero of the last worked-out team gets from its lit fetters.
    /// </summary>
    private Dictionary<ulong, HeroFetterAddAttributeItem> mFetterAddAttributeDic = new Dictionary<ulong, HeroFetterAddAttributeItem>();

    public HeroFetterManager()
    {
        PadSlots(MapOutsideFetterHeroUID);
        PadSlots(ArenadefOutsideFetterHeroUID);
        mOutsideFetterHeroUID = MapOutsideFetterHeroUID;
        Globals.Instance.CliSession.Register((int)CMD_HERO.CMD_Hero_Name, (int)CMD_HERO.SubCmd_QueryOutsideFetterResponse, HandleQueryOutsideFetterResponse);
        Globals.Instance.CliSession.Register((int)CMD_HERO.CMD_Hero_Name, CMD_ModifyOutsideFetter_S, HandleModifyOutsideFetterResponse);
    }

    #region 服务器请求

    /// <summary>
    /// 查询外援: asks for both kinds' outside heroes; with isShowPopup the show popup opens on the
    /// reply, for the kind of the team being chosen (type).
    /// </summary>
    public void HeroQueryOutsideFetterRequest(bool isShowPopup, SelectPanelType type)
    {
        mIsShowPopup = isShowPopup;
        mQueryPanelType = type;

        CMD_GS_C_QueryOutsideFetter tNode = new CMD_GS_C_QueryOutsideFetter();
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;

        if (Globals.Instance.CliSession.SendPacket((int)CMD_HERO.CMD_Hero_Name, CMD_QueryOutsideFetter_C, tNode))
        {
            Debug.Log("HeroQueryOutsideFetterRequest Success!");
        }
    }

    void HandleQueryOutsideFetterResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryOutsideFetter), stream) as CMD_GS_S_QueryOutsideFetter;

        if (result.u_errorcode != 0)
        {
            mIsShowPopup = false;
            return;
        }

        SetOutsideFetter(result.m_outsidefetter);

        if (mIsShowPopup)
        {
            mIsShowPopup = false;
            mSelectPanelType = mQueryPanelType;
            GUIPopupManager.Instance.CreatePopup<UIHeroFetterShowPopup>(null, GetFetterType(mQueryPanelType), false, true);
        }
    }

    /// <summary>
    /// 修改外援: uids are the new slots of the kind shown (GetHeroFetterType), uid 0 for an empty
    /// slot; the other kind is sent unchanged.
    /// </summary>
    public void HeroModifyOutsideFetterRequest(List<ulong> uids)
    {
        CMD_GS_C_ModifyOutsideFetter tNode = new CMD_GS_C_ModifyOutsideFetter();
        tNode.u_userid = Globals.Instance.CliSession.userid;
        tNode.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        tNode.m_outsidefetter = new msgOutsideFetter();
        if (mFetterType == HeroFetterType.Arenadef)
        {
            tNode.m_outsidefetter.u_map.AddRange(MapOutsideFetterHeroUID);
            tNode.m_outsidefetter.u_arenadef.AddRange(uids);
        }
        else
        {
            tNode.m_outsidefetter.u_map.AddRange(uids);
            tNode.m_outsidefetter.u_arenadef.AddRange(ArenadefOutsideFetterHeroUID);
        }

        if (Globals.Instance.CliSession.SendPacket((int)CMD_HERO.CMD_Hero_Name, CMD_ModifyOutsideFetter_C, tNode))
        {
            Debug.Log("HeroModifyOutsideFetterRequest Success!");
        }
    }

    /// <summary>
    /// Keeps the new slots, then redraws the show popup when it is open (slots, fetters) and the
    /// team's combat value.
    /// </summary>
    void HandleModifyOutsideFetterResponse(MemoryStream stream)
    {
        var result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ModifyOutsideFetter), stream) as CMD_GS_S_ModifyOutsideFetter;

        if (result.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + result.u_errorcode), 1.5f, 20);
            return;
        }

        SetOutsideFetter(result.m_outsidefetter);
        GetHeroFetterType(mFetterType);

        if (mUIHeroFetterShowPopup != null && SlotPositionObj != null)
        {
            for (int i = 0; i < SlotPositionObj.Length && i < mOutsideFetterHeroUID.Count; i++)
            {
                GameObject slot = SlotPositionObj[i];
                if (slot == null)
                {
                    continue;
                }
                Transform oldItem = slot.transform.Find("HeroItem");
                if (oldItem != null)
                {
                    NGUITools.Destroy(oldItem.gameObject);
                }
                if (mOutsideFetterHeroUID[i] != 0)
                {
                    InitOutsideFetterHeroItem(mOutsideFetterHeroUID[i], slot);
                }
                bool isOpen = !slot.transform.Find("InactiveBG").gameObject.activeSelf;
                slot.transform.Find("PlusSprite").gameObject.SetActive(isOpen && mOutsideFetterHeroUID[i] == 0);
            }
            InitHeroFetterPanel(mSelectedHero, FetterCombinePrefab, true);
        }

        GetFetterConstitute(mSelectPanelType);
        if (mCombatValue != null)
        {
            double combatValue = 0;
            for (int i = 0; i < mSelectedHero.Count; i++)
            {
                combatValue += Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(mSelectedHero[i].u_uniqueid, true);
            }
            mCombatValue.text = ((int)combatValue).ToString();
        }
        Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
    }

    #endregion

    #region 外援与羁绊计算

    /// <summary>
    /// Makes type's slots the ones shown and chosen (mOutsideFetterHeroUID) and returns them.
    /// </summary>
    public List<ulong> GetHeroFetterType(HeroFetterType type)
    {
        mFetterType = type;
        mOutsideFetterHeroUID = type == HeroFetterType.Arenadef ? ArenadefOutsideFetterHeroUID : MapOutsideFetterHeroUID;
        return mOutsideFetterHeroUID;
    }

    /// <summary>
    /// 计算羁绊构成: works out the fetters that team (mSelectedHero when none is given) lights with
    /// the outside heroes of its kind, and the bonus each of its heroes gets from them, which
    /// GetFetterAddAttribute then reports.
    /// </summary>
    public void GetFetterConstitute(SelectPanelType type, List<msgHeroInfo> team = null)
    {
        if (team == null)
        {
            team = mSelectedHero;
        }
        List<ulong> outside = GetFetterType(type) == HeroFetterType.Arenadef ? ArenadefOutsideFetterHeroUID : MapOutsideFetterHeroUID;

        mFetterAddAttributeDic.Clear();
        for (int i = 0; i < team.Count; i++)
        {
            if (!mFetterAddAttributeDic.ContainsKey(team[i].u_uniqueid))
            {
                mFetterAddAttributeDic.Add(team[i].u_uniqueid, new HeroFetterAddAttributeItem());
            }
        }

        List<uint> fetterIDs = GetTeamFetterIDs(team);
        for (int i = 0; i < fetterIDs.Count; i++)
        {
            FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(fetterIDs[i]);
            if (fetter == null)
            {
                continue;
            }
            List<HeroFetterItem> members = GetFetterMembers(fetter, team, outside);
            int starNum = 0;
            int lightNum = 0;
            bool isLight = CountLight(members, out starNum, out lightNum);
            if (!isLight)
            {
                continue;
            }
            double value = GetFetterAddAttribute(fetter.id, true, starNum, lightNum)[0];
            HeroAttributeType attributeType = GetAttributeType(fetter.buff_nature);
            for (int j = 0; j < team.Count; j++)
            {
                double addValue = value;
                if (fetter.buff_nature_type != 1)
                {
                    addValue = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(team[j].u_uniqueid, attributeType, GetAttributeFrom(fetter.buff_from)) * value / 100.0;
                }
                AddAttribute(mFetterAddAttributeDic[team[j].u_uniqueid], attributeType, addValue);
            }
        }
    }

    /// <summary>
    /// What the lit fetters of the last worked-out team add to one of its heroes; 0 for a hero of
    /// no such team.
    /// </summary>
    public double GetFetterAddAttribute(ulong uid, HeroAttributeType type)
    {
        HeroFetterAddAttributeItem item;
        if (!mFetterAddAttributeDic.TryGetValue(uid, out item))
        {
            return 0;
        }
        switch (type)
        {
            case HeroAttributeType.HP:
                return item.Hp;
            case HeroAttributeType.Attack:
                return item.Attack;
            case HeroAttributeType.Mattack:
                return item.Mattck;
            case HeroAttributeType.Def:
                return item.Def;
            case HeroAttributeType.Mdef:
                return item.Mdef;
            case HeroAttributeType.Hit:
                return item.Hit;
            case HeroAttributeType.ShanBi:
                return item.Shanbi;
            case HeroAttributeType.BaoJiGaiLv:
                return item.BaoJiLv;
            case HeroAttributeType.BaoJiShangHai:
                return item.BaoJi;
            case HeroAttributeType.BaoJiDef:
                return item.MianBao;
            case HeroAttributeType.ZhenShi:
                return item.ZhenShi;
            case HeroAttributeType.Energy:
                return item.Energy;
            case HeroAttributeType.XiXue:
                return item.XiXue;
        }
        return 0;
    }

    /// <summary>
    /// 羁绊加成数值: [0] the fetter's bonus (a flat amount, or a percent when buff_nature_type is
    /// not 1): buff_nature_value, plus, once lit, star_value for each threshold of star_num that
    /// starnum (the lit members' stars) reaches; [1] how many thresholds were reached. An unlit
    /// fetter shows its base value.
    /// </summary>
    public double[] GetFetterAddAttribute(uint fetterID, bool isFetterLight, int starnum, int lightnum)
    {
        double[] value = new double[2];
        FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(fetterID);
        if (fetter == null)
        {
            return value;
        }
        value[0] = fetter.buff_nature_value;
        if (isFetterLight && lightnum > 0 && !string.IsNullOrEmpty(fetter.star_num))
        {
            string[] thresholds = fetter.star_num.Split(';');
            for (int i = 0; i < thresholds.Length; i++)
            {
                int threshold;
                if (int.TryParse(thresholds[i], out threshold) && threshold > 0 && starnum >= threshold)
                {
                    value[1]++;
                }
            }
            value[0] += value[1] * fetter.star_value;
        }
        return value;
    }

    /// <summary>
    /// 羁绊奖励类型: the name of the attribute a fetter's buff_nature raises.
    /// </summary>
    public string GetFetterAwardType(int buffNature)
    {
        return MainCtroller._instance.heroBagManager.GetAttributeName(GetAttributeType(buffNature));
    }

    /// <summary>
    /// How many fetters of the team (mSelectedHero) are lit with the help of this outside hero.
    /// </summary>
    public int GetFetterActiveCount(ulong uid)
    {
        msgHeroInfo heroInfo;
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(uid, out heroInfo);
        if (heroInfo == null)
        {
            return 0;
        }
        int count = 0;
        List<uint> fetterIDs = GetTeamFetterIDs(mSelectedHero);
        for (int i = 0; i < fetterIDs.Count; i++)
        {
            FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(fetterIDs[i]);
            if (fetter == null)
            {
                continue;
            }
            List<HeroFetterItem> members = GetFetterMembers(fetter, mSelectedHero, mOutsideFetterHeroUID);
            int starNum;
            int lightNum;
            if (CountLight(members, out starNum, out lightNum) && members.Exists(x => x.MsgHeroInfo == heroInfo))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 羁绊内英雄排序: owned members first (all owned: no split), the more stars the earlier.
    /// </summary>
    public List<HeroFetterItem> SortFetterInsideHeroList(List<HeroFetterItem> list, bool isAllLight)
    {
        List<HeroFetterItem> sorted = new List<HeroFetterItem>(list);
        sorted.Sort((x, y) =>
        {
            if (!isAllLight && x.IsActivate != y.IsActivate)
            {
                return -x.IsActivate.CompareTo(y.IsActivate);
            }
            int xStar = x.HeroInfo != null ? x.HeroInfo.star : 0;
            int yStar = y.HeroInfo != null ? y.HeroInfo.star : 0;
            return -xStar.CompareTo(yStar);
        });
        return sorted;
    }

    /// <summary>
    /// 羁绊排序: lit fetters of HeroFetterInfoDic first (all lit: no split), then by id.
    /// </summary>
    public List<uint> SortFetterExternalHeroList(List<uint> list, bool isAllLight)
    {
        List<uint> sorted = new List<uint>(list);
        sorted.Sort((x, y) =>
        {
            if (!isAllLight)
            {
                bool xLight = IsFetterLight(x);
                bool yLight = IsFetterLight(y);
                if (xLight != yLight)
                {
                    return xLight ? -1 : 1;
                }
            }
            return x.CompareTo(y);
        });
        return sorted;
    }

    #endregion

    #region 外援界面

    /// <summary>
    /// Puts the card of an outside hero (HeroItemPrefab, named "HeroItem") in its slot of the show
    /// popup: quality frame, icon, career, level and stars.
    /// </summary>
    public void InitOutsideFetterHeroItem(ulong uid, GameObject slot)
    {
        msgHeroInfo heroInfo;
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(uid, out heroInfo);
        if (heroInfo == null || HeroItemPrefab == null)
        {
            return;
        }
        Transform oldItem = slot.transform.Find("HeroItem");
        if (oldItem != null)
        {
            NGUITools.Destroy(oldItem.gameObject);
        }
        GameObject heroItem = NGUITools.AddChild(slot, HeroItemPrefab);
        heroItem.name = "HeroItem";
        HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        SetHeroItem(heroItem, info, true);
        GameUtils.FindDeepChild<UILabel>(heroItem, "LevelLabel", true).text = heroInfo.u_level.ToString();
        UIGrid starGrid = GameUtils.FindDeepChild<UIGrid>(heroItem, "StarGrid", true);
        NGUITools.DestroyChildren(starGrid.transform);
        if (info != null)
        {
            GameUtils.CreateStarItem(info.star, mStarPrefab, starGrid.gameObject, 0.6f);
        }
    }

    /// <summary>
    /// 初始化羁绊面板: the fetters of the team's heroes, lit or not with the outside heroes shown
    /// (mOutsideFetterHeroUID), one FetterCombine row each under FetterItemParent: name, bonus and
    /// the member cards (owned members in colour, missing ones greyed). isRefresh drops the rows
    /// shown before.
    /// </summary>
    public void InitHeroFetterPanel(List<msgHeroInfo> team, GameObject fetterCombinePrefab, bool isRefresh)
    {
        if (FetterItemParent == null || fetterCombinePrefab == null)
        {
            return;
        }
        if (isRefresh)
        {
            NGUITools.DestroyChildren(FetterItemParent.transform);
        }

        HeroFetterInfoDic.Clear();
        List<uint> fetterIDs = GetTeamFetterIDs(team);
        bool isAllLight = true;
        for (int i = 0; i < fetterIDs.Count; i++)
        {
            FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(fetterIDs[i]);
            if (fetter == null)
            {
                continue;
            }
            List<HeroFetterItem> members = GetFetterMembers(fetter, team, mOutsideFetterHeroUID);
            int starNum;
            int lightNum;
            bool isLight = CountLight(members, out starNum, out lightNum);
            isAllLight &= isLight;
            HeroFetterInfoDic.Add(fetterIDs[i], SortFetterInsideHeroList(members, isLight));
        }
        HeroFetterIDsList = SortFetterExternalHeroList(new List<uint>(HeroFetterInfoDic.Keys), isAllLight);

        for (int i = 0; i < HeroFetterIDsList.Count; i++)
        {
            uint fetterID = HeroFetterIDsList[i];
            FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(fetterID);
            List<HeroFetterItem> members = HeroFetterInfoDic[fetterID];
            GameObject row = NGUITools.AddChild(FetterItemParent.gameObject, fetterCombinePrefab);
            row.AddComponent<UIDragScrollView>();
            row.transform.Find("NameLabel").GetComponent<UILabel>().text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(fetter.namekey);
            UIGrid itemGrid = row.transform.Find("Container/ItemGrid").GetComponent<UIGrid>();
            for (int j = 0; j < members.Count; j++)
            {
                GameObject heroItem = NGUITools.AddChild(itemGrid.gameObject, HeroItemPrefab);
                heroItem.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                SetHeroItem(heroItem, members[j].HeroInfo, members[j].IsActivate == 1);
                GameUtils.FindDeepChild<UILabel>(heroItem, "LevelLabel", true).text = members[j].MsgHeroInfo != null ? members[j].MsgHeroInfo.u_level.ToString() : string.Empty;
            }
            itemGrid.repositionNow = true;

            int starNum;
            int lightNum;
            bool isLight = CountLight(members, out starNum, out lightNum);
            double value = GetFetterAddAttribute(fetterID, isLight, starNum, lightNum)[0];
            string text = "所有英雄" + GetFetterAwardType(fetter.buff_nature) + "增加 : " + value + (fetter.buff_nature_type == 1 ? string.Empty : "%");
            row.transform.Find("AddAttributeInfoLabel").GetComponent<UILabel>().text = isLight ? text : "[808080]" + text + "[-]";
        }
        FetterItemParent.repositionNow = true;
    }

    #endregion

    #region 内部

    private static void PadSlots(List<ulong> slots)
    {
        while (slots.Count < SlotCount)
        {
            slots.Add(0);
        }
    }

    /// <summary>
    /// Keeps the server's slots of both kinds in the lists already handed out.
    /// </summary>
    private void SetOutsideFetter(msgOutsideFetter outsideFetter)
    {
        MapOutsideFetterHeroUID.Clear();
        ArenadefOutsideFetterHeroUID.Clear();
        if (outsideFetter != null)
        {
            MapOutsideFetterHeroUID.AddRange(outsideFetter.u_map);
            ArenadefOutsideFetterHeroUID.AddRange(outsideFetter.u_arenadef);
        }
        PadSlots(MapOutsideFetterHeroUID);
        PadSlots(ArenadefOutsideFetterHeroUID);
    }

    private static HeroFetterType GetFetterType(SelectPanelType type)
    {
        switch (type)
        {
            case SelectPanelType.PVPDef:
                return HeroFetterType.Arenadef;
            case SelectPanelType.PVPAtk:
                return HeroFetterType.Arenaatk;
        }
        return HeroFetterType.Map;
    }

    /// <summary>
    /// The fetters of the team's heroes, each once, in the team's order.
    /// </summary>
    private static List<uint> GetTeamFetterIDs(List<msgHeroInfo> team)
    {
        List<uint> ids = new List<uint>();
        for (int i = 0; i < team.Count; i++)
        {
            HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(team[i].u_heroid);
            if (info == null || string.IsNullOrEmpty(info.fetter) || info.fetter == "0")
            {
                continue;
            }
            string[] fetters = info.fetter.Split(';');
            for (int j = 0; j < fetters.Length; j++)
            {
                uint id;
                if (uint.TryParse(fetters[j], out id) && id != 0 && !ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// One member per group of the fetter: a team hero of the group, else an outside hero of it
    /// (IsActivate 1), else the first table hero of the group, not owned (IsActivate 0).
    /// </summary>
    private static List<HeroFetterItem> GetFetterMembers(FETTER fetter, List<msgHeroInfo> team, List<ulong> outside)
    {
        List<HeroFetterItem> members = new List<HeroFetterItem>();
        string[] groups = fetter.heromutex.Split(';');
        for (int i = 0; i < groups.Length; i++)
        {
            int group;
            if (!int.TryParse(groups[i], out group))
            {
                continue;
            }
            HeroFetterItem member = new HeroFetterItem();
            msgHeroInfo owner = team.Find(x => GetHeroMutex(x) == group);
            if (owner == null)
            {
                for (int j = 0; j < outside.Count; j++)
                {
                    msgHeroInfo outsideHero;
                    if (outside[j] != 0 && MainCtroller._instance.AllHeroInfoDic.TryGetValue(outside[j], out outsideHero) && GetHeroMutex(outsideHero) == group)
                    {
                        owner = outsideHero;
                        break;
                    }
                }
            }
            if (owner != null)
            {
                member.IsActivate = 1;
                member.MsgHeroInfo = owner;
                member.HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(owner.u_heroid);
            }
            else
            {
                member.IsActivate = 0;
                foreach (var item in Singleton<ExcelReadManager>.Instance.HeroInfoDic)
                {
                    if (item.Value.heromutex == group)
                    {
                        member.HeroInfo = item.Value;
                        break;
                    }
                }
            }
            members.Add(member);
        }
        return members;
    }

    private static int GetHeroMutex(msgHeroInfo heroInfo)
    {
        HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
        return info != null ? info.heromutex : -1;
    }

    /// <summary>
    /// True when every member is owned; starNum sums the owned members' stars, lightNum counts them.
    /// </summary>
    private static bool CountLight(List<HeroFetterItem> members, out int starNum, out int lightNum)
    {
        starNum = 0;
        lightNum = 0;
        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].IsActivate == 1)
            {
                lightNum++;
                starNum += members[i].HeroInfo != null ? members[i].HeroInfo.star : 0;
            }
        }
        return members.Count > 0 && lightNum == members.Count;
    }

    private bool IsFetterLight(uint fetterID)
    {
        List<HeroFetterItem> members;
        if (!HeroFetterInfoDic.TryGetValue(fetterID, out members))
        {
            return false;
        }
        int starNum;
        int lightNum;
        return CountLight(members, out starNum, out lightNum);
    }

    /// <summary>
    /// Fills a hero card: an owned hero in colour, a missing one greyed (IsSelectHeroBG) without
    /// its career.
    /// </summary>
    private static void SetHeroItem(GameObject heroItem, HERO_INFO info, bool isOwned)
    {
        UISprite orderSprite = heroItem.transform.Find("Order").GetComponent<UISprite>();
        UISprite iconSprite = heroItem.transform.Find("Icon").GetComponent<UISprite>();
        UISprite professionSprite = heroItem.transform.Find("Profession").GetComponent<UISprite>();
        UISprite professionBG = GameUtils.FindDeepChild<UISprite>(heroItem, "ProfessionBG", true);
        heroItem.transform.Find("IsSelectHeroBG").gameObject.SetActive(!isOwned);
        professionSprite.gameObject.SetActive(isOwned);
        if (info == null)
        {
            return;
        }
        iconSprite.spriteName = info.icon;
        if (isOwned)
        {
            orderSprite.spriteName = GameUtils.HeroOrderSpriteName((uint)info.order);
            professionSprite.spriteName = GameUtils.HeroCareerSpriteName((uint)info.career);
            professionBG.spriteName = GameUtils.HeroCareerOrderSpriteName((uint)info.order);
        }
        else
        {
            orderSprite.spriteName = GameUtils.HeroOrderSpriteName(1);
        }
    }

    private static HeroAttributeType GetAttributeType(int buffNature)
    {
        switch (buffNature)
        {
            case 1:
                return HeroAttributeType.HP;
            case 2:
                return HeroAttributeType.Attack;
            case 3:
                return HeroAttributeType.Mattack;
            case 4:
                return HeroAttributeType.Def;
            case 5:
                return HeroAttributeType.Mdef;
            case 6:
                return HeroAttributeType.Hit;
            case 7:
                return HeroAttributeType.ShanBi;
            case 8:
                return HeroAttributeType.BaoJiGaiLv;
            case 9:
                return HeroAttributeType.BaoJiShangHai;
            case 10:
                return HeroAttributeType.BaoJiDef;
            case 11:
                return HeroAttributeType.ZhenShi;
            case 13:
                return HeroAttributeType.Energy;
            case 14:
                return HeroAttributeType.XiXue;
        }
        return (HeroAttributeType)0;
    }

    private static HeroAttribute GetAttributeFrom(int buffFrom)
    {
        switch (buffFrom)
        {
            case 1:
                return HeroAttribute.Base;
            case 2:
                return HeroAttribute.Additional;
        }
        return HeroAttribute.All;
    }

    private static void AddAttribute(HeroFetterAddAttributeItem item, HeroAttributeType type, double value)
    {
        switch (type)
        {
            case HeroAttributeType.HP:
                item.Hp += value;
                break;
            case HeroAttributeType.Attack:
                item.Attack += value;
                break;
            case HeroAttributeType.Mattack:
                item.Mattck += value;
                break;
            case HeroAttributeType.Def:
                item.Def += value;
                break;
            case HeroAttributeType.Mdef:
                item.Mdef += value;
                break;
            case HeroAttributeType.Hit:
                item.Hit += value;
                break;
            case HeroAttributeType.ShanBi:
                item.Shanbi += value;
                break;
            case HeroAttributeType.BaoJiGaiLv:
                item.BaoJiLv += value;
                break;
            case HeroAttributeType.BaoJiShangHai:
                item.BaoJi += value;
                break;
            case HeroAttributeType.BaoJiDef:
                item.MianBao += value;
                break;
            case HeroAttributeType.ZhenShi:
                item.ZhenShi += value;
                break;
            case HeroAttributeType.Energy:
                item.Energy += value;
                break;
            case HeroAttributeType.XiXue:
                item.XiXue += value;
                break;
        }
    }

    #endregion
}

/*
 * Computes the attribute bonuses a hero gets from wearing several items of the same set.
 * GetHeroSuitValue looks the hero up in MainCtroller's hero table, counts the equipped items for
 * each nonzero camp value across eight slots, and stores the counts in SuitAddAttributeDic.
 * GetHeroSuitAddAttribute recomputes those counts. For each counted camp it loads the suit row
 * with that ID, applies every tier whose required count is met, and returns the total for one
 * requested attribute. A tier value is either added flat or turned into a percentage of an
 * attribute read from HeroFightingCapacityManager. Working values live in instance fields shared
 * by both methods, so heroInfo set by the counting step is the hero used for percentage bonuses.
 */
using System;
using System.Collections.Generic;
using PublicMessage;
using UnityEngine;
using cylemex;
/// <summary>
/// 英雄套装管理类
/// </summary>
public class HeroSuitManager : Singleton<HeroSuitManager>
{

    /// <summary>
    /// Maps each hero unique ID to a dictionary of camp value to the number of equipped items
    /// carrying that camp. Each GetHeroSuitValue call replaces the hero's inner dictionary rather
    /// than updating it, so camps that are no longer worn disappear.
    /// </summary>
    public Dictionary<ulong, Dictionary<uint, int>> SuitAddAttributeDic = new Dictionary<ulong, Dictionary<uint, int>>();
    /// <summary>
    /// Hero loaded by the last GetHeroSuitValue call. GetHeroSuitAddAttribute passes it to the
    /// percentage calculation, so the counting step must run before any bonus is computed.
    /// </summary>
    msgHeroInfo heroInfo;
    GOODSITEM_INFO itemInfo;
    /// <summary>
    /// Running totals for attribute codes 1 to 10 (see the switches in GetHeroSuitAddAttribute).
    /// They are reset to zero at the start of each GetHeroSuitAddAttribute call and summed over all
    /// suits.
    /// </summary>
    double attack = 0;
    double mattck = 0;
    double def = 0;
    double mdef = 0;
    double hp = 0;
    double baojigailv = 0;
    double baoshang = 0;
    double xixue = 0;
    double zhenshi = 0;
    double mianbao = 0;
    SUIT tempSuit;
    /// <summary>
    /// Parallel arrays parsed from one suit row. Index j describes one tier: the required item
    /// count, the attribute code, the source of the base value, flat (1) or percentage, and the
    /// amount.
    /// </summary>
    int[] camp_num;
    int[] buff_nature;
    int[] buff_from;
    int[] buff_nature_type;
    double[] buff_nature_value;
    /// <summary>
    /// Snapshot of the current hero's camp keys, so the loop below can address suits by position.
    /// </summary>
    List<UInt32> suitList = new List<uint>();

    //获取英雄装备身上穿戴了多少同套装
    public void GetHeroSuitValue(ulong heroUID)
    {
        // For an unknown hero, nothing is counted or stored.
        if (!MainCtroller._instance.AllHeroInfoDic.ContainsKey(heroUID))
        {
            return;
        }
        // Counts start empty on every call. Example: a weapon and a helmet with camp 5 and shoes
        // with camp 7 give {5: 2, 7: 1}.
        Dictionary<UInt32, int> tempDIc = new Dictionary<uint, int>();

        heroInfo = null;
        heroInfo = MainCtroller._instance.AllHeroInfoDic[heroUID];
        if (heroInfo != null)
        {
            //武器
            if (heroInfo.m_weapon != null)
            {
                // An item ID of 0 is treated the same as a null slot. The same three checks repeat
                // for each of the eight slots below.
                if (heroInfo.m_weapon.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_weapon.u_itemid);
                    // Camp 0 is not counted. Any other camp value becomes a key that
                    // GetHeroSuitAddAttribute later passes to GetSuitByID as a suit ID.
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //头盔
            if (heroInfo.m_helmet != null)
            {
                if (heroInfo.m_helmet.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_helmet.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //\衣服
            if (heroInfo.m_clothes != null)
            {
                if (heroInfo.m_clothes.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_clothes.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //护腕
            if (heroInfo.m_glove != null)
            {
                if (heroInfo.m_glove.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_glove.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //\裤子
            if (heroInfo.m_pants != null)
            {
                if (heroInfo.m_pants.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_pants.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //鞋子
            if (heroInfo.m_shoe != null)
            {
                if (heroInfo.m_shoe.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_shoe.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //项链
            if (heroInfo.m_necklace != null)
            {
                if (heroInfo.m_necklace.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_necklace.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            //勋章
            if (heroInfo.m_special != null)
            {
                if (heroInfo.m_special.u_itemid != 0)
                {
                    itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_special.u_itemid);
                    if (itemInfo.camp != 0)
                    {
                        if (!tempDIc.ContainsKey(itemInfo.camp))
                        {
                            tempDIc.Add(itemInfo.camp, 1);
                        }
                        else
                        {
                            tempDIc[itemInfo.camp]++;
                        }
                    }
                }
            }
            // Replacing the entry instead of merging into it keeps the stored counts equal to what
            // the hero is wearing now.
            if (!SuitAddAttributeDic.ContainsKey(heroUID))
            {
                SuitAddAttributeDic.Add(heroUID, tempDIc);
            }
            else
            {
                SuitAddAttributeDic[heroUID] = tempDIc;
            }
        }
    }

    //获取英雄身上穿戴的该装备的百分比加成值
    public double GetHeroSuitAddAttribute(UInt64 UID,HeroAttributeType type)
    {
        // Recounts first, so that both the counts and heroInfo match this UID's current equipment.
        GetHeroSuitValue(UID);
        attack = 0;
        mattck = 0;
        def = 0;
        mdef = 0;
        hp = 0;
        baojigailv = 0;
        baoshang = 0;
        xixue = 0;
        zhenshi = 0;
        mianbao = 0;
        // suitList is a shared field, so it is cleared before this hero's camp keys are copied in.
        suitList.Clear();
        if (SuitAddAttributeDic.ContainsKey(UID))
        {
            foreach (var item in SuitAddAttributeDic[UID])
            {
                suitList.Add( item.Key);
            }
        }
        else
        {
            // Reached when no counts exist for this UID, for example when the hero is missing from
            // MainCtroller's table and was never counted.
            return 0;
        }
        for (int i = 0; i < suitList.Count; i++)
        {
            tempSuit = Singleton<ExcelReadManager>.Instance.GetSuitByID(suitList[i]);
            // Each column is a ';'-separated list. int.Parse and double.Parse throw on an empty or
            // non-numeric entry. Every list needs at least as many entries as camp_num, or
            // indexing by j throws.
            camp_num = Array.ConvertAll(tempSuit.camp_num.Split(';'), int.Parse);
            buff_nature = Array.ConvertAll(tempSuit.buff_nature.Split(';'), int.Parse);
            buff_from = Array.ConvertAll(tempSuit.buff_from.Split(';'), int.Parse);
            buff_nature_type = Array.ConvertAll(tempSuit.buff_nature_type.Split(';'), int.Parse);
            buff_nature_value = Array.ConvertAll(tempSuit.buff_nature_value.Split(';'), double.Parse);

            for (int j = 0; j < camp_num.Length; j++)
            {
                // A tier applies when its required count is at most the worn count, so tiers are
                // cumulative. Example: camp_num "2;4", buff_nature "2;1", buff_nature_type "1;2",
                // buff_nature_value "50;10". With 3 items only 50 is added to attack; with 4
                // items, 10% of HP taken from the buff_from source is added as well.
                if (camp_num[j] <= SuitAddAttributeDic[UID][suitList[i]])
                {
                    // Type 1 adds the value unchanged. Any other type treats the value as a
                    // percentage of the hero's existing attribute.
                    if (buff_nature_type[j] == 1)
                    {
                        // Codes 1 to 10 feed, in order, hp, attack, mattck, def, mdef, baojigailv,
                        // baoshang, xixue, zhenshi and mianbao. Any other code adds nothing.
                        switch (buff_nature[j])
                        {
                            case 1:
                                hp += buff_nature_value[j];
                                break;
                            case 2:
                                attack += buff_nature_value[j];
                                break;
                            case 3:
                                mattck += buff_nature_value[j];
                                break;
                            case 4:
                                def += buff_nature_value[j];
                                break;
                            case 5:
                                mdef += buff_nature_value[j];
                                break;
                            case 6:
                                baojigailv += buff_nature_value[j];
                                break;
                            case 7:
                                baoshang += buff_nature_value[j];
                                break;
                            case 8:
                                xixue += buff_nature_value[j];
                                break;
                            case 9:
                                zhenshi += buff_nature_value[j];
                                break;
                            case 10:
                                mianbao += buff_nature_value[j];
                                break;
                        }
                    }
                    else
                    {
                        switch (buff_nature[j])
                        {
                            case 1:
                                // heroInfo here is the hero loaded by the GetHeroSuitValue call at
                                // the top of this method.
                                hp += GetEquipSuitPercentAttribute(HeroAttributeType.HP, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 2:
                                attack += GetEquipSuitPercentAttribute(HeroAttributeType.Attack, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 3:
                                mattck += GetEquipSuitPercentAttribute(HeroAttributeType.Mattack, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 4:
                                def += GetEquipSuitPercentAttribute(HeroAttributeType.Def, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 5:
                                mdef += GetEquipSuitPercentAttribute(HeroAttributeType.Mdef, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 6:
                                baojigailv += GetEquipSuitPercentAttribute(HeroAttributeType.BaoJiGaiLv, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 7:
                                baoshang += GetEquipSuitPercentAttribute(HeroAttributeType.BaoJiShangHai, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 8:
                                xixue += GetEquipSuitPercentAttribute(HeroAttributeType.XiXue, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 9:
                                zhenshi += GetEquipSuitPercentAttribute(HeroAttributeType.ZhenShi, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                            case 10:
                                mianbao += GetEquipSuitPercentAttribute(HeroAttributeType.BaoJiDef, heroInfo, buff_nature_value[j], buff_from[j]);
                                break;
                        }
                    }
                }
            }
        }       
        // Totals from all suits are summed before the requested attribute is picked. Speed, Hit,
        // ShanBi and Energy have no attribute code above, so they always return 0.
        switch (type)
        {
            case HeroAttributeType.Attack:
                return attack;
            case HeroAttributeType.Mattack:
                return mattck;
            case HeroAttributeType.Def:
                return def;
            case HeroAttributeType.Mdef:
                return mdef;
            case HeroAttributeType.HP:
                return hp;
            case HeroAttributeType.Speed:
                return 0;
            case HeroAttributeType.Hit:
                return 0;
            case HeroAttributeType.BaoJiGaiLv:
                return baojigailv;
            case HeroAttributeType.BaoJiShangHai:
                return baoshang;
            case HeroAttributeType.ShanBi:
                return 0;
            case HeroAttributeType.XiXue:
                return xixue;
            case HeroAttributeType.ZhenShi:
                return zhenshi;
            case HeroAttributeType.Energy:
                return 0;
            case HeroAttributeType.BaoJiDef:
                return mianbao;
            default:
                return 0;
        }
    }


    //获取原装备该属性的百分比加成
    public double GetEquipSuitPercentAttribute(HeroAttributeType type, msgHeroInfo msgheroinfo, double number, int attributeType)
    {
        // number is a percentage: a base of 2000 with number 10 yields 2000 * (10 / 100) = 200.
        return (GetEquipSuitPercentAttribute(type, msgheroinfo, attributeType) * (number / 100));
    }
    private double GetEquipSuitPercentAttribute(HeroAttributeType attributeType, msgHeroInfo msgheroinfo, int _attributeType)
    {
        HERO_INFO hero_Info = null;
        uint lev = msgheroinfo != null ? msgheroinfo.u_level - 1 : 0;
        double number = 0;
        if (msgheroinfo != null)
        {
            hero_Info = ExcelReadManager.Instance.GetHeroInfoByID(msgheroinfo.u_heroid);
        }
        else
        {
            // Without hero data there is no base value, so the bonus is 0.
            return 0;
        }
        HeroAttribute heroAttribute = HeroAttribute.Null;
        // buff_from codes map as 1 to Base, 2 to Additional and 3 to All. Any other code leaves
        // HeroAttribute.Null for the lookup.
        switch (_attributeType)
        {
            case 1:
                heroAttribute = HeroAttribute.Base;
                break;
            case 2:
                heroAttribute = HeroAttribute.Additional;
                break;
            case 3:
                heroAttribute = HeroAttribute.All;
                break;
        }
        // The base value is fetched from HeroFightingCapacityManager by the hero's unique ID, the
        // requested attribute and the chosen part.
        number = Singleton<HeroFightingCapacityManager>.Instance.GetHeroAttributeInfo(msgheroinfo.u_uniqueid, attributeType, heroAttribute, true);

        return number;
    }
}

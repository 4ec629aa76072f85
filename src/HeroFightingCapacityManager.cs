/*
 * Computes a hero's combat power ("fig") and shows popups when the main combat team's total goes
 * up. The inputs are the hero's level-scaled table stats, equipped items, runes and their
 * exclusive bonuses, skill bonuses, fetters, suits and guild skills. GetHeroAttributeInfo is the
 * core: it zeroes a set of shared accumulator fields, adds every equipped item and rune into them,
 * and combines the sums with the hero's own table values. CalculateAttribute adds fetter, suit and
 * guild values and applies the FigRatio weight, and the private GetHeroFightingCapacity feeds
 * these weighted stats into the formula in the header comment and caches the result per hero
 * unique id. Item power uses a separate path in which GetOneEquipFighting sets temporary fields
 * that the one-argument ItemFig reads.
 */
using System.Collections.Generic;
using PublicMessage;
using cylemex;
using UnityEngine;
/* 英雄战力计算公式
 * s1 = s.HP + s.Def + s.Mdef + s.Attack + s.Mattack
 * s2 = (s.BaoJiGaiLv + s.BaoJiShangHai + s.Hit + s.XiXue + s.Energy) / 1000 / 5 * (s.Attack + s.Mattack)
 * s3 = (s.ShanBi + s.BaoJiDef) / 1000 / 2 * (s.HP + s.Def + s.Mdef)
 * s4 = s.Speed
 * s5 = s.ZhenShi
 * s6 = Skill Level Scores
 * Fig = s1 + s2 + s3 + s4 + s5 + s6
 */
public class HeroFightingCapacityManager : Singleton<HeroFightingCapacityManager>
{
    /// <summary>
    /// Per-attribute weights applied to a stat before it enters any power formula; HP is weighted
    /// 0.009, so 10000 HP contributes 90, while Def counts one for one and magic defence at 0.86.
    /// </summary>
    public class FigRatio
    {
        public const float fig_HP = 0.009f;
        public const float fig_Def = 1f;
        public const float fig_Mdef = 0.86f;
        public const float fig_Attack = 0.13f;
        public const float fig_Mattack = 0.12f;
        public const float fig_BaoJiGaiLv = 1f;
        public const float fig_BaoJiShangHai = 1f;
        public const float fig_Hit = 1f;
        public const float fig_XiXue = 1f;
        public const float fig_Energy = 1f;
        public const float fig_ShanBi = 1f;
        public const float fig_BaoJiDef = 1f;
        public const float fig_ZhenShi = 1f;
        public const float fig_Speed = 1f;

        /// <summary>
        /// Maps an attribute to its weight; every attribute type not listed falls through to 0, so
        /// such a stat would add nothing to power.
        /// </summary>
        public float GetFigRatio(HeroAttributeType type)
        {
            switch (type)
            {
                case HeroAttributeType.Attack:
                    return fig_Attack;
                case HeroAttributeType.Mattack:
                    return fig_Mattack;
                case HeroAttributeType.Def:
                    return fig_Def;
                case HeroAttributeType.Mdef:
                    return fig_Mdef;
                case HeroAttributeType.HP:
                    return fig_HP;
                case HeroAttributeType.Speed:
                    return fig_Speed;
                case HeroAttributeType.Hit:
                    return fig_Hit;
                case HeroAttributeType.BaoJiGaiLv:
                    return fig_BaoJiGaiLv;
                case HeroAttributeType.BaoJiShangHai:
                    return fig_BaoJiShangHai;
                case HeroAttributeType.ShanBi:
                    return fig_ShanBi;
                case HeroAttributeType.XiXue:
                    return fig_XiXue;
                case HeroAttributeType.ZhenShi:
                    return fig_ZhenShi;
                case HeroAttributeType.Energy:
                    return fig_Energy;
                case HeroAttributeType.BaoJiDef:
                    return fig_BaoJiDef;
            }

            return 0;
        }
    }


    private GameObject itemPrefab;
    public bool mFetterHandle = false;
    public bool mGuildHandle = false;
    

    /// <summary>
    /// Last computed power per hero unique id; written by the private GetHeroFightingCapacity and
    /// read by the public overload when no recount is requested.
    /// </summary>
    Dictionary<ulong, double> mHeroFightingCapacityDic = new Dictionary<ulong, double>();

    private FigRatio figRatio = new FigRatio();

    /// <summary>
    /// Skill bonus per attribute for the hero most recently looked up with the Additional or All
    /// part; it is replaced on each such lookup and read only for heroes of star 6 or above.
    /// </summary>
    private Dictionary<HeroAttributeType, double> skillAddAttribute = new Dictionary<HeroAttributeType, double>();

    public GameObject mItemPrefab
    {
        // Loads the popup prefab on first access and keeps it for later reads; if the load yields
        // null, the ?? makes the next access try loading again.
        get { return itemPrefab = itemPrefab ?? ResourcesLoader.Load<GameObject>("Prefabs/UIFigLabelPopup"); }
    }

    #region 战力结果展示
    /// <summary>
    /// Creates the popup as a child of the first UIRoot found in the scene and hands it the before
    /// and after values; FindObjectOfType returns null when no UIRoot exists, and the gameObject
    /// access then throws.
    /// </summary>
    public void CreateFigPopup(int AgoFig, int NowFig)
    {
        GameObject oGo = NGUITools.AddChild(GameObject.FindObjectOfType<UIRoot>().gameObject, mItemPrefab);
        UIFigShowPopup uIFig = oGo.AddComponent<UIFigShowPopup>();
        uIFig.InitData(AgoFig, NowFig);
    }
    #endregion

    #region 战力计算具体方式
    /// <summary>
    /// The setter swaps in a whole dictionary, so entries cached in the previous one are no longer
    /// consulted by either power overload.
    /// </summary>
    public Dictionary<ulong, double> HeroFightingCapacityDic
    {
        get
        {
            return mHeroFightingCapacityDic;
        }
        set
        {
            mHeroFightingCapacityDic = value;
        }
    }

    /// <summary>
    /// Accumulators for one hero's equipment and rune stats: GetHeroAttributeInfo zeroes them, the
    /// two per-item helpers add into them, and the value is read back before the next Additional or
    /// All lookup overwrites them.
    /// </summary>
    private double Attack;
    private double Mattck;
    private double Def;
    private double Mdef;
    private double Hp;
    private double Speed;
    private double Hit;
    private double Baoji;
    private double Baojidm;
    private double Shanbi;
    private double Xixue;
    private double ZhenSH;
    private double Energy;
    private double Baojidef;
    // Set while a rune's exclusive bonus is being computed, so its nested attribute lookups
    // skip exclusive bonuses instead of re-entering them.
    private bool mExclusiveNested = false;

    /// <summary>
    /// 计算守护的额外属性加成信息
    /// </summary>
    /// <param name="msgheroInfo"></param>
    /// <param name="msgIteminfo"></param>
    private void GetOneRuneAddExclusiveAttributeInfo(msgHeroInfo msgheroInfo, msgItemInfo msgIteminfo)
    {
        GOODSITEM_INFO heroEquipInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(msgIteminfo.u_itemid);
        HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroInfo.u_heroid);
        // The exclusive bonus applies only when the item's table row has a non-zero camp_ef and
        // its aim equals the hero's heromutex; in every other case this method changes nothing.
        if (heroEquipInfo.camp_ef != 0 && heroEquipInfo.aim == heroInfo.heromutex)
        {
            // The rune row named by camp_ef says how the bonus applies: buff_nature_type 1 adds
            // buff_nature_value flat, type 2 treats it as a percentage of a hero attribute, and
            // any other type adds nothing.
            RUNE runeInfo = Singleton<ExcelReadManager>.Instance.GetRuneByID(heroEquipInfo.camp_ef);
            if (runeInfo.buff_nature_type == 1)
            {
                // buff_nature codes 1 to 10 pick the accumulator in this order: Hp, Attack,
                // Mattck, Def, Mdef, Baoji, Baojidm, Xixue, ZhenSH, Baojidef; other codes add
                // nothing, so Speed, Hit, Shanbi and Energy cannot receive this bonus.
                switch (runeInfo.buff_nature)
                {
                    case 1:
                        Hp += runeInfo.buff_nature_value;
                        break;
                    case 2:
                        Attack += runeInfo.buff_nature_value;
                        break;
                    case 3:
                        Mattck += runeInfo.buff_nature_value;
                        break;
                    case 4:
                        Def += runeInfo.buff_nature_value;
                        break;
                    case 5:
                        Mdef += runeInfo.buff_nature_value;
                        break;
                    case 6:
                        Baoji += runeInfo.buff_nature_value;
                        break;
                    case 7:
                        Baojidm += runeInfo.buff_nature_value;
                        break;
                    case 8:
                        Xixue += runeInfo.buff_nature_value;
                        break;
                    case 9:
                        ZhenSH += runeInfo.buff_nature_value;
                        break;
                    case 10:
                        Baojidef += runeInfo.buff_nature_value;
                        break;
                }
            }
            else if (runeInfo.buff_nature_type == 2)
            {
                // Example: a buff_nature_value of 15 gives 0.15; with buff_from 1, buff_nature 2
                // and a base attack of 400, Attack grows by 60.
                float percent = runeInfo.buff_nature_value / 100f;
                // buff_from chooses which part the percentage is taken of: 1 is
                // HeroAttribute.Base, 2 Additional and 3 All; other values add nothing.
                switch (runeInfo.buff_from)
                {
                    case 1:
                        switch (runeInfo.buff_nature)
                        {
                            case 1:
                                // Base lookups read only table values and GetExtarAttribute and
                                // leave the accumulator fields untouched, so this branch only adds
                                // to them.
                                Hp += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.HP, HeroAttribute.Base) * percent;
                                break;
                            case 2:
                                Attack += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Attack, HeroAttribute.Base) * percent;
                                break;
                            case 3:
                                Mattck += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mattack, HeroAttribute.Base) * percent;
                                break;
                            case 4:
                                Def += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Def, HeroAttribute.Base) * percent;
                                break;
                            case 5:
                                Mdef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mdef, HeroAttribute.Base) * percent;
                                break;
                            case 6:
                                Baoji += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiGaiLv, HeroAttribute.Base) * percent;
                                break;
                            case 7:
                                Baojidm += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiShangHai, HeroAttribute.Base) * percent;
                                break;
                            case 8:
                                Xixue += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.XiXue, HeroAttribute.Base) * percent;
                                break;
                            case 9:
                                ZhenSH += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.ZhenShi, HeroAttribute.Base) * percent;
                                break;
                            case 10:
                                Baojidef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiDef, HeroAttribute.Base) * percent;
                                break;
                        }
                        break;
                    case 2:
                        switch (runeInfo.buff_nature)
                        {
                            case 1:
                                // Additional and All lookups re-enter GetHeroAttributeInfo while
                                // the outer call is still summing runes; mExclusiveNested, set by
                                // the caller, stops that inner pass from applying exclusive
                                // bonuses again, which keeps the recursion one level deep.
                                Hp += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.HP, HeroAttribute.Additional) * percent;
                                break;
                            case 2:
                                Attack += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Attack, HeroAttribute.Additional) * percent;
                                break;
                            case 3:
                                Mattck += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mattack, HeroAttribute.Additional) * percent;
                                break;
                            case 4:
                                Def += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Def, HeroAttribute.Additional) * percent;
                                break;
                            case 5:
                                Mdef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mdef, HeroAttribute.Additional) * percent;
                                break;
                            case 6:
                                Baoji += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiGaiLv, HeroAttribute.Additional) * percent;
                                break;
                            case 7:
                                Baojidm += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiShangHai, HeroAttribute.Additional) * percent;
                                break;
                            case 8:
                                Xixue += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.XiXue, HeroAttribute.Additional) * percent;
                                break;
                            case 9:
                                ZhenSH += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.ZhenShi, HeroAttribute.Additional) * percent;
                                break;
                            case 10:
                                Baojidef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiDef, HeroAttribute.Additional) * percent;
                                break;
                        }
                        break;
                    case 3:
                        switch (runeInfo.buff_nature)
                        {
                            case 1:
                                Hp += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.HP, HeroAttribute.All) * percent;
                                break;
                            case 2:
                                Attack += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Attack, HeroAttribute.All) * percent;
                                break;
                            case 3:
                                Mattck += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mattack, HeroAttribute.All) * percent;
                                break;
                            case 4:
                                Def += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Def, HeroAttribute.All) * percent;
                                break;
                            case 5:
                                Mdef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.Mdef, HeroAttribute.All) * percent;
                                break;
                            case 6:
                                Baoji += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiGaiLv, HeroAttribute.All) * percent;
                                break;
                            case 7:
                                Baojidm += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiShangHai, HeroAttribute.All) * percent;
                                break;
                            case 8:
                                Xixue += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.XiXue, HeroAttribute.All) * percent;
                                break;
                            case 9:
                                ZhenSH += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.ZhenShi, HeroAttribute.All) * percent;
                                break;
                            case 10:
                                Baojidef += GetHeroAttributeInfo(msgheroInfo.u_uniqueid, HeroAttributeType.BaoJiDef, HeroAttribute.All) * percent;
                                break;
                        }
                        break;
                }
            }
        }
    }


    /// <summary>
    /// 具体计算英雄所在英雄装备的额外属性
    /// </summary>
    private void GetOneEquipOrRuneAddAttributeInfo(msgHeroInfo msgheroInfo, msgItemInfo msgIteminfo)
    {
        GOODSITEM_INFO heroEquipInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(msgIteminfo.u_itemid);
        // Level 1 counts only the item's base columns and each level above adds one growth step.
        // Example: attack 20, attack_add 5 at level 4 gives 20 + 5 × 3 = 35.
        uint heroEquipLevel = msgIteminfo.u_level - 1;
        // Every item, whether equipment or rune, adds all fourteen stats; columns that are zero
        // simply add nothing.
        Attack += heroEquipInfo.attack + (heroEquipInfo.attack_add * heroEquipLevel);
        Mattck += heroEquipInfo.mattck + (heroEquipInfo.mattck_add * heroEquipLevel);
        Def += heroEquipInfo.def + (heroEquipInfo.def_add * heroEquipLevel);
        Mdef += heroEquipInfo.mdef + (heroEquipInfo.mdef_add * heroEquipLevel);
        Hp += heroEquipInfo.hp + (heroEquipInfo.hp_add * heroEquipLevel);
        Speed += heroEquipInfo.speed + (heroEquipInfo.speed_add * heroEquipLevel);
        Hit += heroEquipInfo.hit + (heroEquipInfo.hit_add * heroEquipLevel);
        Baoji += heroEquipInfo.baoji + (heroEquipInfo.baoji_add * heroEquipLevel);
        Baojidm += heroEquipInfo.baojidm + (heroEquipInfo.baojidm_add * heroEquipLevel);
        Shanbi += heroEquipInfo.shanbi + (heroEquipInfo.shanbi_add * heroEquipLevel);
        Xixue += heroEquipInfo.xixue + (heroEquipInfo.xixue_add * heroEquipLevel);
        ZhenSH += heroEquipInfo.zhenshidm + (heroEquipInfo.zhenshidm_add * heroEquipLevel);
        Energy += heroEquipInfo.energy + (heroEquipInfo.energy_add * heroEquipLevel);
        Baojidef += heroEquipInfo.baojidef + (heroEquipInfo.baojidef_add * heroEquipLevel);
    }

    /// <summary>
    /// 计算相应英雄等级属性
    /// </summary>
    /// <param name="UID"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    public double GetHeroAttributeInfo(ulong UID, HeroAttributeType attributeType, HeroAttribute type = HeroAttribute.All, bool isAddSkillAttribute = true)
    {
        // An unknown UID yields 0 for every attribute and part, without touching the accumulators.
        if (!MainCtroller._instance.AllHeroInfoDic.ContainsKey(UID))
            return default(double);

        var heroBagManager = MainCtroller._instance.heroBagManager;
        var heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(MainCtroller._instance.AllHeroInfoDic[UID].u_heroid);
        msgHeroInfo msgheroInfo = MainCtroller._instance.AllHeroInfoDic[UID];
        // Same level rule as items: at level 1 only the table's base values count.
        uint heroLevel = msgheroInfo.u_level - 1;
        double tempNum = 0;
        // Additional and All share one pass that rebuilds the accumulators from zero for this
        // hero, so sums left by an earlier lookup don't carry over.
        if (type == HeroAttribute.Additional || type == HeroAttribute.All)
        {
            // Fetched on every Additional or All lookup, even when the hero is below 6 stars and
            // the bonus goes unused.
            skillAddAttribute = heroBagManager.GetHeroSkillAddAttribute(UID);   /// 技能加成属性
            Attack = 0; Mattck = 0; Def = 0; Mdef = 0; Hp = 0; Speed = 0; Hit = 0; Baoji = 0; Baojidm = 0; Shanbi = 0; Xixue = 0; ZhenSH = 0; Energy = 0; Baojidef = 0;   /// 初始化计算信息
            // An equipment slot counts only when it holds an item whose u_equipherouid is
            // non-zero.
            if (msgheroInfo.m_weapon != null && msgheroInfo.m_weapon.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_weapon);
            if (msgheroInfo.m_helmet != null && msgheroInfo.m_helmet.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_helmet);
            if (msgheroInfo.m_clothes != null && msgheroInfo.m_clothes.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_clothes);
            if (msgheroInfo.m_glove != null && msgheroInfo.m_glove.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_glove);
            if (msgheroInfo.m_pants != null && msgheroInfo.m_pants.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_pants);
            if (msgheroInfo.m_shoe != null && msgheroInfo.m_shoe.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_shoe);
            if (msgheroInfo.m_necklace != null && msgheroInfo.m_necklace.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_necklace);
            if (msgheroInfo.m_special != null && msgheroInfo.m_special.u_equipherouid != 0)
                GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_special);
            // Runes count when their u_uniqueid is non-zero; each adds its own stats and, outside
            // a nested lookup, its exclusive bonus.
            for (int i = 0; i < msgheroInfo.m_rune.Count; i++)
            {
                if (msgheroInfo.m_rune[i] != null && msgheroInfo.m_rune[i].u_uniqueid != 0)
                {
                    GetOneEquipOrRuneAddAttributeInfo(msgheroInfo, msgheroInfo.m_rune[i]);
                    // The flag stays set for the whole exclusive-bonus call and is cleared in
                    // finally even if that call throws, so a failure cannot leave later lookups
                    // skipping exclusive bonuses.
                    if (!mExclusiveNested)
                    {
                        mExclusiveNested = true;
                        try { GetOneRuneAddExclusiveAttributeInfo(msgheroInfo, msgheroInfo.m_rune[i]); }
                        finally { mExclusiveNested = false; }
                    }
                }
            }
            // All is the level-scaled table value plus the accumulated items and runes plus
            // GetExtarAttribute. Example: attack 100, attack_add 8, level 11 gives 100 + 80 = 180;
            // with 50 from equipment it is 230 before the extra and skill parts.
            if (type == HeroAttribute.All)
            {
                switch (attributeType)
                {
                    case HeroAttributeType.Attack:
                        tempNum = heroInfo.attack + (heroInfo.attack_add * heroLevel) + Attack;
                        break;
                    case HeroAttributeType.Mattack:
                        tempNum = heroInfo.mattck + (heroInfo.mattck_add * heroLevel) + Mattck;
                        break;
                    case HeroAttributeType.Def:
                        tempNum = heroInfo.def + (heroInfo.def_add * heroLevel) + Def;
                        break;
                    case HeroAttributeType.Mdef:
                        tempNum = heroInfo.mdef + (heroInfo.mdef_add * heroLevel) + Mdef;
                        break;
                    case HeroAttributeType.HP:
                        tempNum = heroInfo.hp + (heroInfo.hp_add * heroLevel) + Hp;
                        break;
                    case HeroAttributeType.Speed:
                        tempNum = heroInfo.speed + (heroInfo.speed_add * heroLevel) + Speed;
                        break;
                    case HeroAttributeType.Hit:
                        tempNum = heroInfo.hit + (heroInfo.hit_add * heroLevel) + Hit;
                        break;
                    case HeroAttributeType.BaoJiGaiLv:
                        tempNum = heroInfo.baoji + (heroInfo.baoji_add * heroLevel) + Baoji;
                        break;
                    case HeroAttributeType.BaoJiShangHai:
                        tempNum = heroInfo.baojidm + (heroInfo.baojidm_add * heroLevel) + Baojidm;
                        break;
                    case HeroAttributeType.ShanBi:
                        tempNum = heroInfo.shanbi + (heroInfo.shanbi_add * heroLevel) + Shanbi;
                        break;
                    case HeroAttributeType.XiXue:
                        tempNum = heroInfo.xixue + (heroInfo.xixue_add * heroLevel) + Xixue;
                        break;
                    case HeroAttributeType.ZhenShi:
                        tempNum = heroInfo.zhenshidm + (heroInfo.zhenshidm_add * heroLevel) + ZhenSH;
                        break;
                    case HeroAttributeType.Energy:
                        tempNum = heroInfo.energy + (heroInfo.energy_add * heroLevel) + Energy;
                        break;
                    case HeroAttributeType.BaoJiDef:
                        tempNum = heroInfo.baojidef + (heroInfo.baojidef_add * heroLevel) + Baojidef;
                        break;
                    // An unlisted attribute type leaves tempNum at 0 here but still receives the
                    // extra and skill additions below.
                    default:
                        break;
                }
                // The extra attribute is added for All and for Base, but not for Additional.
                tempNum += heroBagManager.GetExtarAttribute(msgheroInfo, attributeType);
            }
            else
            {
                // Additional is the accumulated item and rune value alone, without the table base
                // or GetExtarAttribute.
                switch (attributeType)
                {
                    case HeroAttributeType.Attack:
                        tempNum = Attack;
                        break;
                    case HeroAttributeType.Mattack:
                        tempNum = Mattck;
                        break;
                    case HeroAttributeType.Def:
                        tempNum = Def;
                        break;
                    case HeroAttributeType.Mdef:
                        tempNum = Mdef;
                        break;
                    case HeroAttributeType.HP:
                        tempNum = Hp;
                        break;
                    case HeroAttributeType.Speed:
                        tempNum = Speed;
                        break;
                    case HeroAttributeType.Hit:
                        tempNum = Hit;
                        break;
                    case HeroAttributeType.BaoJiGaiLv:
                        tempNum = Baoji;
                        break;
                    case HeroAttributeType.BaoJiShangHai:
                        tempNum = Baojidm;
                        break;
                    case HeroAttributeType.ShanBi:
                        tempNum = Shanbi;
                        break;
                    case HeroAttributeType.XiXue:
                        tempNum = Xixue;
                        break;
                    case HeroAttributeType.ZhenShi:
                        tempNum = ZhenSH;
                        break;
                    case HeroAttributeType.Energy:
                        tempNum = Energy;
                        break;
                    case HeroAttributeType.BaoJiDef:
                        tempNum = Baojidef;
                        break;
                    default:
                        // Unlike the All branch, an unlisted type returns 0 at once and skips the
                        // skill addition.
                        return default(int);
                }
            }
            // Applies to both All and Additional results when isAddSkillAttribute is true; the
            // Base branch never adds the skill bonus.
            if (isAddSkillAttribute && heroInfo.star >= 6)       //6星及以上才有技能加成
                tempNum += skillAddAttribute[attributeType];
            return tempNum;
        }
        else if (type == HeroAttribute.Base)
        {
            // Base is the hero's table value scaled by level plus GetExtarAttribute, with no
            // equipment, runes or skill bonus; it leaves the accumulators and skillAddAttribute as
            // they were.
            switch (attributeType)
            {
                case HeroAttributeType.Attack:
                    tempNum = heroInfo.attack + (heroInfo.attack_add * heroLevel);
                    break;
                case HeroAttributeType.Mattack:
                    tempNum = heroInfo.mattck + (heroInfo.mattck_add * heroLevel);
                    break;
                case HeroAttributeType.Def:
                    tempNum = heroInfo.def + (heroInfo.def_add * heroLevel);
                    break;
                case HeroAttributeType.Mdef:
                    tempNum = heroInfo.mdef + (heroInfo.mdef_add * heroLevel);
                    break;
                case HeroAttributeType.HP:
                    tempNum = heroInfo.hp + (heroInfo.hp_add * heroLevel);
                    break;
                case HeroAttributeType.Speed:
                    tempNum = heroInfo.speed + (heroInfo.speed_add * heroLevel);
                    break;
                case HeroAttributeType.Hit:
                    tempNum = heroInfo.hit + (heroInfo.hit_add * heroLevel);
                    break;
                case HeroAttributeType.BaoJiGaiLv:
                    tempNum = heroInfo.baoji + (heroInfo.baoji_add * heroLevel);
                    break;
                case HeroAttributeType.BaoJiShangHai:
                    tempNum = heroInfo.baojidm + (heroInfo.baojidm_add * heroLevel);
                    break;
                case HeroAttributeType.ShanBi:
                    tempNum = heroInfo.shanbi + (heroInfo.shanbi_add * heroLevel);
                    break;
                case HeroAttributeType.XiXue:
                    tempNum = heroInfo.xixue + (heroInfo.xixue_add * heroLevel);
                    break;
                case HeroAttributeType.ZhenShi:
                    tempNum = heroInfo.zhenshidm + (heroInfo.zhenshidm_add * heroLevel);
                    break;
                case HeroAttributeType.Energy:
                    tempNum = heroInfo.energy + (heroInfo.energy_add * heroLevel);
                    break;
                case HeroAttributeType.BaoJiDef:
                    tempNum = heroInfo.baojidef + (heroInfo.baojidef_add * heroLevel);
                    break;
            }
            tempNum += heroBagManager.GetExtarAttribute(msgheroInfo, attributeType);
            return tempNum;
        }
        else
            return default(int);
    }

    /// <summary>
    /// 获取公会技能信息
    /// </summary>
    /// <returns></returns>
    public void GetGuildSkillInfo()
    {
        // Requests guild skill levels only when guild info exists and no levels are loaded yet;
        // with no guild, or levels already present, it does nothing.
        if (MainCtroller._instance.guildManager.guildInfo == null)
            return;
        if ((MainCtroller._instance.guildManager.guildPropertyLevel == null || MainCtroller._instance.guildManager.guildPropertyLevel.Count == 0))
            MainCtroller._instance.guildManager.RequestQueryGuildSkill(false);
    }

    /// <summary>
    /// Scratch state for GetGuildAttriPercent; the guild property table is fetched once, on the
    /// first call that finds the list empty, and then kept.
    /// </summary>
    double tempGuildAttribute = 0;
    List<GUILDPROPERTY> tempGuildPropertyList = new List<GUILDPROPERTY>();
    readonly List<uint> tempGuildPropertyLevel = new List<uint>();
    /// <summary>
    /// 计算公会技能属性加成数据
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    public double GetGuildAttriPercent(ulong uid, HeroAttributeType attributeType)
    {
        // Returns 0 when there is no guild or no guild skill level list.
        tempGuildAttribute = 0;
        if (MainCtroller._instance.guildManager.guildInfo == null || MainCtroller._instance.guildManager.guildPropertyLevel == null)
            return tempGuildAttribute;
        // The loop reads a copy of the level list taken at the start of each call.
        tempGuildPropertyLevel.Clear();
        tempGuildPropertyLevel.AddRange(MainCtroller._instance.guildManager.guildPropertyLevel);
        if (tempGuildPropertyList.Count == 0)
            tempGuildPropertyList = Singleton<ExcelReadManager>.Instance.GetGuildProperty();
        HeroAttribute heroAttribute = HeroAttribute.All;
        GUILDPROPERTY guildProperty = null;
        uint level = 0;
        double precent = 0;
        double agoAttribute = 0;
        // Level entry i pairs with table row i; entries past the end of the table are skipped, and
        // a level of 0 adds nothing.
        for (int i = 0; i < tempGuildPropertyLevel.Count; i++)
        {
            if (tempGuildPropertyList.Count - 1 >= i)
            {
                level = tempGuildPropertyLevel[i];
                if (level > 0)
                {
                    guildProperty = tempGuildPropertyList[i];
                    // Example: a row with attack 50 and attack_add 10 at level 3 gives (50 + 10 ×
                    // 2) / 1000 = 0.07; with 1000 attack from the chosen part this adds 70.
                    precent = GuildPercent(guildProperty, level, attributeType);
                    // The row's from field picks the part the percentage is applied to; for a
                    // value other than 1, 2 or 3 the part chosen for the previous row is reused,
                    // starting from All.
                    switch (guildProperty.from)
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
                    // For Additional or All this lookup rebuilds the shared accumulators and
                    // skillAddAttribute for this hero; the caller has already received its own
                    // attribute value as a double, so that value is unaffected.
                    agoAttribute = GetHeroAttributeInfo(uid, attributeType, heroAttribute);
                    tempGuildAttribute += (agoAttribute) * precent;
                }
            }
        }
        return tempGuildAttribute;
    }

    double GuildPercent(GUILDPROPERTY info, uint level, HeroAttributeType type)
    {
        // Per-mille value of one guild skill row for one attribute: base plus growth per level
        // above 1, divided by 1000; unlisted types give 0.
        double attributeValue = 0;
        // The only caller passes levels above 0, so this unsigned subtraction does not wrap.
        level = level - 1;
        switch (type)
        {
            case HeroAttributeType.Attack:
                attributeValue = info.attack + info.attack_add * level;
                break;
            case HeroAttributeType.Mattack:
                attributeValue = info.mattck + info.mattck_add * level;
                break;
            case HeroAttributeType.Def:
                attributeValue = info.def + info.def_add * level;
                break;
            case HeroAttributeType.Mdef:
                attributeValue = info.mdef + info.mdef_add * level;
                break;
            case HeroAttributeType.HP:
                attributeValue = info.hp + info.hp_add * level;
                break;
            case HeroAttributeType.Speed:
                attributeValue = info.speed + info.speed_add * level;
                break;
            case HeroAttributeType.Hit:
                attributeValue = info.hit + info.hit_add * level;
                break;
            case HeroAttributeType.BaoJiGaiLv:
                attributeValue = info.baoji + info.baoji_add * level;
                break;
            case HeroAttributeType.BaoJiShangHai:
                attributeValue = info.baojidm + info.baojidm_add * level;
                break;
            case HeroAttributeType.ShanBi:
                attributeValue = info.shanbi + info.shanbi_add * level;
                break;
            case HeroAttributeType.XiXue:
                attributeValue = info.xixue + info.xixue_add * level;
                break;
            case HeroAttributeType.ZhenShi:
                attributeValue = info.zhenshidm + info.zhenshidm_add * level;
                break;
            case HeroAttributeType.Energy:
                attributeValue = info.energy + info.energy_add * level;
                break;
            case HeroAttributeType.BaoJiDef:
                attributeValue = info.baojidef + info.baojidef_add * level;
                break;
        }
        // Example: a base of 30 with no growth gives 0.03, that is 3 percent.
        attributeValue = attributeValue / 1000;
        return attributeValue;
    }

    /// <summary>
    /// Returns the cached power unless isRecount is true or no entry exists. The one-argument calls
    /// below bind to the private overload, because C# prefers a candidate that needs no default
    /// arguments, so they compute and cache rather than call this method again.
    /// </summary>
    public double GetHeroFightingCapacity(ulong UID, bool isRecount = false)
    {
        if (isRecount)
        {
            return GetHeroFightingCapacity(UID);
        }
        else {
            if (HeroFightingCapacityDic.Count != 0 && HeroFightingCapacityDic.ContainsKey(UID))
            {
                return HeroFightingCapacityDic[UID];
            }
            else
            {
                return GetHeroFightingCapacity(UID);
            }
        }
    }


    /// <summary>
    /// Same sum as the overload below but scaled by a caller-given factor instead of the FigRatio
    /// weight.
    /// </summary>
    private double CalculateAttribute(ulong uid, HeroAttributeType type, double percent)
    {
        var fetterAddValue = MainCtroller._instance.heroFetterManager.GetFetterAddAttribute(uid, type);
        var suitAddValue = Singleton<HeroSuitManager>.Instance.GetHeroSuitAddAttribute(uid, type);
        var selfValue = GetHeroAttributeInfo(uid, type);
        var guildValue = GetGuildAttriPercent(uid, type);
        double value = (fetterAddValue + suitAddValue + selfValue + guildValue) * percent;
        return value;
    }

    /// <summary>
    /// Weighted stat used by the power formula: fetter, suit, the hero's own All value and the
    /// guild bonus are summed and then multiplied by the attribute's weight. Example: 8000 HP in
    /// total gives 8000 × 0.009 = 72.
    /// </summary>
    double CalculateAttribute(ulong uid, HeroAttributeType type)
    {
        var fetterAddValue = MainCtroller._instance.heroFetterManager.GetFetterAddAttribute(uid, type);
        var suitAddValue = Singleton<HeroSuitManager>.Instance.GetHeroSuitAddAttribute(uid, type);
        var selfValue = GetHeroAttributeInfo(uid, type);
        var guildValue = GetGuildAttriPercent(uid, type);
        double value = (fetterAddValue + suitAddValue + selfValue + guildValue) * figRatio.GetFigRatio(type);
        return value;
    }

    /// <summary>
    /// 计算具体英雄战力
    /// </summary>
    /// <param name="UID"></param>
    /// <returns></returns>
    double GetHeroFightingCapacity(ulong UID)
    {
        msgHeroInfo msgheroInfo;

        // A hero missing from AllHeroInfoDic gets 0 and no cache entry.
        MainCtroller._instance.AllHeroInfoDic.TryGetValue(UID, out msgheroInfo);
        if (msgheroInfo == null)
            return default(int);

        // s1 is the weighted sum of HP, Def, Mdef, Attack and Mattack. Each CalculateAttribute
        // call recomputes its stat from scratch, so the same stat is rebuilt several times across
        // s1 to s3.
        double s1 = CalculateAttribute(UID, HeroAttributeType.HP) + CalculateAttribute(UID, HeroAttributeType.Def) + CalculateAttribute(UID, HeroAttributeType.Mdef) + CalculateAttribute(UID, HeroAttributeType.Attack) + CalculateAttribute(UID, HeroAttributeType.Mattack);
        // s2 averages five weighted per-mille ratings and scales the weighted attack total.
        // Example: BaoJiGaiLv 100 and BaoJiShangHai 200 with the others 0 give (0.1 + 0.2) / 5 =
        // 0.06; times weighted attacks 130 + 120 = 250 this adds 15.
        double s2 = (CalculateAttribute(UID, HeroAttributeType.BaoJiGaiLv) / 1000.0 + CalculateAttribute(UID, HeroAttributeType.BaoJiShangHai) / 1000.0 + CalculateAttribute(UID, HeroAttributeType.Hit) / 1000.0 + CalculateAttribute(UID, HeroAttributeType.XiXue) / 1000.0 + CalculateAttribute(UID, HeroAttributeType.Energy) / 1000.0) / 5.0 * (CalculateAttribute(UID, HeroAttributeType.Attack) + CalculateAttribute(UID, HeroAttributeType.Mattack));
        // s3 does the same for ShanBi and BaoJiDef over the weighted defensive total: 300 and 100
        // give (0.3 + 0.1) / 2 = 0.2, so it adds a fifth of weighted HP plus Def plus Mdef.
        double s3 = (CalculateAttribute(UID, HeroAttributeType.ShanBi) / 1000.0 + CalculateAttribute(UID, HeroAttributeType.BaoJiDef) / 1000.0) / 2.0 * (CalculateAttribute(UID, HeroAttributeType.HP) + CalculateAttribute(UID, HeroAttributeType.Def) + CalculateAttribute(UID, HeroAttributeType.Mdef));
        double s4 = CalculateAttribute(UID, HeroAttributeType.Speed);
        double s5 = CalculateAttribute(UID, HeroAttributeType.ZhenShi);
        // s6 is two points per skill level: levels 3, 2 and 1 give 12.
        double s6 = (msgheroInfo.u_skilllevel_exclusive + msgheroInfo.u_skilllevel_passive + msgheroInfo.u_skilllevel_ultimate) * 2;

        // Speed and ZhenShi enter only through s4 and s5, at their weight of 1.
        double Fig = s1 + s2 + s3 + s4 + s5 + s6;
        // The result is stored or overwritten so the public overload can return it later without
        // recounting.
        if (HeroFightingCapacityDic.Count != 0 && HeroFightingCapacityDic.ContainsKey(UID))
        {
            HeroFightingCapacityDic[UID] = Fig;
        }
        else {
            HeroFightingCapacityDic.Add(UID, Fig);
        }

        return Fig;
    }

    /// <summary>
    /// 获取主力组队总战力
    /// </summary>
    public int GetMainCombatTeamFC(bool isRefreshFig = true)
    {
        // Sums the power of every team member; ids without a hero record add 0.
        double fig_Count = 0;
        tempMainCombatTeamFigList.Clear();
        var list = MainCtroller._instance.CombatTeam;
        // Collects the team's hero records, skipping ids with no record, so the fetter setup
        // receives only existing heroes.
        for (int i = 0; i < list.Count; i++)
        {
            msgHeroInfo msgheroInfo;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(list[i], out msgheroInfo);
            if (msgheroInfo != null)
                tempMainCombatTeamFigList.Add(msgheroInfo);
        }

        /// 处理羁绊达到的相关信息，注意3元素后的
        MainCtroller._instance.heroFetterManager.GetFetterConstitute(SelectPanelType.Combat, tempMainCombatTeamFigList);   /// 设置一下主力组队的羁绊属性,添加羁绊相关属性
        // Runs after GetFetterConstitute, so each hero's power is computed once the fetter setup
        // has been handed the current member list.
        for (int i = 0; i < list.Count; i++)
        {
            // With the default isRefreshFig of true every member is recounted and re-cached; false
            // lets cached values be reused.
            fig_Count += GetHeroFightingCapacity(list[i], isRefreshFig);
        }
        // The cast truncates the total: 1234.9 becomes 1234.
        return (int)fig_Count;
    }

    List<msgHeroInfo> tempMainCombatTeamFigList = new List<msgHeroInfo>();
    #endregion

    #region 主力组队点击出现战力变化
    /// <summary>
    /// 刷新战力影响处理
    /// </summary>
    /// <param name="agoFig"></param>
    /// <param name="obj"></param>
    public void ChangeCombatTeamFigPopup(int agoFig, object obj, int runeSlot = -1)
    {
        // A null or empty team means no popup.
        var list = MainCtroller._instance.CombatTeam;
        if (list == null || list.Count == 0) return ;

        bool IsChange = false;
        // obj may be a hero record, an item record or a ChangeFigType value; the team is recounted
        // only when the change touches a team member, while any ChangeFigType value always counts
        // as a change.
        if (obj is msgHeroInfo)
        {
            msgHeroInfo msgheroInfo = obj as msgHeroInfo;
            if (list.Contains(msgheroInfo.u_uniqueid))
                IsChange = true;
        }
        else if (obj is msgItemInfo)
        {
            msgItemInfo msgItemInfo = obj as msgItemInfo;
            // An item matters only when it is equipped on a hero in the team; it is first written
            // into that hero's slot so the recount below uses its new stats.
            if (msgItemInfo.u_equipherouid != 0)
            {
                msgHeroInfo msgheroInfo = null;
                MainCtroller._instance.AllHeroInfoDic.TryGetValue(msgItemInfo.u_equipherouid, out msgheroInfo);
                if (msgheroInfo != null && list.Contains(msgheroInfo.u_uniqueid))
                {
                    RefershHeroEquipInfo(msgItemInfo, msgheroInfo, runeSlot);
                    IsChange = true;
                }
            }
        }
        else if (obj is ChangeFigType)  ///UI特殊处理,宝物以及主力组队显示的战力基本上都是一样的
        {
            // None of the three ChangeFigType cases does anything here; any such value just marks
            // a change.
            switch ((ChangeFigType)obj)
            {
                case ChangeFigType.HeroSkill:
                    break;
                case ChangeFigType.HeroFetter:
                    break;
                case ChangeFigType.GuildSkill:
                    break;
            }
            IsChange = true;
        }

        if (IsChange)
        {
            // Recounts the whole team, refreshing every member's cache entry.
            uint nowFig = (uint)GetMainCombatTeamFC();
            // The popup appears only when power went up: 5000 before and 5200 after shows it,
            // while an equal or lower value returns. The int and uint operands are compared as
            // long, so a negative agoFig stays negative.
            if (agoFig >= nowFig) return;

            UICommonFigPopup.CreatePopup((uint)agoFig, nowFig);
        }
    }

    /// <summary>
    /// 改变英雄对应装备的信息
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <param name="heroInfo"></param>
    private void RefershHeroEquipInfo(msgItemInfo itemInfo, msgHeroInfo heroInfo, int runeSlot = -1)
    {
        // The item's part column picks the hero slot it replaces: 1 helmet, 2 clothes, 3 pants, 4
        // shoe, 5 weapon, 6 glove, 7 necklace, 8 special, 9 rune; other parts change nothing.
        GOODSITEM_INFO equipInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
        switch (equipInfo.part)
        {
            case 1:
                heroInfo.m_helmet = itemInfo;
                break;
            case 2:
                heroInfo.m_clothes = itemInfo;
                break;
            case 3:
                heroInfo.m_pants = itemInfo;
                break;
            case 4:
                heroInfo.m_shoe = itemInfo;
                break;
            case 5:
                heroInfo.m_weapon = itemInfo;
                break;
            case 6:
                heroInfo.m_glove = itemInfo;
                break;
            case 7:
                heroInfo.m_necklace = itemInfo;
                break;
            case 8:
                heroInfo.m_special = itemInfo;
                break;
            case 9:
                // With a rune slot given, that index is overwritten directly, so it has to be a
                // valid index into m_rune.
                if (runeSlot != -1)
                    heroInfo.m_rune[runeSlot] = itemInfo;
                else if (heroInfo.m_rune != null && heroInfo.m_rune.Count - 1 >= runeSlot)
                {
                    for (int i = 0; i < heroInfo.m_rune.Count; i++)
                    {
                        if (heroInfo.m_rune[i].u_uniqueid == itemInfo.u_uniqueid)
                        {
                            heroInfo.m_rune[i] = itemInfo;
                            break;
                        }
                    }
                }
                else {
                    Debug.LogError("主队符文属性有错误...");
                }
                break;
        }
    }

    /// <summary>
    /// 按原始类型转换
    /// </summary>
    /// <param name="d"></param>
    public int DoubleToInt(double d)
    {
        // The cast truncates toward zero: 3.9 gives 3 and -3.9 gives -3.
        return (int)d;
    }

    /// <summary>
    /// 计算装备的战力值
    /// </summary>
    /// <param name="itemInfo"></param>
    public double GetOneEquipFighting(msgItemInfo itemInfo)
    {
        // Sets the shared fields that the one-argument ItemFig reads; they are cleared before
        // returning, so an ItemFig call outside this method returns 0.
        tempEquipItem = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
        // Uses the raw item level, so a level 1 item already includes one growth step; the
        // hero-side equipment sum uses the level minus 1.
        tempEquipLevel = itemInfo.u_level;
        // Same shape as the hero formula s1 to s5, with every term taken from this item alone and
        // no skill term. Example: an item with only 500 Def scores 500, since Def weighs 1 and the
        // s3 ratings are 0.
        tempFig = ItemFig(HeroAttributeType.HP) + ItemFig(HeroAttributeType.Def)
                + ItemFig(HeroAttributeType.Mdef) + ItemFig(HeroAttributeType.Attack)
                + ItemFig(HeroAttributeType.Mattack) + (ItemFig(HeroAttributeType.BaoJiGaiLv) / 1000.0 +
                ItemFig(HeroAttributeType.BaoJiShangHai) / 1000.0 + ItemFig(HeroAttributeType.Hit) / 1000.0 +
                ItemFig(HeroAttributeType.XiXue) / 1000.0 + ItemFig(HeroAttributeType.Energy) / 1000.0) / 5.0 *
                (ItemFig(HeroAttributeType.Attack) + ItemFig(HeroAttributeType.Mattack)) +
                (ItemFig(HeroAttributeType.ShanBi) / 1000.0 +
                ItemFig(HeroAttributeType.BaoJiDef) / 1000.0) / 2.0 * (ItemFig(HeroAttributeType.HP) +
                ItemFig(HeroAttributeType.Def) + ItemFig(HeroAttributeType.Mdef)) +
                ItemFig(HeroAttributeType.Speed) + ItemFig(HeroAttributeType.ZhenShi);
        tempEquipItem = null;
        tempEquipLevel = 0;
        return tempFig;
    }

    #region 装备的临时变量
    /// <summary>
    /// Scratch inputs and result for GetOneEquipFighting; they hold meaningful values only between
    /// its set and clear.
    /// </summary>
    GOODSITEM_INFO tempEquipItem;
    uint tempEquipLevel;
    double tempFig;
    /// <summary>
    /// 计算装备战力信息
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private double ItemFig(HeroAttributeType type)
    {
        // Returns 0 when no item is set, that is, outside GetOneEquipFighting.
        if (tempEquipItem == null)
            return default(double);
        double attributeValue = 0;
        // Example: attack 100 and attack_add 10 at level 2 give (100 + 20) × 0.13 = 15.6.
        float figRatio = this.figRatio.GetFigRatio(type);
        switch (type)
        {
            case HeroAttributeType.Attack:
                attributeValue = tempEquipItem.attack + (tempEquipItem.attack_add * tempEquipLevel);
                break;
            case HeroAttributeType.Mattack:
                attributeValue = tempEquipItem.mattck + (tempEquipItem.mattck_add * tempEquipLevel);
                break;
            case HeroAttributeType.Def:
                attributeValue = tempEquipItem.def + (tempEquipItem.def_add * tempEquipLevel);
                break;
            case HeroAttributeType.Mdef:
                attributeValue = tempEquipItem.mdef + (tempEquipItem.mdef_add * tempEquipLevel);
                break;
            case HeroAttributeType.HP:
                attributeValue = tempEquipItem.hp + (tempEquipItem.hp_add * tempEquipLevel);
                break;
            case HeroAttributeType.Speed:
                attributeValue = tempEquipItem.speed + (tempEquipItem.speed_add * tempEquipLevel);
                break;
            case HeroAttributeType.Hit:
                attributeValue = tempEquipItem.hit + (tempEquipItem.hit_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiGaiLv:
                attributeValue = tempEquipItem.baoji + (tempEquipItem.baoji_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiShangHai:
                attributeValue = tempEquipItem.baojidm + (tempEquipItem.baojidm_add * tempEquipLevel);
                break;
            case HeroAttributeType.ShanBi:
                attributeValue = tempEquipItem.shanbi + (tempEquipItem.shanbi_add * tempEquipLevel);
                break;
            case HeroAttributeType.XiXue:
                attributeValue = tempEquipItem.xixue + (tempEquipItem.xixue_add * tempEquipLevel);
                break;
            case HeroAttributeType.ZhenShi:
                attributeValue = tempEquipItem.zhenshidm + (tempEquipItem.zhenshidm_add * tempEquipLevel);
                break;
            case HeroAttributeType.Energy:
                attributeValue = tempEquipItem.energy + (tempEquipItem.energy_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiDef:
                attributeValue = tempEquipItem.baojidef + (tempEquipItem.baojidef_add * tempEquipLevel);
                break;
        }
        // The weight is applied per attribute before the caller combines terms, so the ratings in
        // s2 and s3 are weighted before being divided by 1000.
        attributeValue = attributeValue * figRatio;
        return attributeValue;
    }

    /// <summary>
    /// 计算装备栏各个属性的战力值
    /// </summary>
    /// <param name="type"></param>
    private double ItemFig(HeroAttributeType type, msgItemInfo info)
    {
        // Self-contained variant that looks the item up from info on every call and leaves the
        // shared scratch fields alone; it uses the same raw-level rule and FigRatio weight.
        var tempEquipItem = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(info.u_itemid);
        uint tempEquipLevel = info.u_level;
        double attributeValue = 0;
        float figRatio = this.figRatio.GetFigRatio(type);
        switch (type)
        {
            case HeroAttributeType.Attack:
                attributeValue = tempEquipItem.attack + (tempEquipItem.attack_add * tempEquipLevel);
                break;
            case HeroAttributeType.Mattack:
                attributeValue = tempEquipItem.mattck + (tempEquipItem.mattck_add * tempEquipLevel);
                break;
            case HeroAttributeType.Def:
                attributeValue = tempEquipItem.def + (tempEquipItem.def_add * tempEquipLevel);
                break;
            case HeroAttributeType.Mdef:
                attributeValue = tempEquipItem.mdef + (tempEquipItem.mdef_add * tempEquipLevel);
                break;
            case HeroAttributeType.HP:
                attributeValue = tempEquipItem.hp + (tempEquipItem.hp_add * tempEquipLevel);
                break;
            case HeroAttributeType.Speed:
                attributeValue = tempEquipItem.speed + (tempEquipItem.speed_add * tempEquipLevel);
                break;
            case HeroAttributeType.Hit:
                attributeValue = tempEquipItem.hit + (tempEquipItem.hit_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiGaiLv:
                attributeValue = tempEquipItem.baoji + (tempEquipItem.baoji_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiShangHai:
                attributeValue = tempEquipItem.baojidm + (tempEquipItem.baojidm_add * tempEquipLevel);
                break;
            case HeroAttributeType.ShanBi:
                attributeValue = tempEquipItem.shanbi + (tempEquipItem.shanbi_add * tempEquipLevel);
                break;
            case HeroAttributeType.XiXue:
                attributeValue = tempEquipItem.xixue + (tempEquipItem.xixue_add * tempEquipLevel);
                break;
            case HeroAttributeType.ZhenShi:
                attributeValue = tempEquipItem.zhenshidm + (tempEquipItem.zhenshidm_add * tempEquipLevel);
                break;
            case HeroAttributeType.Energy:
                attributeValue = tempEquipItem.energy + (tempEquipItem.energy_add * tempEquipLevel);
                break;
            case HeroAttributeType.BaoJiDef:
                attributeValue = tempEquipItem.baojidef + (tempEquipItem.baojidef_add * tempEquipLevel);
                break;
        }
        // Example: HP 1000 with no growth gives 1000 × 0.009 = 9.
        attributeValue = attributeValue * figRatio;
        return attributeValue;
    }
    #endregion
    #endregion
}

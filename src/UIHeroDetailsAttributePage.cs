using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄详情-属性页 (toggle 0 of UIHeroBagDetailsPanel, prefab HeroPanel/UIHeroDetailsAttributePage):
/// the hero's combat value, its eight equipment slots, its attributes, its fetters and its skills,
/// drawn through the hero bag's CardRoleControl. An empty slot opens UIHeroEquipShowPopup; a worn
/// item opens its UIShowEquipInfoPopup (mUIShowEquipInfoPopup) under mEquipShowPopupBar, the
/// details panel's EquipEmptyParent, which the panel hides when the page changes. The one-key
/// buttons put the best fitting free equipment into every empty slot, or take everything off.
/// </summary>
public class UIHeroDetailsAttributePage : UIHeroBaseDetails
{
    /// <summary>
    /// Equipment part (GOODSITEM_INFO.part) of each slot, in the slots' order: weapon, helmet,
    /// clothes, glove, pants, shoe, necklace, special.
    /// </summary>
    private static readonly uint[] SlotParts = { 5, 1, 2, 6, 3, 4, 7, 8 };

    public GameObject mEquipShowPopupBar;
    public GameObject mUIShowEquipInfoPopup;

    private UILabel mFightingLabel;
    private UIScrollView mAttributeScroll;
    private UIGrid mEquipGrid;
    private UIGrid mAttributeGrid;
    private UIGrid mFetterGrid;
    private UIGrid mSkillGrid;
    private UIButton mOneKeyEquipBtn;
    private UIButton mOneKeyUnloadBtn;

    private GameObject mEquipSlotPrefab;
    private GameObject mAttributeItemPrefab;
    private GameObject mFetterItemPrefab;
    private GameObject mHeroItemPrefab;
    private GameObject mSkillItemPrefab;

    private bool mIsBind;

    /// <summary>
    /// Runs each time the page is shown for a hero, also when the details panel steps to another
    /// one; the parts are found and wired once.
    /// </summary>
    public override void InitPage()
    {
        if (!mIsBind)
        {
            GetGameObject();
            BindEvent();
            mIsBind = true;
        }
        RefreshPage(HeroInfo);
    }

    public override void GetGameObject()
    {
        mFightingLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FightingLabel", true);
        mAttributeScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "AttributeScroll", true);
        mEquipGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "EquipGrid", true);
        mAttributeGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "AttributeGrid", true);
        mFetterGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "FetterGrid", true);
        mSkillGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "SkillGrid", true);
        mOneKeyEquipBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OneKeyEquipBtn", true);
        mOneKeyUnloadBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OneKeyUnloadBtn", true);

        UIHeroBagDetailsPanel panel = GetComponentInParent<UIHeroBagDetailsPanel>();
        Transform popupBar = panel != null ? GameUtils.FindDeepChild(panel.gameObject, "EquipEmptyParent") : null;
        mEquipShowPopupBar = popupBar != null ? popupBar.gameObject : gameObject;

        mUIShowEquipInfoPopup = ResourcesLoader.Load<GameObject>("HeroPanel/UIShowEquipInfoPopup");
        mEquipSlotPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/EquipSlotItem");
        mAttributeItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroAttributeItem");
        mFetterItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/FetterCombineItem");
        mHeroItemPrefab = ResourcesLoader.Load<GameObject>("Prefabs/HeroItem");
        mSkillItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/HeroSkillItem");
    }

    public override void BindEvent()
    {
        EventDelegate.Add(mOneKeyEquipBtn.onClick, OnOneKeyEquipClick);
        EventDelegate.Add(mOneKeyUnloadBtn.onClick, OnOneKeyUnloadClick);
    }

    /// <summary>
    /// data is the hero (msgHeroInfo); every part is drawn again, the list back at its top.
    /// </summary>
    public override void RefreshPage(object data, bool cutItem = false)
    {
        HeroInfo = data as msgHeroInfo;
        if (HeroInfo == null)
        {
            return;
        }

        mFightingLabel.text = ((int)Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(HeroInfo.u_uniqueid, true)).ToString();

        CardRoleControl control = CardRoleControl.Instance;
        control.RefreshHeroEquip(mEquipGrid.transform, HeroInfo, mEquipSlotPrefab, this);
        mEquipGrid.repositionNow = true;

        RefreshAttribute();

        NGUITools.DestroyChildren(mFetterGrid.transform);
        control.RefreshHeroFetter(mFetterGrid.transform, HeroInfo, mFetterItemPrefab, mHeroItemPrefab);

        control.RefreshSkillLevel(mSkillGrid, HeroInfo, mSkillItemPrefab, mAttributeScroll);
    }

    /// <summary>
    /// One row per attribute: its name and the hero's whole value (own, equipment, suits, fetters,
    /// guild).
    /// </summary>
    private void RefreshAttribute()
    {
        NGUITools.DestroyChildren(mAttributeGrid.transform);
        for (int i = (int)HeroAttributeType.Attack; i <= (int)HeroAttributeType.BaoJiDef; i++)
        {
            HeroAttributeType type = (HeroAttributeType)i;
            GameObject item = NGUITools.AddChild(mAttributeGrid.gameObject, mAttributeItemPrefab);
            GameUtils.FindDeepChild<UILabel>(item, "Label", true).text = MainCtroller._instance.heroBagManager.GetAttributeName(type);
            GameUtils.FindDeepChild<UILabel>(item, "BaseLabel", true).text = ((int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue(type, HeroInfo)).ToString();
        }
        mAttributeGrid.repositionNow = true;
    }

    #region 一键装备

    private void OnOneKeyEquipClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        List<ulong> equipList = new List<ulong>();
        HERO_INFO heroInfo = HeroInfoItem;
        List<msgItemInfo> bagEquips = MainCtroller._instance.GetAllGoodsList((uint)HeroEquipType.AllEquip, true);
        for (int i = 0; i < SlotParts.Length; i++)
        {
            if (IsWearing(GetSlotEquip(i)))
            {
                continue;
            }
            msgItemInfo best = null;
            GOODSITEM_INFO bestInfo = null;
            for (int j = 0; j < bagEquips.Count; j++)
            {
                GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(bagEquips[j].u_itemid);
                if (info == null || info.part != SlotParts[i] || (info.hero_type != heroInfo.hero_type && info.hero_type != 3u))
                {
                    continue;
                }
                if (best == null || IsBetter(info, bagEquips[j], bestInfo, best))
                {
                    best = bagEquips[j];
                    bestInfo = info;
                }
            }
            if (best != null)
            {
                equipList.Add(best.u_uniqueid);
            }
        }

        if (equipList.Count == 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("没有可穿戴的装备", 1.5f, 20);
            return;
        }
        MainCtroller._instance.heroBagManager.HeroEquipOperateRequest(HeroInfo, equipList, 1, true, this);
    }

    private void OnOneKeyUnloadClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        List<ulong> equipList = new List<ulong>();
        for (int i = 0; i < SlotParts.Length; i++)
        {
            msgItemInfo equip = GetSlotEquip(i);
            if (IsWearing(equip))
            {
                equipList.Add(equip.u_uniqueid);
            }
        }

        if (equipList.Count == 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("没有已穿戴的装备", 1.5f, 20);
            return;
        }
        MainCtroller._instance.heroBagManager.HeroEquipOperateRequest(HeroInfo, equipList, 0, true, this);
    }

    private msgItemInfo GetSlotEquip(int slot)
    {
        switch (slot)
        {
            case 0:
                return HeroInfo.m_weapon;
            case 1:
                return HeroInfo.m_helmet;
            case 2:
                return HeroInfo.m_clothes;
            case 3:
                return HeroInfo.m_glove;
            case 4:
                return HeroInfo.m_pants;
            case 5:
                return HeroInfo.m_shoe;
            case 6:
                return HeroInfo.m_necklace;
            case 7:
                return HeroInfo.m_special;
        }
        return null;
    }

    private static bool IsWearing(msgItemInfo equip)
    {
        return equip != null && equip.u_itemid != 0 && equip.u_equipherouid != 0;
    }

    /// <summary>
    /// Better: higher quality, then more stars, then a higher level.
    /// </summary>
    private static bool IsBetter(GOODSITEM_INFO info, msgItemInfo item, GOODSITEM_INFO bestInfo, msgItemInfo best)
    {
        if (info.order != bestInfo.order)
        {
            return info.order > bestInfo.order;
        }
        if (info.star != bestInfo.star)
        {
            return info.star > bestInfo.star;
        }
        return item.u_level > best.u_level;
    }

    #endregion
}

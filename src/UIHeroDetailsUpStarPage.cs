/*
 * Shows the star-up for one hero; the material choice lives in heroBagManager's four Select lists,
 * not in this page, and UILStarSelectHeroPopup fills them. InitPage, after its one-time binding,
 * and ClosePage both clear those lists, so a choice does not carry over between heroes or visits.
 * RefreshPage sets mNeedCount and mNeedGold, which both counters and OnUpStarClick compare
 * against. RefreshSelectState is handed to the popup and to the star-up request, so the counters
 * can be redrawn after choosing and after the reply.
 */
using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄详情-升星页 (toggle 2 of UIHeroBagDetailsPanel, prefab HeroPanel/UIHeroDetailsUpStarPage):
/// the hero now and with one star more (HEROMERGE.star), the attributes the star adds, and what it
/// takes: lv_num (its first entry) same-kind heroes, as many other heroes or star-up items, and the
/// discounted lv_gold. The two material buttons open UILStarSelectHeroPopup, which fills
/// heroBagManager's selection lists and rewrites the button's counter; the star-up button sends
/// them (HeroUpgradeStarRequest). A hero without a next star (lv_num 0) shows MaxStarTips.
/// </summary>
public class UIHeroDetailsUpStarPage : UIHeroChangePage
{
    private GameObject mMaterialBar;
    private UIButton mTheSameHeroBtn;
    private UILabel mTheSameLabel;
    private UIButton mOtherHeroBtn;
    private UILabel mOtherLabel;
    private UILabel mGoldLabel;
    private UIButton mUpStarBtn;
    private GameObject mMaxStarTips;

    /// <summary>
    /// Null when the table has no row for the hero; RefreshPage then treats the hero as max star.
    /// </summary>
    private HEROMERGE mHeroMerge;
    /// <summary>
    /// The first entry of lv_num; each of the two material sides must reach this same number.
    /// </summary>
    private int mNeedCount;
    /// <summary>
    /// lv_gold after GetDiscountGold, computed once per refresh and reused by the click check.
    /// </summary>
    private uint mNeedGold;

    private bool mIsBind;

    /// <summary>
    /// Runs each time the page is shown for a hero; the choice made for an earlier hero is dropped.
    /// </summary>
    public override void InitPage()
    {
        if (!mIsBind)
        {
            GetGameObject();
            BindEvent();
            mIsBind = true;
        }
        // Cleared before the refresh, so both counters start at 0 chosen.
        ClearSelectList();
        RefreshPage(HeroInfo);
    }

    public override void GetGameObject()
    {
        mNowHero = GameUtils.FindDeepChild(gameObject, "NowHero").gameObject;
        mNextHero = GameUtils.FindDeepChild(gameObject, "NextHero").gameObject;
        mAttributeScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "AttributeScroll", true);
        mAttributeGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "AttributeGrid", true);
        mMaterialBar = GameUtils.FindDeepChild(gameObject, "MaterialBar").gameObject;
        mTheSameHeroBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "TheSameHeroBtn", true);
        mTheSameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TheSameLabel", true);
        mOtherHeroBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OtherHeroBtn", true);
        mOtherLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "OtherLabel", true);
        mGoldLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "GoldLabel", true);
        mUpStarBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "UpStarBtn", true);
        mMaxStarTips = GameUtils.FindDeepChild(gameObject, "MaxStarTips").gameObject;
        mAttributeItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroAttributeItem");
    }

    public override void BindEvent()
    {
        EventDelegate.Add(mTheSameHeroBtn.onClick, () => { OnSelectMaterialClick(WindowShowHeroType.ThisHero, mTheSameLabel); });
        EventDelegate.Add(mOtherHeroBtn.onClick, () => { OnSelectMaterialClick(WindowShowHeroType.OtherHero, mOtherLabel); });
        EventDelegate.Add(mUpStarBtn.onClick, OnUpStarClick);
    }

    /// <summary>
    /// data is the hero (msgHeroInfo).
    /// </summary>
    public override void RefreshPage(object data, bool cutItem = false)
    {
        HeroInfo = data as msgHeroInfo;
        if (HeroInfo == null)
        {
            return;
        }
        HERO_INFO heroInfo = HeroInfoItem;
        mHeroMerge = Singleton<ExcelReadManager>.Instance.GetHeroMergeByID(heroInfo.id);
        // Reset so a hero without a HEROMERGE row keeps 0 and not the previous hero's count.
        mNeedCount = 0;
        if (mHeroMerge != null)
        {
            // Only the first entry counts: "2;3" gives 2, and a non-number gives 0, which shows
            // the max-star state.
            int.TryParse(mHeroMerge.lv_num.Split(';')[0], out mNeedCount);
        }

        // The current hero is drawn from the message's hero id; the next one from the merge row.
        ShowHero(mNowHero, HeroInfo.u_heroid);

        // When mHeroMerge is null, mNeedCount is 0 and the || stops before mHeroMerge.star is
        // read. A star of 0 is also treated as having no next step.
        bool isMaxStar = mNeedCount == 0 || mHeroMerge.star == 0;
        mMaxStarTips.SetActive(isMaxStar);
        mMaterialBar.SetActive(!isMaxStar);
        mNextHero.SetActive(!isMaxStar);
        // Old attribute rows go in both states, so a max-star hero shows none from an earlier
        // hero.
        NGUITools.DestroyChildren(mAttributeGrid.transform);
        if (isMaxStar)
        {
            return;
        }

        // mHeroMerge.star is passed where ShowHero takes the hero id to draw.
        ShowHero(mNextHero, mHeroMerge.star);
        RefreshAttribute();
        RefreshSelectState();

        // The discounted value is both shown and checked, so the label and the click agree.
        mNeedGold = GameUtils.GetDiscountGold(mHeroMerge.lv_gold);
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mGoldLabel, (int)mNeedGold, (int)MainCtroller._instance.m_UserInfo.u_gold, string.Empty, Color.white);
    }

    protected override float AttributeGain(HeroAttributeType type)
    {
        return MainCtroller._instance.heroBagManager.GetUpStarAttriAddValue(type, HeroInfo);
    }

    /// <summary>
    /// The two counters, "chosen / needed", from heroBagManager's selection lists.
    /// </summary>
    private void RefreshSelectState()
    {
        HeroBagManager heroBagManager = MainCtroller._instance.heroBagManager;
        // The same-kind side counts chosen heroes only.
        heroBagManager.SetUILabelValueAndColour(mTheSameLabel, mNeedCount, heroBagManager.SelectTheSameHeroList.Count, "Icon");
        heroBagManager.SetUILabelValueAndColour(mOtherLabel, mNeedCount, GetOtherCount(), "Icon");
    }

    /// <summary>
    /// Other heroes count 1 each and items count by their chosen amount; one hero plus item counts
    /// [2, 1] gives 4.
    /// </summary>
    private int GetOtherCount()
    {
        HeroBagManager heroBagManager = MainCtroller._instance.heroBagManager;
        int count = heroBagManager.SelectAtWillTSHeroList.Count;
        for (int i = 0; i < heroBagManager.SelectUpStarMaterialCount.Count; i++)
        {
            count += (int)heroBagManager.SelectUpStarMaterialCount[i];
        }
        return count;
    }

    private void OnSelectMaterialClick(WindowShowHeroType type, UILabel label)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Set on the manager before the popup is created, along with the type inside
        // HeroLStarSystem.
        MainCtroller._instance.heroBagManager.IsThisHero = type == WindowShowHeroType.ThisHero;
        HeroLStarSystem system = new HeroLStarSystem();
        system.mHeroInfo = HeroInfo;
        system.Type = type;
        system.Label = label;
        // Lets the popup redraw this page's counters after the choice changes.
        system.mAction = RefreshSelectState;
        GUIPopupManager.Instance.CreatePopup<UILStarSelectHeroPopup>(null, system, false, false, 20);
    }

    private void OnUpStarClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        HeroBagManager heroBagManager = MainCtroller._instance.heroBagManager;
        // Each side must reach mNeedCount; choosing more than needed also passes.
        if (heroBagManager.SelectTheSameHeroList.Count < mNeedCount || GetOtherCount() < mNeedCount)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }
        if (MainCtroller._instance.m_UserInfo.u_gold < mNeedGold)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Gold"), 1.5f);
            return;
        }

        // Copied so AddRange does not change the manager's same-kind list; same-kind heroes come
        // first, then the others.
        List<ulong> heroList = new List<ulong>(heroBagManager.SelectTheSameHeroList);
        heroList.AddRange(heroBagManager.SelectAtWillTSHeroList);
        // Items go as two parallel lists, id and count at the same index; RefreshSelectState is
        // passed for the reply.
        heroBagManager.HeroUpgradeStarRequest(HeroInfo.u_uniqueid, heroList, heroBagManager.SelectUpStarMaterialList, heroBagManager.SelectUpStarMaterialCount, RefreshSelectState);
    }

    /// <summary>
    /// Static because it touches only manager state; clears all four lists together so they stay in
    /// step.
    /// </summary>
    private static void ClearSelectList()
    {
        HeroBagManager heroBagManager = MainCtroller._instance.heroBagManager;
        heroBagManager.SelectTheSameHeroList.Clear();
        heroBagManager.SelectAtWillTSHeroList.Clear();
        heroBagManager.SelectUpStarMaterialList.Clear();
        heroBagManager.SelectUpStarMaterialCount.Clear();
    }

    /// <summary>
    /// Leaving the page drops the choice.
    /// </summary>
    public override void ClosePage()
    {
        ClearSelectList();
    }
}

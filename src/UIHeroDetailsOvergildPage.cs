/*
 * Shows the gilding step for one hero and sends it when the bag and gold allow. InitPage looks up
 * the widgets and binds the button once, then RefreshPage draws the hero in HeroInfo. RefreshPage
 * stores mHeroGold, mItemID and mNeedCount, and OnOvergildClick later reads them, so a click works
 * against the hero of the last refresh that got past its null check. A null mHeroGold marks the
 * gilded state, hides the cost and makes the click do nothing. The held material count is summed
 * again from MainCtroller's consumable list each time it is needed, so the click check sees the
 * bag as it is at that moment.
 */
using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 英雄详情-镀金页 (toggle 4 of UIHeroBagDetailsPanel, prefab HeroPanel/UIHeroDetailsOvergildPage):
/// the hero now and gilded (HEROGOLD.target_hero), the attributes gilding adds, and its cost: lv_num
/// of the item lv_ID and lv_gold. The button sends HeroPlateGoldRequest with the item's stacks. A
/// gilded hero (gilding 1) shows GildedTips.
/// </summary>
public class UIHeroDetailsOvergildPage : UIHeroChangePage
{
    private GameObject mCostBar;
    private UISprite mMaterialIcon;
    private UILabel mMaterialCountLabel;
    private UILabel mGoldLabel;
    private UIButton mOvergildBtn;
    private GameObject mGildedTips;

    /// <summary>
    /// Null when the hero has gilding 1 or the table has no row for it; both cases show GildedTips
    /// and turn the button into a no-op.
    /// </summary>
    private HEROGOLD mHeroGold;
    /// <summary>
    /// Parsed from the row's text fields; a value that does not parse stays 0, and an item id of 0
    /// means no material, so the held count is 0.
    /// </summary>
    private uint mItemID;
    private uint mNeedCount;

    /// <summary>
    /// Guards the one-time setup; binding again would add a second OnOvergildClick, and one tap
    /// would then send the request twice.
    /// </summary>
    private bool mIsBind;

    public override void InitPage()
    {
        if (!mIsBind)
        {
            // Must run before RefreshPage, which uses every field it fills.
            GetGameObject();
            BindEvent();
            mIsBind = true;
        }
        RefreshPage(HeroInfo);
    }

    public override void GetGameObject()
    {
        mNowHero = GameUtils.FindDeepChild(gameObject, "NowHero").gameObject;
        mNextHero = GameUtils.FindDeepChild(gameObject, "NextHero").gameObject;
        mAttributeScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "AttributeScroll", true);
        mAttributeGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "AttributeGrid", true);
        mCostBar = GameUtils.FindDeepChild(gameObject, "CostBar").gameObject;
        mMaterialIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "MaterialIcon", true);
        mMaterialCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MaterialCountLabel", true);
        mGoldLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "GoldLabel", true);
        mOvergildBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OvergildBtn", true);
        mGildedTips = GameUtils.FindDeepChild(gameObject, "GildedTips").gameObject;
        mAttributeItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroAttributeItem");
    }

    public override void BindEvent()
    {
        EventDelegate.Add(mOvergildBtn.onClick, OnOvergildClick);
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
        ShowHero(mNowHero, heroInfo.id);
        // Old attribute rows are removed before the gilded check, so a gilded hero never shows
        // rows left from the previous hero.
        NGUITools.DestroyChildren(mAttributeGrid.transform);

        // gilding 1 skips the lookup, so the hero counts as gilded even when a HEROGOLD row exists
        // for its id.
        mHeroGold = heroInfo.gilding == 1 ? null : Singleton<ExcelReadManager>.Instance.GetHeroGoldByID(heroInfo.id);
        bool isGilded = mHeroGold == null;
        mGildedTips.SetActive(isGilded);
        mCostBar.SetActive(!isGilded);
        mNextHero.SetActive(!isGilded);
        if (isGilded)
        {
            return;
        }

        ShowHero(mNextHero, mHeroGold.target_hero);
        RefreshAttribute();

        // TryParse writes 0 on failure; for example lv_ID "x" gives mItemID 0, an empty icon and a
        // held count of 0.
        uint.TryParse(mHeroGold.lv_ID, out mItemID);
        uint.TryParse(mHeroGold.lv_num, out mNeedCount);
        GOODSITEM_INFO itemInfo = mItemID != 0 ? Singleton<ExcelReadManager>.Instance.GetItemInfoByID(mItemID) : null;
        mMaterialIcon.spriteName = itemInfo != null ? itemInfo.icon : string.Empty;
        // Needed against held, where held adds all stacks of the item; stacks of 3 and 4 show as 7
        // held.
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mMaterialCountLabel, (int)mNeedCount, GetItemCount(), "Icon");
        MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(mGoldLabel, (int)mHeroGold.lv_gold, (int)MainCtroller._instance.m_UserInfo.u_gold, string.Empty, Color.white);
    }

    protected override float AttributeGain(HeroAttributeType type)
    {
        return MainCtroller._instance.heroBagManager.GetOvergildAttriAddValue(type, HeroInfo);
    }

    private List<msgItemInfo> GetItemList()
    {
        // Several bag entries can share one item id under different unique ids; all of them are
        // returned, in list order.
        return MainCtroller._instance.mConsumableGoodsList.FindAll(x => x.u_itemid == mItemID);
    }

    private int GetItemCount()
    {
        // With mNeedCount also 0, the click check 0 < 0 passes and the request goes out with empty
        // lists.
        if (mItemID == 0)
        {
            return 0;
        }
        int count = 0;
        List<msgItemInfo> list = GetItemList();
        for (int i = 0; i < list.Count; i++)
        {
            count += (int)list[i].u_count;
        }
        return count;
    }

    private void OnOvergildClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // A click while the gilded state is shown sends nothing.
        if (mHeroGold == null)
        {
            return;
        }
        if (GetItemCount() < mNeedCount)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Materials"), 1.5f);
            return;
        }
        if (MainCtroller._instance.m_UserInfo.u_gold < mHeroGold.lv_gold)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUtils.GetString("CommonError_Gold"), 1.5f);
            return;
        }

        // The needed count is taken from the stacks in bag order, a whole stack while it fits.
        List<ulong> itemUIDs = new List<ulong>();
        List<uint> itemCounts = new List<uint>();
        // Worked example: need 5 with stacks of 3 and 4 gives uids [first, second] and counts [3,
        // 2]; the loop stops once rest reaches 0, so later stacks are left out.
        uint rest = mNeedCount;
        List<msgItemInfo> list = GetItemList();
        for (int i = 0; i < list.Count && rest > 0; i++)
        {
            uint take = list[i].u_count < rest ? list[i].u_count : rest;
            itemUIDs.Add(list[i].u_uniqueid);
            itemCounts.Add(take);
            rest -= take;
        }
        // The two lists are parallel: the count at each index belongs to the uid at the same
        // index. The page is not redrawn here.
        MainCtroller._instance.heroBagManager.HeroPlateGoldRequest(HeroInfo.u_uniqueid, itemUIDs, itemCounts);
    }
}

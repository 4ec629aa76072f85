/*
 * Lists bag equipment for one slot of one hero and equips the piece picked. OnInit looks up the
 * widgets, builds a CommonGoodsGrid in code and binds both buttons, then fills the grid only when
 * the message carries a hero. Clicking an item stores it in mSelectEquip and highlights it alone;
 * the info bar and EquipBtn become visible after the first pick. OnEquipClick sends the stored
 * item with the slot's page data and closes without waiting for the reply.
 */
using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// 选择装备: opened from an equipment slot of the attribute page with a HeroItemInfo (the hero, the
/// slot index in EquipType, the page). It lists the free equipment of the bag that fits the slot
/// (part) and the hero (hero_type, or 3 for every hero), the best first; a click shows the item's
/// name and attributes, EquipBtn puts it on (HeroEquipOperateRequest, operation 1) and closes.
/// </summary>
public class UIHeroEquipShowPopup : GUIPopupBase
{
    /// <summary>
    /// Equipment part of each slot, in the attribute page's order.
    /// </summary>
    private static readonly uint[] SlotParts = { 5, 1, 2, 6, 3, 4, 7, 8 };

    private UIButton mCloseBtn;
    private UILabel mTitleLabel;
    private GameObject mGridObj;
    private UIDragScrollView mDragBg;
    private GameObject mEmptyTips;
    private GameObject mInfoBar;
    private UILabel mNameLabel;
    private GameObject mPropertyGrid;
    private UIButton mEquipBtn;

    /// <summary>
    /// Added to the Grid object in InitObject and laid out there, four items per line.
    /// </summary>
    private CommonGoodsGrid mEquipGrid;
    private GameObject mPropertyPrefab;

    /// <summary>
    /// Taken from the OnInit message; when it or its hero is null, the grid is never filled.
    /// </summary>
    private HeroItemInfo mItemInfo;
    /// <summary>
    /// Null until an item is clicked; OnEquipClick does nothing while it is null.
    /// </summary>
    private msgItemInfo mSelectEquip;

    public override void OnInit(object message = null)
    {
        mItemInfo = message as HeroItemInfo;
        InitObject();
        EventDelegate.Add(mCloseBtn.onClick, OnCloseClick);
        EventDelegate.Add(mEquipBtn.onClick, OnEquipClick);
        if (mItemInfo == null || mItemInfo.HeroInfo == null)
        {
            return;
        }
        CreateEquipItem();
    }

    private void InitObject()
    {
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true);
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel", true);
        mGridObj = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        mDragBg = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "ScrollDragBG", true);
        mEmptyTips = GameUtils.FindDeepChild(gameObject, "EmptyTips").gameObject;
        mInfoBar = GameUtils.FindDeepChild(gameObject, "InfoBar").gameObject;
        mNameLabel = GameUtils.FindDeepChild<UILabel>(mInfoBar, "NameLabel", true);
        mPropertyGrid = GameUtils.FindDeepChild(mInfoBar, "PropertyGrid").gameObject;
        mEquipBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "EquipBtn", true);
        mPropertyPrefab = ResourcesLoader.Load<GameObject>("Prefabs/DescriptionLabel");

        mEquipGrid = mGridObj.AddComponent<CommonGoodsGrid>();
        mEquipGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mEquipGrid.maxPerLine = 4;
        mEquipGrid.cellWidth = 110f;
        mEquipGrid.cellHeight = 110f;
        mEquipGrid.xOffset = 60f;
        mEquipGrid.yOffset = 55f;
        mEquipGrid.bgScrollView = mDragBg;
    }

    private void CreateEquipItem()
    {
        // EquipType indexes SlotParts; for example slot 0 gives part 5, and an index outside 0..7
        // gives part 0.
        uint part = mItemInfo.EquipType >= 0 && mItemInfo.EquipType < SlotParts.Length ? SlotParts[mItemInfo.EquipType] : 0;
        mTitleLabel.text = "选择装备";
        // When the hero has no table row, heroInfo is null and the hero-type filter is skipped.
        HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mItemInfo.HeroInfo.u_heroid);

        List<msgItemInfo> equipList = new List<msgItemInfo>();
        List<msgItemInfo> bagEquips = MainCtroller._instance.GetAllGoodsList((uint)HeroEquipType.AllEquip, true);
        for (int i = 0; i < bagEquips.Count; i++)
        {
            GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(bagEquips[i].u_itemid);
            if (info == null || info.part != part)
            {
                continue;
            }
            // hero_type 3 passes for any hero; other items must match the hero's own hero_type.
            if (heroInfo != null && info.hero_type != heroInfo.hero_type && info.hero_type != 3u)
            {
                continue;
            }
            equipList.Add(bagEquips[i]);
        }
        // Highest order first, then highest star, then highest enhance level; two items of the
        // same order with stars 4 and 3 put the 4 first. Every lookup here found a row during
        // filtering, so none returns null.
        equipList.Sort((x, y) =>
        {
            GOODSITEM_INFO xInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(x.u_itemid);
            GOODSITEM_INFO yInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(y.u_itemid);
            if (xInfo.order != yInfo.order)
            {
                return -xInfo.order.CompareTo(yInfo.order);
            }
            if (xInfo.star != yInfo.star)
            {
                return -xInfo.star.CompareTo(yInfo.star);
            }
            return -x.u_level.CompareTo(y.u_level);
        });

        mEquipGrid.ClearData();
        for (int i = 0; i < equipList.Count; i++)
        {
            // The data id is the index in the sorted list, unique within the grid; RefreshData in
            // OnEquipItemClick finds entries by it.
            CommonGoodsData data = new CommonGoodsData((uint)i, 1f, false, OnEquipItemClick);
            data.itemInfo = equipList[i];
            mEquipGrid.AddData(data);
        }
        mEquipGrid.Reposition();
        mEmptyTips.SetActive(equipList.Count == 0);
        // Hidden until a pick, so EquipBtn cannot be pressed with nothing chosen.
        mInfoBar.SetActive(false);
        mEquipBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the clicked item stays highlighted; its name and attributes are shown.
    /// </summary>
    private void OnEquipItemClick(CommonGoodsItem goodsItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mSelectEquip = goodsItem.msgItem;
        for (int i = 0; i < mEquipGrid.mDatas.Count; i++)
        {
            CommonGoodsData data = (CommonGoodsData)mEquipGrid.mDatas[i];
            // Compared by reference to the msgItemInfo stored in the grid data.
            bool isSelect = data.itemInfo == mSelectEquip;
            // Only entries whose state changes are redrawn: the old pick and the new one.
            if (data.isSelect != isSelect)
            {
                data.isSelect = isSelect;
                data.isRefresh = true;
                mEquipGrid.RefreshData(data.GetID(), data, true);
            }
        }

        GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(mSelectEquip.u_itemid);
        mInfoBar.SetActive(true);
        mEquipBtn.gameObject.SetActive(true);
        // Name followed by the enhance level, as in "Name +3".
        mNameLabel.text = string.Format("{0} +{1}", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_str), mSelectEquip.u_level);
        mNameLabel.color = GameUtils.ItemQualityColor(info.order);
        MainCtroller._instance.bagManager.ShowEquipProperty(mPropertyGrid, mPropertyPrefab, info, Color.white, true, mSelectEquip.u_level);
    }

    private void OnEquipClick()
    {
        if (mSelectEquip == null)
        {
            return;
        }
        List<ulong> equipList = new List<ulong>();
        equipList.Add(mSelectEquip.u_uniqueid);
        // Operation 1 with one unique id; the page data is passed on with the request.
        MainCtroller._instance.heroBagManager.HeroEquipOperateRequest(mItemInfo.HeroInfo, equipList, 1, false, mItemInfo.PageData);
        // Closes right after sending, without waiting for the reply.
        DoClose();
    }

    private void OnCloseClick()
    {
        DoClose();
    }
}

/*
 * Defines the data record and the view for one goods cell in the item grids. CommonGoodsData
 * carries a table row, a server item message or a bare item id, plus display options.
 * CommonGoodsItem.Refresh picks the richest of these sources and routes it to a RefreshItem
 * overload. That overload sets the frame and background, then switches on bag_type to show one of
 * the equipment, consumable, card-piece or rune sub-views. Init must run after instantiation and
 * before any refresh, because it caches the child references the setters use. Selection state is
 * written to both the view and its data record, so it survives when grid cells are reused.
 */
using CMD_GameServer;
using PublicMessage;
using System.Text;
using UnityEngine;
using cylemex;
/// <summary>
/// 表格滚动视图的数据源
/// </summary>
public class CommonGoodsData : BaseData
{
    /// <summary>
    /// Server item instance; when goodsItem is null, Refresh uses it to show the live count, level
    /// and owner.
    /// </summary>
    public msgItemInfo itemInfo;
    /// <summary>
    /// Static item row; Refresh uses it ahead of itemInfo and itemId.
    /// </summary>
    public GOODSITEM_INFO goodsItem;
    /// <summary>
    /// Fallback id, looked up in the item table only when both goodsItem and itemInfo are null.
    /// </summary>
    public uint itemId;
    private uint index;        //子项的ID，可以是任意多种数据类型
    public float scale;
    public bool clickHigh;
    public bool isRedDot;
    public VoidCallBack callBack;
    public bool isSelect;
    /// <summary>
    /// Forces the next Refresh to redraw even when this same record is already bound; Refresh
    /// clears it once used.
    /// </summary>
    public bool isRefresh;

    public CommonGoodsData(uint index, float scale = 1f, bool clickHigh = false, VoidCallBack callBack = null)
    {
        this.scale = scale;
        this.clickHigh = clickHigh;
        this.callBack = callBack;
        this.index = index;
    }
    /// <summary>
    /// Returns the constructor's index, widened to ulong, as the identity the grid sees for this
    /// record.
    /// </summary>
    public override ulong GetID()
    {
        return index;
    }
}
/// <summary>
/// 表格滚动视图的子项的类型
/// </summary>
public class CommonGoodsItem : UICustomGridItem
{
    /// <summary>
    /// Invoked with this item on every click, before the highlight toggles; Refresh replaces it
    /// whenever the bound record carries a callback.
    /// </summary>
    public VoidCallBack OnIconClickEvent;                //外部点击事件

    private GameObject equip;                           //正常的装备
    private GameObject consumable;                      //消耗品
    private GameObject piecesOfCard;                    //卡牌碎片
    private GameObject rune;                            //符文
    private GameObject qualityBg;                       //品质背景
    private GameObject qualityBoard;                    //品质框
    private GameObject highLight;
    private GameObject redPoint;                        //红点

    #region  卡牌碎片
    private GameObject cardIcon;                        //卡牌图标
    private UILabel equipGradeLable;                    //装备等级
    private UIGrid equipStarGrid;                      //装备星级

    private UILabel consumableLable;                    //消耗品数量

    private UILabel cardNumberLable;                    //卡牌碎片数量
    private UISlider compoundProgress;                  //卡牌碎片的合成条

    private UIGrid cardStarGrid;                        //卡牌的星级

    private UILabel runeLevelLabel;                     //符文的等级
    #endregion
    private GameObject goodsItemStar;                           //物品星星
    public msgItemInfo msgItem;
    public GOODSITEM_INFO itemInfo;
    public CommonGoodsData itemData;
    public bool clickHighLight;          //true-显示点击高亮;false-不显示点击高亮(默认)
    public bool isSelect;           //是否被选中

    /// <summary>
    /// 创建物品
    /// </summary>
    public static CommonGoodsItem CreatItem(GameObject parent, Vector3 pos, float scale = 1, bool clickHigh = false, VoidCallBack callBack = null)
    {
        // Builds a standalone cell outside a grid. It loads the prefab and returns null if the
        // prefab is missing, then places the cell under parent at pos with uniform X/Y scale, and
        // caches its children through Init.
        GameObject obj = ResourcesLoader.Load<GameObject>("Prefabs/CommonGoodsItem");
        if (obj == null)
        {
            return null;
        }
        GameObject gridItemObj = GameObject.Instantiate(obj, parent.transform);
        gridItemObj.transform.localPosition = pos;
        gridItemObj.transform.localScale = new Vector3(scale, scale, 1);
        CommonGoodsItem gridItem = gridItemObj.AddComponent<CommonGoodsItem>();
        gridItem.Init(gridItemObj);
        gridItem.clickHighLight = clickHigh;
        // Adds to any existing handlers, whereas Refresh assigns and so replaces them.
        if (callBack != null)
            gridItem.OnIconClickEvent += callBack;
        return gridItem;
    }
    /// <summary>
    /// 如果当前对象是直接获取的预制，那么需要实例化，或者加载资源时直接实例化
    /// </summary>
    public void Init(GameObject obj)
    {
        // Direct children are looked up by exact name with Find; the .gameObject access throws if
        // the prefab lacks any of them.
        qualityBg = obj.transform.Find("QualityBg").gameObject;
        equip = obj.transform.Find("Equipment").gameObject;
        consumable = obj.transform.Find("Consumable").gameObject;
        piecesOfCard = obj.transform.Find("PieceOfCard").gameObject;
        rune = obj.transform.Find("Rune").gameObject;
        qualityBoard = obj.transform.Find("Quality_Board").gameObject;
        highLight = obj.transform.Find("HighLight").gameObject;
        // Deeper nodes are located with FindDeepChild, so they may sit at any depth under the
        // cell.
        redPoint = GameUtils.FindDeepChild(obj, "RedDot").gameObject;

        equipGradeLable = GameUtils.FindDeepChild(obj, "Equip_GradeLable").GetComponent<UILabel>();
        equipStarGrid = GameUtils.FindDeepChild<UIGrid>(obj, "EquipStarGrid");

        consumableLable = GameUtils.FindDeepChild(obj, "Consumable_Lable").GetComponent<UILabel>();

        cardNumberLable = GameUtils.FindDeepChild<UILabel>(obj, "Card_NumberLable");
        compoundProgress = GameUtils.FindDeepChild<UISlider>(obj, "Compound_Progress");
        cardStarGrid = GameUtils.FindDeepChild<UIGrid>(obj, "CardStarGrid");

        runeLevelLabel = GameUtils.FindDeepChild<UILabel>(obj, "RuneLevelLabel");

        // Searched from this component's own gameObject; both creation paths call Init with that
        // same object, so the two roots match.
        cardIcon = GameUtils.FindDeepChild(gameObject, "Card_Icon").gameObject;
        // Only the star prefab asset is kept here; SetEquipment adds copies of it.
        goodsItemStar = ResourcesLoader.Load<GameObject>("Prefabs/GoodsItemStar");
        UIEventListener.Get(gameObject).onClick += ItemClick;
    }

    /// <summary>
    /// 更新子项视图 
    /// </summary>
    /// <param name="data"></param>
    public override void Refresh(object data)
    {
        // Skips all work when the grid hands back the record already bound, unless isRefresh asks
        // for a redraw; a different record object always redraws.
        if (!((CommonGoodsData)data).isRefresh && (CommonGoodsData)data == itemData)
        {
            return;
        }
        else
        {
            itemData = (CommonGoodsData)data;        //将该对象装入UI对象中()
            // Cleared at once so a forced redraw happens only once per request.
            itemData.isRefresh = false;
            clickHighLight = itemData.clickHigh;
            transform.localScale = new Vector3(itemData.scale, itemData.scale, 1);
            // A null callback leaves the previously assigned handler in place.
            if (itemData.callBack != null)
                OnIconClickEvent = itemData.callBack;
            // Source priority: goodsItem, then itemInfo, then itemId.
            if (itemData.goodsItem != null)
            {
                RefreshItem(itemData.goodsItem);
            }
            else if (itemData.itemInfo != null)
            {
                RefreshItem(itemData.itemInfo);
            }
            else
            {
                RefreshItem(itemData.itemId);
            }
            ShowRedPoint(itemData.isRedDot);
            // ShowHighLight also writes the state back into itemData, so this must follow the
            // assignment of itemData above.
            ShowHighLight(itemData.isSelect);
        }
    }

    public void RefreshItem(uint id)
    {
        GOODSITEM_INFO info = ExcelReadManager.Instance.GetItemInfoByID(id);
        RefreshItem(info);
    }
    /// <summary>
    /// 刷新视图
    /// </summary>
    public void RefreshItem(GOODSITEM_INFO itemInfo)
    {
        // The table-only overload passes fixed values: level 0 hides the equipment and rune
        // labels, count 1 hides the consumable label, and card pieces show neither count nor
        // progress.
        this.itemInfo = itemInfo;
        // Applies the view's own isSelect first; Refresh then overrides it with the record's value
        // through ShowHighLight.
        highLight.SetActive(isSelect);
        // Card pieces (bag_type 3) linked to a hero through camp_ef draw the hero icon and a
        // hero-order frame from the HeroIcon atlas. Unlinked pieces use the ItemIcon atlas and
        // item quality. Other types only set frame and background here and leave the icon to their
        // setter.
        if (itemInfo.bag_type==3 && itemInfo.camp_ef != 0)
        {
            cardIcon.GetComponent<UISprite>().atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
            HERO_INFO heroInfo = ExcelReadManager.Instance.GetHeroInfoByID(itemInfo.camp_ef);
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.HeroOrderSpriteName((uint)heroInfo.order);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.HeroBgSpriteName((uint)heroInfo.order);
            cardIcon.GetComponent<UISprite>().spriteName = heroInfo.icon;
        }
        else if (itemInfo.bag_type == 3 && itemInfo.camp_ef == 0)
        {
            cardIcon.GetComponent<UISprite>().atlas = ResourcesLoader.Load<GameObject>("Atlas/ItemIcon").GetComponent<UIAtlas>();
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.QualitySpriteNameById(itemInfo.ID);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);
            cardIcon.GetComponent<UISprite>().spriteName = itemInfo.icon;
        }
        else
        {
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.QualitySpriteNameById(itemInfo.ID);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);
        }

        switch (itemInfo.bag_type)
        {
            case 1:
                SetEquipment(itemInfo, 0,0);
                break;
            case 2:
                SetConsumable(itemInfo,1);
                break;
            case 3:
                SetPieceOfCard();
                break;
            case 4:
                SetRune(0);
                break;
            default:
                break;
        }
    }

    public void RefreshItem(msgItemInfo msgItem)
    {
        // Same layout as the table overload, but reads live values from the server message: level
        // for equipment and runes, count for consumables and card pieces.
        this.msgItem = msgItem;
        // The static row is looked up from u_itemid and stored in itemInfo, which the setters read
        // for the icon.
        itemInfo = ExcelReadManager.Instance.GetItemInfoByID(msgItem.u_itemid);
        highLight.SetActive(isSelect);
        if (itemInfo.bag_type==3 && itemInfo.camp_ef!=0)
        {
            cardIcon.GetComponent<UISprite>().atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
            HERO_INFO heroInfo = ExcelReadManager.Instance.GetHeroInfoByID(itemInfo.camp_ef);
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.HeroOrderSpriteName((uint)heroInfo.order);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.HeroBgSpriteName((uint)heroInfo.order);
            cardIcon.GetComponent<UISprite>().spriteName = heroInfo.icon;    
        }
        else if (itemInfo.bag_type == 3 && itemInfo.camp_ef == 0)
        {
            cardIcon.GetComponent<UISprite>().atlas = ResourcesLoader.Load<GameObject>("Atlas/ItemIcon").GetComponent<UIAtlas>();
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.QualitySpriteNameById(itemInfo.ID);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);
            cardIcon.GetComponent<UISprite>().spriteName = itemInfo.icon;
        }
        else
        {
            qualityBoard.GetComponent<UISprite>().spriteName = GameUtils.QualitySpriteNameById(itemInfo.ID);
            qualityBg.GetComponent<UISprite>().spriteName = GameUtils.ItemBgSpriteName(itemInfo.order);
        }
        switch (itemInfo.bag_type)
        {
            case 1:
                SetEquipment(itemInfo, msgItem.u_level, msgItem.u_equipherouid);
                break;
            case 2:
                SetConsumable(itemInfo, msgItem.u_count);
                break;
            case 3:
                SetPieceOfCard(msgItem);
                break;
            case 4:
                SetRune(msgItem.u_level);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置装备
    /// </summary>
    private void SetEquipment(GOODSITEM_INFO _Item, uint level,ulong equipHero)
    {
        // Passes the sub-view to show first and all four sub-views after it; every setter uses the
        // same argument pattern.
        GameUtils.SetGameObjectActive(equip, equip, consumable, piecesOfCard, rune);
        if (level > 0)
        {
            equipGradeLable.gameObject.SetActive(true);
            equipGradeLable.text = level.ToString();
        }
        else
            equipGradeLable.gameObject.SetActive(false);
        // The icon comes from the itemInfo field, so the RefreshItem overloads assign that field
        // before calling here.
        UISprite equip_icon = equip.transform.Find("Equip_Icon").GetComponent<UISprite>();
        equip_icon.spriteName = itemInfo.icon;

        // Old stars are destroyed first so a reused cell does not keep the previous item's stars.
        // One star is then added per point of _Item.star, so star 3 gives three children.
        // repositionNow makes the grid lay them out.
        NGUITools.DestroyChildren(equipStarGrid.transform);
        for (int i = 0; i < (int)_Item.star; i++)    //设置星星数量
        {
            NGUITools.AddChild(equipStarGrid.gameObject, goodsItemStar);
        }
        equipStarGrid.repositionNow = true;
    }

    /// <summary>
    /// 设置消耗品
    /// </summary>
    private void SetConsumable(GOODSITEM_INFO item, uint count)
    {
        GameUtils.SetGameObjectActive(consumable, equip, consumable, piecesOfCard, rune);
        UISprite consumable_icon = consumable.transform.Find("Consumable_Icon").GetComponent<UISprite>();
        consumable_icon.spriteName = itemInfo.icon;

        // A count of 0 or 1 hides the label; a count of 5 shows "5".
        if (count > 1)
        {
            consumableLable.gameObject.SetActive(true);
            consumableLable.text = count.ToString();
        }
        else
            consumableLable.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置卡牌碎片
    /// </summary>
    private void SetPieceOfCard()
    {
        // Static card-piece view: the count label, progress bar and compound icon are all hidden.
        GameUtils.SetGameObjectActive(piecesOfCard, equip, consumable, piecesOfCard, rune);
        cardNumberLable.gameObject.SetActive(false);
        compoundProgress.gameObject.SetActive(false);

        piecesOfCard.transform.Find("Compound_Icon").gameObject.SetActive(false);
    }
 
    private void SetPieceOfCard(msgItemInfo _Item)
    {
        GameUtils.SetGameObjectActive(piecesOfCard, equip, consumable, piecesOfCard, rune);
        cardNumberLable.gameObject.SetActive(true);
        compoundProgress.gameObject.SetActive(true);
        piecesOfCard.transform.Find("Compound_Icon").gameObject.SetActive(true);

        cardNumberLable.text = _Item.u_count.ToString();
        // Progress is the owned count over camp_ef_num, clamped to 0..1, so 15 of 30 gives 0.5 and
        // 45 of 30 gives 1. The float cast keeps the division from truncating to 0.
        compoundProgress.value = Mathf.Clamp(_Item.u_count / (float)ExcelReadManager.Instance.GetItemInfoByID(_Item.u_itemid).camp_ef_num, 0, 1);
        // Clears any stars left in the card star grid by a previous item; none are added here.
        NGUITools.DestroyChildren(cardStarGrid.transform);
    }

    /// <summary>
    /// 设置符文
    /// </summary>
    private void SetRune(uint level)
    {
        GameUtils.SetGameObjectActive(rune, equip, consumable, piecesOfCard, rune);
        UISprite rune_icon = rune.transform.Find("Rune_Icon").GetComponent<UISprite>();
        rune_icon.spriteName = itemInfo.icon;
        // Level 0 hides the rune label; level 4 shows "4".
        if (level > 0)
        {
            runeLevelLabel.gameObject.SetActive(true);
            runeLevelLabel.text = level.ToString();
        }
        else
            runeLevelLabel.gameObject.SetActive(false);
    }

    //显示或隐藏红点
    public void ShowRedPoint(bool isShow)
    {
        if (redPoint != null)
        {
            redPoint.SetActive(isShow);
        }
    }
    //显示或隐藏物品选框
    public void ShowHighLight(bool isShow)
    {
        // Stores the state on both the view and itemData, so a recycled cell restores it on the
        // next Refresh; itemData must already be bound.
        if (highLight!=null)
        {
            highLight.SetActive(isShow);
            isSelect = isShow;
            itemData.isSelect = isShow;
        }
    }
    private void ItemClick(GameObject obj)
    {

        // The external handler runs before the toggle below, so it sees the selection state from
        // before this click.
        if (OnIconClickEvent != null)
            OnIconClickEvent(this);
        if (clickHighLight)
        {
            // The toggle only happens when clickHighLight is set; the new state is copied into
            // itemData when a record is bound.
            highLight.SetActive(!highLight.activeSelf);
            isSelect = highLight.activeSelf;
            if (itemData != null)
                itemData.isSelect = isSelect;
        }

    }
}

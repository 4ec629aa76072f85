using UnityEngine;
using PublicMessage;
using cylemex;

/// <summary>
/// 物品详情: the item panel of the bag (its "ShowInfo_Popup" child, on which UIBagPanel adds this
/// component). Shows one bag item: icon, name, count, level, description and, for equipment and
/// runes, its stats; and offers what can be done with it: use (consumables), sell (items with a
/// sale price that no hero wears), compose (hero chips) and the ways to get it. The item shown is
/// BagManager.currentShowItem.
/// </summary>
public class UIGoodsShowPopup : MonoBehaviour
{
    GameObject itemPar;
    UILabel nameLabel;
    UILabel countLabel;
    UILabel levelLabel;
    UILabel introLabel;
    UIGrid descriptionGrid;
    UIButton useBtn;
    UIButton sellBtn;
    UIButton composeBtn;
    UIButton getWayBtn;
    GameObject descriptionPrefab;

    CommonGoodsItem goodsItem;
    msgItemInfo currentItem;
    GOODSITEM_INFO currentItemInfo;

    /// <summary>
    /// Parts are looked up and buttons wired on the first show only.
    /// </summary>
    void InitObject()
    {
        if (nameLabel != null)
        {
            return;
        }
        itemPar = GameUtils.FindDeepChild(gameObject, "Info_Item").gameObject;
        nameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Info_Name", true);
        countLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Info_Count", true);
        levelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Info_Level", true);
        introLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Info_Intro", true);
        descriptionGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Info_DescriptionGrid", true);
        useBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "UseBtn", true);
        sellBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SellBtn", true);
        composeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ComposeBtn", true);
        getWayBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GetWayBtn", true);
        descriptionPrefab = ResourcesLoader.Load<GameObject>("Prefabs/DescriptionLabel");

        EventDelegate.Add(useBtn.onClick, UseClick);
        EventDelegate.Add(sellBtn.onClick, SellClick);
        EventDelegate.Add(composeBtn.onClick, ComposeClick);
        EventDelegate.Add(getWayBtn.onClick, GetWayClick);
    }

    /// <summary>
    /// 显示物品详情
    /// </summary>
    public void ShowInfoPopup(msgItemInfo itemInfo)
    {
        if (itemInfo == null)
        {
            return;
        }
        InitObject();
        currentItem = itemInfo;
        currentItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
        MainCtroller._instance.bagManager.currentShowItem = itemInfo;
        gameObject.SetActive(true);
        if (currentItemInfo == null)
        {
            return;
        }

        if (goodsItem == null)
        {
            goodsItem = CommonGoodsItem.CreatItem(itemPar, Vector3.zero);
        }
        if (goodsItem != null)
        {
            goodsItem.RefreshItem(currentItem);
        }
        nameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(currentItemInfo.name_str);
        nameLabel.color = GameUtils.ItemQualityColor(currentItemInfo.order);
        countLabel.text = "数量：" + currentItem.u_count;
        // Only equipment (bag type 1) and runes (4) have levels.
        bool hasLevel = currentItemInfo.bag_type == 1 || currentItemInfo.bag_type == 4;
        levelLabel.gameObject.SetActive(hasLevel);
        if (hasLevel)
        {
            levelLabel.text = "等级：" + currentItem.u_level;
        }
        introLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(currentItemInfo.desc);
        RefreshDescription();
        RefreshButtons();
    }

    /// <summary>
    /// Stat rows: equipment shows its stats at its level and its suit, a rune its stats; other
    /// items none.
    /// </summary>
    void RefreshDescription()
    {
        NGUITools.DestroyChildren(descriptionGrid.transform);
        if (descriptionPrefab == null)
        {
            return;
        }
        if (currentItemInfo.bag_type == 1)
        {
            MainCtroller._instance.bagManager.ShowEquipProperty(descriptionGrid.gameObject, descriptionPrefab, currentItemInfo, Color.white, true, currentItem.u_level);
            MainCtroller._instance.bagManager.SuitDescription(descriptionGrid.gameObject, descriptionPrefab, currentItemInfo);
        }
        else if (currentItemInfo.bag_type == 4)
        {
            MainCtroller._instance.runeManager.RefreshProperty(currentItem, currentItemInfo, descriptionGrid, descriptionPrefab);
        }
        descriptionGrid.repositionNow = true;
    }

    void RefreshButtons()
    {
        useBtn.gameObject.SetActive(currentItemInfo.bag_type == 2);
        composeBtn.gameObject.SetActive(currentItemInfo.bag_type == 3);
        sellBtn.gameObject.SetActive(currentItemInfo.sale > 0 && currentItem.u_equipherouid == 0);
        getWayBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 使用: the count popup, whose confirm sends the use request.
    /// </summary>
    void UseClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        OperationItemData data = new OperationItemData();
        data.currentItem = currentItem;
        data.useEvent = count => MainCtroller._instance.bagManager.UseItemRequest(currentItem.u_uniqueid, count);
        GUIPopupManager.Instance.CreatePopup<UIOperationItemPopup>(null, data);
    }

    /// <summary>
    /// 出售: the sale popup, whose sell button sends the sale request.
    /// </summary>
    void SellClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UISellItemPopup>(null, currentItem);
    }

    /// <summary>
    /// 合成: hero chips open the chip compose popup.
    /// </summary>
    void ComposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UICardCompoundPopup>(null, currentItem);
    }

    /// <summary>
    /// 获取途径
    /// </summary>
    void GetWayClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, currentItem.u_itemid);
    }

    /// <summary>
    /// 关闭物品详情: hides the panel; no item is shown any more.
    /// </summary>
    public void CloseShowInfoPop()
    {
        MainCtroller._instance.bagManager.currentShowItem = null;
        currentItem = null;
        gameObject.SetActive(false);
    }
}

using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// Popup listing the ways to get one item: its frame, icon, name and description, then one
/// UIGetWayItem row (prefab "ItemBag/GetWayItem") per source. The message is the item's id
/// (uint); without one it shows the item the bag is showing. The sources are the item table's
/// falling_type and falling_value, both ';' lists: each value is a source id of the kind at the
/// same place in falling_type, or of the only kind when falling_type holds one (a card piece's
/// "1" with "101;102" gives stages 101 and 102). A row's tap opens its source and closes this
/// popup by name ("UIItemGetWayPopup"); BackBtn closes it too.
/// </summary>
public class UIItemGetWayPopup : GUIPopupBase
{
    private UIButton backBtn;
    private UISprite itemQuality;   // 品质框
    private UISprite itemIcon;      // 物品图标
    private UILabel itemName;       // 物品名称
    private UILabel itemDes;        // 物品描述
    private UIScrollView getWayScroll;
    private UIGrid getWayGrid;
    private GameObject getWayItem;  // 获取途径条目

    private GOODSITEM_INFO itemInfo;

    public override void OnInit(object message = null)
    {
        InitObject();
        uint itemID = 0;
        if (message is uint)
        {
            itemID = (uint)message;
        }
        else if (MainCtroller._instance != null && MainCtroller._instance.bagManager != null && MainCtroller._instance.bagManager.currentShowItem != null)
        {
            itemID = MainCtroller._instance.bagManager.currentShowItem.u_itemid;
        }
        itemInfo = itemID != 0 ? Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemID) : null;
        RefreshItem();
        RefreshGetWay();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        itemQuality = GameUtils.FindDeepChild<UISprite>(gameObject, "ItemQuality", true);
        itemIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "ItemIcon", true);
        itemName = GameUtils.FindDeepChild<UILabel>(gameObject, "ItemName", true);
        itemDes = GameUtils.FindDeepChild<UILabel>(gameObject, "ItemDes", true);
        getWayScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View", true);
        getWayGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        getWayItem = ResourcesLoader.Load<GameObject>("ItemBag/GetWayItem");
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    private void RefreshItem()
    {
        if (itemInfo == null)
        {
            itemName.text = string.Empty;
            itemDes.text = string.Empty;
            return;
        }
        itemQuality.spriteName = GameUtils.QualitySpriteNameById(itemInfo.ID);
        itemIcon.spriteName = itemInfo.icon;
        itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemInfo.name_str);
        itemName.color = GameUtils.ItemQualityColor(itemInfo.order);
        itemDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemInfo.desc);
    }

    private void RefreshGetWay()
    {
        NGUITools.DestroyChildren(getWayGrid.transform);
        if (itemInfo == null || getWayItem == null)
        {
            return;
        }
        foreach (string way in GetWays(itemInfo))
        {
            GameObject row = NGUITools.AddChild(getWayGrid.gameObject, getWayItem);
            // Drags that start on a row scroll the list.
            row.AddComponent<UIDragScrollView>();
            row.AddComponent<UIGetWayItem>().InitItem(row, way);
        }
        getWayGrid.repositionNow = true;
        getWayScroll.ResetPosition();
    }

    /// <summary>
    /// The item's sources as "kind;id", the form UIGetWayItem.InitItem reads; entries without a
    /// kind or without a number for an id (empty, "0") are left out.
    /// </summary>
    private List<string> GetWays(GOODSITEM_INFO info)
    {
        List<string> ways = new List<string>();
        if (string.IsNullOrEmpty(info.falling_type) || string.IsNullOrEmpty(info.falling_value))
        {
            return ways;
        }
        string[] types = info.falling_type.Split(';');
        string[] values = info.falling_value.Split(';');
        for (int i = 0; i < values.Length; i++)
        {
            string kind = (types.Length == 1 ? types[0] : (i < types.Length ? types[i] : string.Empty)).Trim();
            string id = values[i].Trim();
            uint number;
            if (kind.Length == 0 || kind == "0" || !uint.TryParse(id, out number) || number == 0)
            {
                continue;
            }
            ways.Add(kind + ";" + id);
        }
        return ways;
    }

    private void BackClick()
    {
        DoClose();
    }
}

/*
 * Renders one entry in a shop grid. UIShopItemData carries the shop, the shop-item id and the
 * player's purchase count. UIShopItem looks up the ITEMSHOP table row for that id and draws the
 * price, name, icon, badges and purchase state. StartInit is the entry point. HandleRefresh finds
 * the child widgets again and redraws every part, so it can be run repeatedly. Clicking a
 * purchasable entry opens UIShopRefreshPopup with a ShopRefreshMessage, and entries at their
 * purchase limit lose their click handler.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Security;
using PublicMessage;
using cylemex;

public class UIShopItemData
{
    public ShopEnum shopEnum;
    public uint itemId;
    public uint buyCount;

    public UIShopItemData(uint id,uint count,ShopEnum shopEnum)
    {
        this.shopEnum = shopEnum;
        this.itemId = id;
        this.buyCount = count;
    }
}


public class UIShopItem : MonoBehaviour
{
    UIShopItemData itemData;
    /// <summary>
    /// Table row for itemData.itemId; set in StartInit and read by every Refresh method.
    /// </summary>
    public ITEMSHOP itemShop;
    UILabel sellPrice;
    UILabel itemName;
    GameObject sellOut;
    GameObject itemBtn;
    UISprite moneyIcon;
    GameObject limitBuy;
    UILabel limitNum;
    GameObject itemParent;
    GameObject hotObj;
    GameObject newObj;

    public void StartInit(object data)
    {
        // Uses reference comparison, so passing the same data object twice is skipped, while a new
        // object with equal values still redraws.
        if (data == null || (UIShopItemData)data == itemData)
        {
            return;
        }
        itemData = (UIShopItemData)data;
        itemShop = Singleton<ExcelReadManager>.Instance.GetItemShopInfo(itemData.itemId);
     
        HandleRefresh();
    }
    void BuyRefresh(object data)
    {
        if (data == null)
        {
            return;
        }
        // Only data for this entry's item id is applied; updates for other items are ignored.
        if (((UIShopItemData)data).itemId == itemData.itemId)
        {
            itemData = (UIShopItemData)data;
            HandleRefresh();
          
        }
    }

    void HandleRefresh()
    {
        // Widgets are found by child name before each redraw, so the Refresh methods never see
        // unset fields.
        InitObject();
        RefreshItemState();
        RefreshItemName();
        RefreshSellPrice();
        RefreshItemIcon();
        RefreshHotAndNew();
    }
    void InitObject()
    {
        sellPrice = GameUtils.FindDeepChild<UILabel>(gameObject, "SellPrice");
        itemName = GameUtils.FindDeepChild<UILabel>(gameObject, "ItemName");
        sellOut = GameUtils.FindDeepChild(gameObject, "SellOut").gameObject;
        itemBtn = GameUtils.FindDeepChild(gameObject, "ItemBtn").gameObject;
        moneyIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "MoneyIcon");
        limitBuy = GameUtils.FindDeepChild(gameObject, "LimitBuy").gameObject;
        limitNum = GameUtils.FindDeepChild<UILabel>(gameObject, "LimitNum");
        itemParent = GameUtils.FindDeepChild(gameObject, "ItemParent").gameObject;
        hotObj = GameUtils.FindDeepChild(gameObject, "Hot").gameObject;
        newObj = GameUtils.FindDeepChild(gameObject, "New").gameObject;
    }

    void RefreshHotAndNew()
    {
        // Any nonzero table flag turns the badge on.
        if(itemShop.hot != 0)
        {
            hotObj.SetActive(true);
        }
        else
        {
            hotObj.SetActive(false);
        }

        if(itemShop.@new != 0)
        {
            newObj.SetActive(true);
        }
        else
        {
            newObj.SetActive(false);
        }
    }

    void RefreshItemState()
    {
        // A limitbuy of 0 means no limit: the entry is always clickable and shows neither the
        // limit nor the sold-out marker.
        if (itemShop.limitbuy == 0)
        {
            limitBuy.SetActive(false);
            sellOut.SetActive(false);
            UIEventListener.Get(itemBtn).onClick = ItemClick;
        }
        else
        {
            // With limitbuy 5 and buyCount 3, the entry shows 2 remaining and stays clickable.
            // With buyCount 5, it shows sold out and its click handler is cleared. The subtraction
            // only runs when the result is positive.
            if (itemShop.limitbuy > itemData.buyCount)
            {
                limitBuy.SetActive(true);
                limitNum.text = string.Format(Singleton<StringManager>.Instance.GetString("ShopBuyLimit"), (itemShop.limitbuy - itemData.buyCount).ToString());
                sellOut.SetActive(false);
                UIEventListener.Get(itemBtn).onClick = ItemClick;
            }
            else
            {
                limitBuy.SetActive(false);
                sellOut.SetActive(true);
                UIEventListener.Get(itemBtn).onClick = null;
            }
        }
    }


    void RefreshItemIcon()
    {
        GOODSITEM_INFO itemType = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemShop.itemid);
        // A new goods view is created under itemParent on each call and filled from the item table
        // row.
        CommonGoodsItem item = CommonGoodsItem.CreatItem(itemParent,Vector3.zero,0.9677419f,false);
        item.RefreshItem(itemType);
    }

    void RefreshItemName()
    {
        GOODSITEM_INFO itemType = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemShop.itemid);
        itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemType.name_str);
        // Adds a quantity suffix when a purchase yields more than one unit; for example, sellnum
        // 10 gives "Name X10".
        if (itemShop.sellnum != 1)
        {
            itemName.text += string.Format(" X{0}", itemShop.sellnum);
        }
    }
    void RefreshSellPrice()
    {
        sellPrice.text = itemShop.price.ToString();
        string spriteName = string.Empty;
        Color color = Color.white;
        msgUserInfo userInfo = MainCtroller._instance.m_UserInfo;
        // pricetype selects which balance to compare against: 1 gold, 2 diamond, 3 honor, 4 rune
        // chip, 5 equip coin, 6 union coin, 7 hero coin. With price 100 and gold 80 under type 1,
        // the price turns red. Other types keep the text white.
        switch (itemShop.pricetype)
        {
            case 1:
                if (itemShop.price > userInfo.u_gold)
                {
                    color = Color.red;
                }
                break;
            case 2:
                if (itemShop.price > userInfo.u_diamond)
                {
                    color = Color.red;
                }
                break;
            case 3:
                if (itemShop.price > userInfo.u_honor)
                {
                    color = Color.red;
                }
                break;
            case 4:
                if (itemShop.price > userInfo.u_runechip)
                {
                    color = Color.red;
                }
                break;
            case 5:
                if (itemShop.price > userInfo.u_equipcoin)
                {
                    color = Color.red;
                }
                break;
            case 6:
                if (itemShop.price > userInfo.u_unioncoin)
                {
                    color = Color.red;
                }
                break;
            case 7:
                if (itemShop.price > userInfo.u_herocoin)
                {
                    color = Color.red;
                }
                break;
        }
        sellPrice.color = color;
        moneyIcon.spriteName = GameUtils.MoneyIconSpriteName((uint)itemShop.pricetype);
        // The rune chip icon is drawn narrower (30) than the other currency icons (40).
        if (itemShop.pricetype == (uint)Bag_enmu.RuneChipItem)
        {
            moneyIcon.width = 30;
        }
        else
        {
            moneyIcon.width = 40;
        }
    }
    void ItemClick(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Opens the popup for a quantity of 1 of this entry, passing the shop type so the eventual
        // buy can be tied to it.
        ShopRefreshMessage message = new ShopRefreshMessage((uint)itemData.shopEnum,itemShop,itemData.itemId,1);
        GUIPopupManager.Instance.CreatePopup<UIShopRefreshPopup>(null, message, false);
    }

 
}

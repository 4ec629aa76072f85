/*
 * Shows a confirmation popup for buying one shop entry. It takes a ShopRefreshMessage and fills
 * the title, item name, price, currency icon and item icon from the message's shop record and the
 * item table. On confirm it sends a purchase request and closes. The shop record drives the
 * display, while the id, count and shop type sent with the purchase come from the message's
 * separate fields.
 */
using UnityEngine;

/// <summary>
/// 商店快速购买弹窗
/// </summary>
public class UIShopRefreshPopup : GUIPopupBase
{
    private UILabel titleLabel;
    private UIButton confirmBtn;

    private GameObject itemParent;
    private GameObject moneyIcon;
    private UILabel expendLabel;
    private UIButton backBtn;
    private UILabel itemName;

    private ShopRefreshMessage shopMessage;

    public override void OnInit(object message = null)
    {
        // Without a message nothing is looked up, shown or bound.
        if (message == null)
            return;

        shopMessage = (ShopRefreshMessage)message;
        InitObject();
        EventBind();
        BuyItemShow();
    }

    private void InitObject()
    {
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        itemName = GameUtils.FindDeepChild<UILabel>(gameObject, "ItemName");
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");
        itemParent = GameUtils.FindDeepChild(gameObject, "ItemParent").gameObject;
        moneyIcon = GameUtils.FindDeepChild(gameObject, "MoneyIcon").gameObject;
        expendLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "SellPrice");
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, DoClose);
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
    }

    private void BuyItemShow() {
        titleLabel.text = Singleton<StringManager>.Instance.GetString("ShopBuy");
        cylemex.GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(shopMessage.ItemShop.itemid);
        itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_str);
        // A sell count of 1 shows the bare name, while a count of 5 appends " X5".
        if (shopMessage.ItemShop.sellnum != 1)
        {
            itemName.text += string.Format(" X{0}", shopMessage.ItemShop.sellnum);
        }
        RefreshSellPrice();
        // Each call creates a new reward item widget under ItemParent for the shop record's item
        // id.
        RefreshItemIcon();
    }

    private void RefreshItemIcon() {
        ItemAward itemAward = new ItemAward(shopMessage.ItemShop.itemid);
        CommonRewardItem.Create(itemParent, Vector3.zero, 1.375f, true).Refresh(itemAward);
    }

    private void RefreshSellPrice() {
        expendLabel.text = shopMessage.ItemShop.price.ToString();

        // The sprite name is chosen from the shop record's price type, so the icon matches the
        // currency of the displayed price.
        moneyIcon.GetComponent<UISprite>().spriteName = GameUtils.MoneyIconSpriteName(shopMessage.ItemShop.pricetype);
    }

    private void ConfirmClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        // Purchase arguments come from ItemId, Count and ShopType, not from ItemShop, so a caller
        // must fill both the record and these fields.
        MainCtroller._instance.shopManager.BuyShopItemRequest(shopMessage.ItemId, shopMessage.Count, shopMessage.ShopType);
        DoClose();
    }

    public override void PreClose()
    {
    }
}

/// <summary>
/// Read-only carrier of what UIShopRefreshPopup needs. The constructor defaults leave ItemShop null
/// and ItemId and Count at zero, but BuyItemShow dereferences ItemShop directly, so callers opening
/// the popup must pass a shop record.
/// </summary>
public class ShopRefreshMessage
{
    private cylemex.ITEMSHOP itemShop;
    private uint itemid;
    private uint count;

    private uint shopType;

    public ShopRefreshMessage(uint shopType , cylemex.ITEMSHOP itemShop = null , uint itemid = 0 , uint count = 0 )
    {
        this.itemShop = itemShop;
        this.shopType = shopType;
        this.itemid = itemid;
        this.count = count;
    }

    public cylemex.ITEMSHOP ItemShop
    {
        get { return itemShop; }
    }

    public uint ShopType
    {
        get { return shopType; }
    }

    public uint ItemId
    {
        get { return itemid; }
    }

    public uint Count
    {
        get { return count; }
    }  
}

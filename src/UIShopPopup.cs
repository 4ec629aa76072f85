/*
 * Shows one shop as a popup. OnInit takes a ShopEnum, finds widgets, binds the buttons, sets the
 * background, reads the free refresh allowance, subscribes to ShopInfoRefresh and asks ShopManager
 * to query that shop. No items are drawn until the event fires HandleRefresh, which reads the
 * cached shop info and rebuilds the title, refresh counter, item grid and currency display. The
 * refresh button asks for confirmation in a common popup before sending a refresh request, and
 * updates arrive through the same event. PreClose removes the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PublicMessage;
using cylemex;

public class UIShopPopup : GUIPopupBase
{
    UIButton backBtn;
    UILabel titleLabel;
    UIButton refreshBtn;
    UILabel refreshCount;
    UILabel refreshTime;
    UILabel moneyLabel;
    UISprite moneyIcon;

    GameObject itemGrid;
    GameObject shopItem;
    GameObject shopBg;
    GameObject blackBg;
    GameObject goldObj;
    UILabel goldLabel;

    ShopEnum shopEnum;
    /// <summary>
    /// Cached shop info last read in HandleRefresh; RefreshClick and the Init methods rely on it
    /// being non-null.
    /// </summary>
    CMD_GameServer.msgUserShopInfo shopInfo;
    /// <summary>
    /// Number of free refreshes allowed for the user's month card type, read once in OnInit.
    /// </summary>
    uint freeCount;

    public override void OnInit(object message = null)
    {
   
        // A null message leaves shopEnum at its current value, which is the enum's zero value on a
        // fresh popup.
        if(message != null)
        {
            shopEnum = (ShopEnum)message;
        }
        InitObject();
        EventBind();
        InitShopBg();

        uint monthCardType = MainCtroller._instance.userManager.GetUserMonthCard();
        // The setting is a ';'-separated list indexed by month card type. For example, "2;3;5"
        // with type 1 gives a freeCount of 3, so the type must be a valid index and every entry
        // must parse as uint.
        string[] arr = Singleton<ExcelReadManager>.Instance.GetSettingByID((uint)Setting_enum.RUNE_SHOP_REFLESHCOUNT).value.Split(new char[] { ';' });
        freeCount = uint.Parse(arr[monthCardType]);

        // The listener is added before the query is sent, so a reply cannot arrive before anyone
        // is listening.
        Singleton<EventManager>.Instance.AddEventListener(EventId.ShopInfoRefresh, HandleRefresh);
        MainCtroller._instance.shopManager.QueryShopInfoRequest((uint)shopEnum);
    }

    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        refreshBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RefreshBtn");
        refreshCount = GameUtils.FindDeepChild<UILabel>(gameObject, "RefreshCount");
        refreshTime = GameUtils.FindDeepChild<UILabel>(gameObject, "RefreshTime");
        moneyLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MoneyNumber");
        moneyIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "MoneyIcon");
        itemGrid = GameUtils.FindDeepChild(gameObject, "Grid").gameObject;
        goldObj = GameUtils.FindDeepChild(gameObject, "Gold").gameObject;
        goldLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "GoldNumber");
        blackBg = GameUtils.FindDeepChild(gameObject, "BlackBg").gameObject;
        shopBg = GameUtils.FindDeepChild(gameObject, "ItemBg").gameObject;
        shopItem = ResourcesLoader.Load<GameObject>("ShopPanel/UIShopItem");
    }
    void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(refreshBtn.onClick, RefreshClick);
    }

    void HandleRefresh()
    {
        // The event fires for updates to any shop, but this always redraws from this popup's own
        // type and stops while nothing is cached for it.
        shopInfo = MainCtroller._instance.shopManager.GetUserShopInfo((uint)shopEnum);
        if (shopInfo == null)
        {
            return;
        }
        InitShopTitle();
        InitRefrshCount();
        InitShopItem();
        InitMoney();
    }
    void InitShopBg()
    {
        if (shopEnum == ShopEnum.BlackShop)
        {
            // Moves the background up by 15 on every call; OnInit calls this once.
            shopBg.transform.localPosition += new Vector3(0, 15, 0);
            shopBg.GetComponent<UITexture>().mainTexture = ResourcesLoader.Load<Texture>("Texture/OtherTexture/SP_Black");
            blackBg.SetActive(true);
        }
        else
        {
            blackBg.SetActive(false);
            shopBg.GetComponent<UITexture>().mainTexture = ResourcesLoader.Load<Texture>("Texture/OtherTexture/SP_Normal");
        }
    }

    void InitShopTitle()
    {
        // The title key is built from the server's shop type; for example, type 3 looks up
        // "ShopTitle_3".
        titleLabel.text = Singleton<StringManager>.Instance.GetString(string.Format("ShopTitle_{0}", shopInfo.u_shoptype));
    }
    void InitMoney()
    {
        msgUserInfo userInfo = MainCtroller._instance.m_UserInfo;
        string moneyStr = string.Empty;
        uint costType = 0;
        // Only the item shop also shows gold. None leaves the label empty and costType 0.
        switch (shopEnum)
        {
            case ShopEnum.None:
                break;
            case ShopEnum.ItemShop:
                goldObj.SetActive(true);
                goldLabel.text = userInfo.u_gold.ToString();
                moneyStr = userInfo.u_diamond.ToString();
                costType = (uint)Bag_enmu.DiamondItem;
                break;
            case ShopEnum.RuneShop:
                goldObj.SetActive(false);
                moneyStr = userInfo.u_runechip.ToString();
                costType = (uint)Bag_enmu.RuneChipItem;
                break;
            case ShopEnum.PVPShop:
                goldObj.SetActive(false);
                moneyStr = userInfo.u_honor.ToString();
                costType = (uint)Bag_enmu.HonorItem;
                break;
            case ShopEnum.BlackShop:
                goldObj.SetActive(false);
                moneyStr = userInfo.u_diamond.ToString();
                costType = (uint)Bag_enmu.DiamondItem;
                break;
            case ShopEnum.EquipShop:
                goldObj.SetActive(false);
                moneyStr = userInfo.u_equipcoin.ToString();
                costType = (uint)Bag_enmu.Equipcoin;
                break;
            case ShopEnum.HeroShop:
                goldObj.SetActive(false);
                moneyStr = userInfo.u_herocoin.ToString();
                costType = (uint)Bag_enmu.Herocoin;
                break;
        }
        moneyLabel.text = moneyStr;
        moneyIcon.spriteName = GameUtils.MoneyIconSpriteName(costType);
        if (shopEnum == ShopEnum.RuneShop)
        {
            moneyIcon.width = 40;
        }
        else
        {
            moneyIcon.width = 50;
        }
    }

    string RefreshTimeStr()
    {
        string value = Singleton<ExcelReadManager>.Instance.GetSettingByID((uint)Setting_enum.RUNE_SHOP_REFLESHTIME).value;
        DateTime time = GameUtils.GetServerTime();
        // The setting gives the refresh hour for today. For example, with "21" at 22:00 server
        // time the difference is negative and ShopRefresh_0 is used; before 21:00, ShopRefresh_1
        // is used. Both formats receive the hour.
        DateTime leftTime = DateTime.Today.AddHours(uint.Parse(value));
        TimeSpan deltaTime = leftTime - time;
        if (deltaTime.TotalSeconds < 0)
        {
            return string.Format(Singleton<StringManager>.Instance.GetString("ShopRefresh_0"), value);
        }
        else
        {
            return string.Format(Singleton<StringManager>.Instance.GetString("ShopRefresh_1"), value);
        }
    }
    void InvokeCountDown()
    {
        ulong time = GameUtils.GetNowServerTime();
    }

    void InitRefrshCount()
    {
       
       
        // Clamped to 0 so the unsigned subtraction cannot wrap. With 3 free and 1 used, the
        // counter reads "2/3"; with 5 used, it reads "0/3".
        uint leftCount = freeCount > shopInfo.u_freerefreshcount ? freeCount - shopInfo.u_freerefreshcount : 0;
        refreshCount.text = string.Format("{0}/{1} {2}",leftCount, freeCount,RefreshTimeStr());
    }
    void InitShopItem()
    {
        // Old entries are destroyed before new ones are added, so repeated refresh events do not
        // stack duplicates.
        if(itemGrid.transform.childCount > 0)
        {
            NGUITools.DestroyChildren(itemGrid.transform);
        }
        List<UIShopItemData> itemList = ShopItemSort();
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(itemGrid.gameObject,shopItem);
            UIShopItem item = obj.AddComponent<UIShopItem>();
            item.StartInit(itemList[i]);
        }
        // UIGrid lays out the new children on its next update, not immediately.
        itemGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    List<UIShopItemData> ShopItemSort()
    {
        List<UIShopItemData> itemList = new List<UIShopItemData>();
        // u_shopitemid and u_buycount are parallel lists, so u_buycount must be at least as long
        // as u_shopitemid.
        for(int i = 0; i < shopInfo.u_shopitemid.Count;i++)
        {
            UIShopItemData itemData = new UIShopItemData(shopInfo.u_shopitemid[i], shopInfo.u_buycount[i], shopEnum);
            itemList.Add(itemData);
        }
        // Sorts in ascending order by each item's table sort value; an item missing from the shop
        // table would make the comparison fail.
        itemList.Sort((x,y) =>{
            ITEMSHOP sx = Singleton<ExcelReadManager>.Instance.GetItemShopInfo(x.itemId);
            ITEMSHOP sy = Singleton<ExcelReadManager>.Instance.GetItemShopInfo(y.itemId);
            return sx.sort.CompareTo(sy.sort);
        });

        return itemList;
    }
    void RefreshClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        int refreshCount = 0;
        // -1 marks that a free refresh remains. Otherwise the number of diamond refreshes already
        // used indexes the cost table.
        if(freeCount > shopInfo.u_freerefreshcount)
        {
            refreshCount = -1;
        }
        else
        {
            refreshCount = (int)shopInfo.u_diamondrefreshcount;
        }
        CommonParameter parameter = new CommonParameter(null, null, null);
        if (refreshCount < 0)
        {
            parameter.mContent = Singleton<StringManager>.Instance.GetString("ShopRefresh_3");
        }
        else
        {
            parameter.mContent = string.Format(Singleton<StringManager>.Instance.GetString("ShopRefresh_2"), RefreshNeedDiamond(refreshCount));
        }
        parameter.mTitle = Singleton<StringManager>.Instance.GetString("ShopRefresh_4");
        parameter.mConfirmEvent = () =>
            {
                // The request is sent only when the player confirms; the popup does not check the
                // diamond balance itself.
                MainCtroller._instance.shopManager.RefreshShopRequest((uint)shopEnum);
            };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
    }

    uint RefreshNeedDiamond(int refCount)
    {
        // The cost table is ';'-separated and clamped at its last entry. For example, with
        // "10;20;50", count 0 costs 10 and count 5 costs 50.
        string[] strs = Singleton<ExcelReadManager>.Instance.GetSettingByID((uint)Setting_enum.SHOP_REFRESH).value.Split(new char[] { ';' });
        if (refCount < strs.Length)
        {
            return uint.Parse(strs[refCount]);
        }
        else
        {
            return uint.Parse(strs[strs.Length - 1]);
        }
    }

    void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
        // Must run on close, or HandleRefresh would keep firing on a destroyed popup's widgets.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.ShopInfoRefresh);
    }
}

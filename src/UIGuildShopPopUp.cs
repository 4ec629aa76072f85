/*
 * Shows a shop popup for shop type 6u, listing its items, the union coin balance and a level page
 * driven by the building at index 5 of the cached guild info. OnInit finds the widgets, subscribes
 * to two events and either draws from cached shop info or requests it. When the data arrives, the
 * ShopInfoRefresh event reruns HandleRefresh, which rebuilds the grid and money. The level page is
 * redrawn on RefreshGuildExp. The shared shopInfo field links the two paths, because the level
 * page reads its refresh count.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;
public class UIGuildShopPopUp : GUIPopupBase
{
    private UIButton backBtn;
    private UIGrid shopGrid;
    private GameObject shopItem;
    private UIButton refreshBtn;
    private UISprite moneyIcon;
    private UILabel moneyNum;
    private UIButton donateBtn;
    private UIButton LevelUpBtn;
    private UILabel titLabel;
    private UISlider levelProgress;

    private GameObject current;
    private GameObject next;
    private GameObject levelMax;

    private UILabel curProLabel;
    private UILabel nextProLabel;

    private UILabel curLevelLabel;
    private UILabel nextLevelLabel;

    /// <summary>
    /// Null until the shop manager has data for shop 6u; RefreshLevelPage treats null as a refresh
    /// count of 0.
    /// </summary>
    private CMD_GameServer.msgUserShopInfo shopInfo = null;
    private CMD_PVPServer.msgUnionInfo guildInfo;
    public override void OnInit(object message = null)
    {
        InitObject();
        guildInfo = MainCtroller._instance.guildManager.guildInfo;
        Singleton<EventManager>.Instance.AddEventListener(EventId.ShopInfoRefresh, HandleRefresh);
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildExp, RefreshLevelPage);
        shopInfo = MainCtroller._instance.shopManager.GetUserShopInfo(6u);
        if (shopInfo == null)
            MainCtroller._instance.shopManager.QueryShopInfoRequest(6u);
        else
        {
            RefreshGrid();
            RefreshMoney();
        }
        RefreshLevelPage();
    }

    private void InitObject()
    {
        shopGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        refreshBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "RefreshBtn");
        moneyIcon = GameUtils.FindDeepChild<UISprite>(gameObject, "MoneyIcon");
        moneyNum = GameUtils.FindDeepChild<UILabel>(gameObject, "MoneyLabel");

        shopItem = ResourcesLoader.Load<GameObject>("ShopPanel/UIShopItem");
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");

        donateBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DonateBtn");
        LevelUpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LevelUpBtn");

        titLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitLabel");
        levelProgress = GameUtils.FindDeepChild<UISlider>(gameObject, "LevelProgress");

        current = GameUtils.FindDeepChild(gameObject, "Current").gameObject;
        next = GameUtils.FindDeepChild(gameObject, "Next").gameObject;
        levelMax = GameUtils.FindDeepChild(gameObject, "LevelMax").gameObject;

        curLevelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CurLevelLabel");
        curProLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CurTaskNum");
        nextLevelLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NextLevelLabel");
        nextProLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NextTaskNum");

        EventDelegate.Add(refreshBtn.onClick, OnRefreshClick);
        EventDelegate.Add(backBtn.onClick, DoClose);
        EventDelegate.Add(donateBtn.onClick, OnDonateClick);
        EventDelegate.Add(LevelUpBtn.onClick, OnLevelUpClick);

    }

    private void RefreshMoney()
    {
        moneyNum.text = MainCtroller._instance.m_UserInfo.u_unioncoin.ToString();
        moneyIcon.spriteName = GameUtils.MoneyIconSpriteName(6u);
    }
    /// <summary>
    /// Handles the ShopInfoRefresh event; if shop 6u still has no data it leaves the grid and money
    /// as they are. It does not redraw the level page, so the refresh count shown there changes
    /// only on RefreshGuildExp.
    /// </summary>
    private void HandleRefresh()
    {
        shopInfo = MainCtroller._instance.shopManager.GetUserShopInfo(6u);
        if (shopInfo == null)
            return;
        RefreshGrid();
        RefreshMoney();
    }
    private void RefreshGrid()
    {
        // Old entries are destroyed before new ones are added, so repeated refreshes never stack
        // items.
        if (shopGrid.transform.childCount > 0)
        {
            NGUITools.DestroyChildren(shopGrid.transform);
        }
        List<UIShopItemData> itemList = ShopItemSort();
        for (int i = 0; i < itemList.Count; ++i)
        {
            GameObject tempItem = NGUITools.AddChild(shopGrid.gameObject, shopItem);
            tempItem.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            UIShopItem script = tempItem.AddComponent<UIShopItem>();
            script.StartInit(itemList[i]);
        }
        // Asks the grid to lay out the new children on its next update.
        shopGrid.repositionNow = true;
    }
    private List<UIShopItemData> ShopItemSort()
    {
        List<UIShopItemData> itemList = new List<UIShopItemData>();
        // u_shopitemid and u_buycount are read as parallel lists with the same index, so
        // u_buycount needs at least as many entries as u_shopitemid.
        for (int i = 0; i < shopInfo.u_shopitemid.Count; i++)
        {
            UIShopItemData data = new UIShopItemData(shopInfo.u_shopitemid[i], shopInfo.u_buycount[i], ShopEnum.GuildShop);
            itemList.Add(data);
        }
        // Sorts ascending by the sort value from each item's table row. List.Sort is not stable,
        // so items with equal sort values may appear in any order.
        itemList.Sort((UIShopItemData x, UIShopItemData y) =>
        {
            ITEMSHOP xInfo = Singleton<ExcelReadManager>.Instance.GetItemShopInfo(x.itemId);
            ITEMSHOP yInfo = Singleton<ExcelReadManager>.Instance.GetItemShopInfo(y.itemId);
            return xInfo.sort.CompareTo(yInfo.sort);
        });
        return itemList;
    }
    private void RefreshLevelPage()
    {
        uint level = guildInfo.u_buildinglevel[5];
        GUILDBUILD info = Singleton<ExcelReadManager>.Instance.GetGuildBuildInfoById(level);
        // Stays 0 when shop data has not arrived yet.
        uint i = 0;
        if (shopInfo!=null)
        {
            i = shopInfo.u_refreshcount;
        }
        
        titLabel.text = string.Format( "等级 {0}",level);
        // The fraction of the current level's exp requirement, for example 150 exp of 300 gives
        // 0.5.
        levelProgress.value = (float)guildInfo.u_buildingexp[5] / info.exp;
        curLevelLabel.text = string.Format("等级 {0}", level);
        curProLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GuildShop"), i, info.reset);
        // The next-level panel appears only below level 10. For example, level 9 shows level 10
        // with that level's reset value, while level 10 shows the levelMax panel instead.
        if (level+1<=10)
        {
            levelMax.gameObject.SetActive(false);
            next.SetActive(true);
            nextLevelLabel.text = string.Format( "等级 {0}", level + 1);
            nextProLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GuildShop"), i, Singleton<ExcelReadManager>.Instance.GetGuildBuildInfoById(level+1).reset);
        }
        else
        {
            next.SetActive(false);
            levelMax.SetActive(true);
        }
    }

    private void OnRefreshClick()
    {
        MainCtroller._instance.shopManager.RefreshShopRequest(6u);
    }

    private void OnDonateClick()
    {
        // Opens the invest popup for building 6u.
        GUIPopupManager.Instance.CreatePopup<BuildInvestPopUp>(null, 6u, false, false, 0);
    }

    private void OnLevelUpClick()
    {
        MainCtroller._instance.guildManager.RequestBuildingUpgrade(6u);
    }
    public override void PreClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.ShopInfoRefresh, EventId.RefreshGuildExp);
    }
}

/*
 * Provides a guild building investment popup. BuildInvestPopUp takes a building id and shows the
 * player's gold, diamond and u_unioncoin balances, kept current through three EventManager
 * subscriptions that PreClose removes. It creates one BuildInvestItem per GUILDBUILDCOST table
 * row. Each item shows that row's rewards, price and currency icon. On click it checks a gold or
 * diamond balance before sending an invest request with the building id and the row's cost id.
 */
using System.Collections.Generic;
using UnityEngine;
using PublicMessage;
using CMD_GameServer;
using cylemex;

public class BuildInvestItem : MonoBehaviour
{
    private UIGrid grid;
    private UIButton investBtn;
    private UILabel investNum; 
    public uint BuildId { get; set; }
    private GUILDBUILDCOST itemData;
    private UISprite icon;
    private UILabel itemName;
    
    public void StartInit(object data)
    {
        // The data is cast only when non-null, yet every later line reads itemData, so each row
        // needs a cost entry. Rewards come from the ';'-separated reward field, and the price
        // label shows money_num passed through GetGuildUpDicountGold.
        if (data != null)
        {
            itemData = (GUILDBUILDCOST) data;
        }
        grid = transform.Find("Grid").GetComponent<UIGrid>();
        investBtn = transform.Find("InvestBtn").GetComponent<UIButton>();
        itemName = investBtn.transform.Find("Name").GetComponent<UILabel>();
        investNum = GameUtils.FindDeepChild<UILabel>(gameObject, "InvestNum");
        icon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon");
        GameUtils.CreatReward(grid.gameObject, itemData.reward.Split(new[] { ';' }), false, 0.8f);
        EventDelegate.Add(investBtn.onClick,InvestClick);
        investNum.text = GameUtils.GetGuildUpDicountGold(itemData.money_num).ToString();
        icon.spriteName = GameUtils.MoneyIconSpriteName(itemData.type);
        itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(itemData.desc);
    }

    void InvestClick()
    {
        // Type 1 prices are checked against gold and type 2 against diamonds, each using
        // money_num; a short balance returns silently with no request. Any other type sends the
        // request without a local check.
        if (itemData.type == 1)
        {
            if (MainCtroller._instance.m_UserInfo.u_gold < itemData.money_num)
            {
                return;
            }
        }
        else if (itemData.type == 2)
        {
            if (MainCtroller._instance.m_UserInfo.u_diamond < itemData.money_num)
            {
                return;
            }
        }
        MainCtroller._instance.guildManager.RequestGuildInvest(BuildId, itemData.costid);
    }
}

public class BuildInvestPopUp : GUIPopupBase
{
    private UIGrid grid;
    private UIButton backBtn;
    private GameObject buildInvestItem;
    private UILabel goldNum;
    private UILabel diamondNum;
    private UILabel prestigeNum;
    private UIButton addGold;
    private UIButton addDiamond;
    private UIButton addPrestige;
    private uint buildId;

    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            // A null message keeps buildId at 0; otherwise the message must be a boxed uint or
            // unboxing throws. The back button uses Add, while the gold and diamond buttons use
            // Set, which replaces any handler already on them.
            buildId = (uint)message;
        }
       
        grid = transform.Find("Bg/Grid").GetComponent<UIGrid>();
        backBtn = transform.Find("BackBtn").GetComponent<UIButton>();
        goldNum = GameUtils.FindDeepChild<UILabel>(gameObject,"GoldValueLabel");
        diamondNum = GameUtils.FindDeepChild<UILabel>(gameObject,"DiamondValueLabel");
        prestigeNum = GameUtils.FindDeepChild<UILabel>(gameObject,"PrestigeValueLabel");
        addGold = GameUtils.FindDeepChild<UIButton>(gameObject, "GoldAddBtn");
        addDiamond = GameUtils.FindDeepChild<UIButton>(gameObject,"DiamondAddBtn");
        addPrestige = GameUtils.FindDeepChild<UIButton>(gameObject, "PrestigeAddBtn");
        buildInvestItem = ResourcesLoader.Load<GameObject>("GuildPanel/BuildInvestItem");
        EventDelegate.Add(backBtn.onClick, DoClose);
        EventDelegate.Set(addGold.onClick, GoldClick);
        EventDelegate.Set(addDiamond.onClick, DiamondClick);
        // These listeners are added in OnInit and removed in PreClose.
        Singleton<EventManager>.Instance.AddEventListener<ulong>(EventId.UserGoldRefresh, RefreshGold);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh, RefreshDiamond);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserGuildCoinRefresh, RefreshPrestige);
        // Calling each refresh with its default 0 fills the labels from m_UserInfo before any
        // event arrives.
        RefreshGold();
        RefreshDiamond();
        RefreshPrestige();
        RefreshGrid();
    }

    void RefreshGrid()
    {
        List<GUILDBUILDCOST> guildBuildCosts = Singleton<ExcelReadManager>.Instance.GetGuildBuildCosts();
        foreach (var buildCost in guildBuildCosts)
        {
            // Instantiates one item per cost row under the grid. BuildId is assigned after
            // StartInit, which is enough because only the click handler reads it.
            GameObject item = Instantiate(buildInvestItem, grid.transform);
            BuildInvestItem investItem = item.AddComponent<BuildInvestItem>();
            investItem.StartInit(buildCost);
            investItem.BuildId = buildId;
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// A pushed value of 0 can't be told from the default, so it falls back to m_UserInfo; a
    /// non-zero event value such as 1500 is shown as "1500". RefreshDiamond and RefreshPrestige
    /// follow the same rule.
    /// </summary>
    void RefreshGold(ulong num = 0)
    {
        if (num != 0)
        {
            goldNum.text = num.ToString();
        }
        else
        {
            goldNum.text = MainCtroller._instance.m_UserInfo.u_gold.ToString();
        }
    }

    void RefreshDiamond(uint num = 0)
    {
        if (num != 0)
        {
            diamondNum.text = num.ToString();
        }
        else
        {
            diamondNum.text = MainCtroller._instance.m_UserInfo.u_diamond.ToString();
        }
    }

    void RefreshPrestige(uint num = 0)
    {
        if (num != 0)
        {
            prestigeNum.text = num.ToString();
        }
        else
        {
            prestigeNum.text = MainCtroller._instance.m_UserInfo.u_unioncoin.ToString();
        }
    }
    
    void GoldClick()
    {
        
    }

    void DiamondClick()
    {
        MainCtroller._instance.userManager.AddDiamondClick();
    }
    
    public override void PreClose()
    {
        // Each removal names the same event id, value type and method as its registration in
        // OnInit, so the closed popup stops receiving balance updates.
        Singleton<EventManager>.Instance.RemoveEventListener<ulong>(EventId.UserGoldRefresh, RefreshGold);
        Singleton<EventManager>.Instance.RemoveEventListener<uint>(EventId.UserDiamondRefresh, RefreshDiamond);
        Singleton<EventManager>.Instance.RemoveEventListener<uint>(EventId.UserGuildCoinRefresh, RefreshPrestige);
    }
}

using System.Collections.Generic;
using System.Text;
using cylemex;
using UnityEngine;

/// <summary>
/// The guild skills (GUILDPROPERTY rows; the levels come by position, as GuildManager keeps
/// them): each with its icon, name, level and the attributes it raises, and the button that
/// raises it a level for the guild coins of GUILDPROPERTYLEVEL. A skill whose guild level
/// (GUILDPROPERTY.level) the guild hasn't reached is masked. Opened with the levels
/// (List&lt;uint&gt;); EventId.RefreshGuildProperty shows GuildManager's levels again.
/// </summary>
public class UIGuildPropertyPopUp : GUIPopupBase
{
    private UIButton backBtn;
    private UILabel moneyLabel;
    private UIGrid propertyGrid;
    private GameObject propertyItem;

    private List<uint> levelList;

    public override void OnInit(object message = null)
    {
        levelList = message as List<uint> ?? MainCtroller._instance.guildManager.guildPropertyLevel;
        InitObject();
        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshGuildProperty, HandleRefreshProperty);
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserGuildCoinRefresh, RefreshMoney);
        RefreshMoney(MainCtroller._instance.m_UserInfo.u_unioncoin);
        RefreshPropertyGrid();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        moneyLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "MoneyLabel", true);
        propertyGrid = transform.Find("PropertyScroll/Grid").GetComponent<UIGrid>();
        propertyItem = ResourcesLoader.Load<GameObject>("GuildPanel/GuildPropertyItem");
        EventDelegate.Add(backBtn.onClick, DoClose);
    }

    private void HandleRefreshProperty()
    {
        levelList = MainCtroller._instance.guildManager.guildPropertyLevel;
        RefreshPropertyGrid();
    }

    private void RefreshMoney(uint unionCoin)
    {
        moneyLabel.text = unionCoin.ToString();
    }

    private void RefreshPropertyGrid()
    {
        NGUITools.DestroyChildren(propertyGrid.transform);
        List<GUILDPROPERTY> propertyList = Singleton<ExcelReadManager>.Instance.GetGuildProperty();
        for (int i = 0; i < propertyList.Count; i++)
        {
            uint level = i < levelList.Count ? levelList[i] : 0;
            GameObject go = NGUITools.AddChild(propertyGrid.gameObject, propertyItem);
            go.name = propertyList[i].ID.ToString();
            RefreshPropertyItem(go, propertyList[i], level);
        }
        propertyGrid.repositionNow = true;
    }

    private void RefreshPropertyItem(GameObject go, GUILDPROPERTY property, uint level)
    {
        go.transform.Find("Icon").GetComponent<UISprite>().spriteName = property.icon;
        go.transform.Find("Name").GetComponent<UILabel>().text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(property.name_str);
        go.transform.Find("Level").GetComponent<UILabel>().text = string.Format("Lv.{0}", level);
        // An unlearned skill shows what its first level gives.
        go.transform.Find("Des").GetComponent<UILabel>().text = AttributeDes(property, level > 0 ? level : 1);

        RefreshUpgrade(go, property, level);
    }

    /// <summary>
    /// The mask and the raise button: masked below the skill's guild level; at the last level of
    /// GUILDPROPERTYLEVEL the button stays grey.
    /// </summary>
    private void RefreshUpgrade(GameObject go, GUILDPROPERTY property, uint level)
    {
        CMD_PVPServer.msgUnionInfo guildInfo = MainCtroller._instance.guildManager.guildInfo;
        uint guildLevel = guildInfo != null ? guildInfo.u_unionlevel : 0;
        bool unlocked = property.level <= guildLevel;
        GameObject mask = go.transform.Find("Mask").gameObject;
        mask.SetActive(!unlocked);
        UIEventListener.Get(mask).onClick = item => Singleton<AlertManager>.Instance.DelayAlert(string.Format(Singleton<StringManager>.Instance.GetString("GuildProperty_0"), property.level), 1.5f, 20);

        UILabel costLabel = go.transform.Find("Cost").GetComponent<UILabel>();
        GameObject upBtn = go.transform.Find("UpBtn").gameObject;
        GUILDPROPERTYLEVEL next = Singleton<ExcelReadManager>.Instance.GetGuildPropertyLevelByLevel(level + 1);
        if (next == null)
        {
            costLabel.text = string.Empty;
            GameUtils.SomeBtnState(upBtn, false, Singleton<StringManager>.Instance.GetString("GuildPropertyMax"), null);
            return;
        }
        costLabel.text = next.cost.ToString();
        GameUtils.SomeBtnState(upBtn, unlocked, Singleton<StringManager>.Instance.GetString("GuildPropertyUp"), () =>
        {
            if (MainCtroller._instance.m_UserInfo.u_unioncoin < next.cost)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildCoinLack"), 1.5f, 20);
                return;
            }
            MainCtroller._instance.guildManager.RequestUpgradeGuildSkill(property.ID);
        });
    }

    /// <summary>
    /// "Name +x%" for each attribute the skill raises at that level: base value plus one step per
    /// level above the first, in thousandths (as the fighting power reads them).
    /// </summary>
    private string AttributeDes(GUILDPROPERTY info, uint level)
    {
        uint[] values =
        {
            info.attack, info.mattck, info.def, info.mdef, info.hp, info.speed, info.hit,
            info.baoji, info.baojidm, info.shanbi, info.xixue, info.zhenshidm, info.energy, info.baojidef,
        };
        uint[] adds =
        {
            info.attack_add, info.mattck_add, info.def_add, info.mdef_add, info.hp_add, info.speed_add, info.hit_add,
            info.baoji_add, info.baojidm_add, info.shanbi_add, info.xixue_add, info.zhenshidm_add, info.energy_add, info.baojidef_add,
        };
        StringBuilder des = new StringBuilder();
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] == 0 && adds[i] == 0)
            {
                continue;
            }
            double value = values[i] + adds[i] * (level - 1);
            if (des.Length > 0)
            {
                des.Append("\n");
            }
            // HeroAttributeType starts at 1 in the order of the table's columns.
            des.Append(Singleton<StringManager>.Instance.GetString("Attribute_" + (i + 1)));
            des.Append(" +").Append((value / 10).ToString("0.#")).Append("%");
        }
        return des.ToString();
    }

    public override void PreClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshGuildProperty, HandleRefreshProperty);
        Singleton<EventManager>.Instance.RemoveEventListener<uint>(EventId.UserGuildCoinRefresh, RefreshMoney);
    }
}

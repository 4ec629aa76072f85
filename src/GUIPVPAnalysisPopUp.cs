using UnityEngine;
using CMD_PVPServer;

/// <summary>
/// 战斗分析: each hero of a recorded arena fight with the damage it dealt and the HP it had left,
/// the player's side on the left and the rival's on the right. The message is the msgFightRecord.
/// </summary>
public class GUIPVPAnalysisPopUp : GUIPopupBase
{
    public override void OnInit(object message = null)
    {
        msgFightRecord record = message as msgFightRecord;
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true).onClick, DoClose);
        if (record == null)
        {
            return;
        }
        UIGrid selfGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "SelfGrid", true);
        UIGrid rivalGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RivalGrid", true);
        GameObject itemTemplate = GameUtils.FindDeepChild(gameObject, "HeroItem").gameObject;
        uint selfSide = record.u_isatk == 1 ? 1u : 2u;
        for (int i = 0; i < record.m_herofightdata.Count; i++)
        {
            msgHeroFightData data = record.m_herofightdata[i];
            GameObject go = NGUITools.AddChild(data.u_side == selfSide ? selfGrid.gameObject : rivalGrid.gameObject, itemTemplate);
            go.SetActive(true);
            cylemex.HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(data.u_heroid);
            go.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = heroInfo.icon;
            go.transform.Find("NameLabel").GetComponent<UILabel>().text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(heroInfo.name_key);
            go.transform.Find("LevelLabel").GetComponent<UILabel>().text = data.u_level.ToString();
            go.transform.Find("DamageLabel").GetComponent<UILabel>().text = ((long)data.d_atkdamage).ToString();
            go.transform.Find("HpLabel").GetComponent<UILabel>().text = ((long)data.d_lefthp).ToString();
        }
        selfGrid.repositionNow = true;
        rivalGrid.repositionNow = true;
    }

    public override void PreClose()
    {
    }
}

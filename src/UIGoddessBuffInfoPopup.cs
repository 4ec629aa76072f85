/*
 * Shows a small text popup describing one goddess buff, attached under a given parent and
 * positioned by moving its background sprite. One creation path takes a level configuration entry
 * and writes the text once, with a duration for the next level. The other takes a live buff and
 * rewrites a countdown every second until the buff expires. Both paths use localized format
 * templates keyed by buff kind. Kinds 2 and 4 also get an owner label and a hero or item name.
 * Clicking the "box" child destroys the whole popup.
 */
using UnityEngine;
using System;
using CMD_GameServer;
using cylemex;

public class UIGoddessBuffInfoPopup : MonoBehaviour 
{
    private UILabel mInfoLabel;
    private msgGoddessBuff mBuffInfo;
    private UISprite bg;
    private GODDESSLEVEL mGoddessLevelInfo;
    private GameObject mBox;
    /// <summary>
    /// Path for a level configuration entry. Returns null if the prefab cannot be loaded.
    /// </summary>
    public static UIGoddessBuffInfoPopup CreatePopup(Vector3 vec,GameObject parent,GODDESSLEVEL info)
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffInfoPopup");
        if (obj == null)
        {
            Debug.LogError("Load GUI/UIGoddessBuffInfoPopup Error");
            return null;
        }
        GameObject go = NGUITools.AddChild(parent, obj);
        UIGoddessBuffInfoPopup popup = go.AddComponent<UIGoddessBuffInfoPopup>();
        // Drawn at depth 1000, above the live-buff variant's depth of 50.
        go.GetComponent<UIPanel>().depth = 1000;
        popup.Init(info, vec);
        return popup;
    }

    private void Init(GODDESSLEVEL info,Vector3 vec)
    {
        mGoddessLevelInfo = info;
        mInfoLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "InfoLabel", true);
        bg = GameUtils.FindDeepChild<UISprite>(gameObject, "BG", true);
        mBox = GameUtils.FindDeepChild(gameObject, "box").gameObject; 
        UIEventListener.Get(mBox).onClick = (GameObject go) =>
            {
                OnClosePopupClick();
            };
        // Only the background moves, so the offset is in the parent's local space, relative to the
        // popup root.
        bg.transform.localPosition = vec;
        RefreshInfo1();
    }

    private void RefreshInfo1()
    {
        // Expected layout is "kind;owner;target". Kinds 2 and 4 read all three parts, and other
        // kinds use only the first. The duration is formatted as hours and prefixed with a fixed
        // label.
        string[] type = mGoddessLevelInfo.bufftype.Split(';');
        string nextDate = GameUtils.SecondToHour((double)mGoddessLevelInfo.duration);
        // Kinds 2 and 4 fill a four-argument template: time, owner label, target name and value.
        // Every other kind fills time and value only.
        if (type[0] == "2" || type[0] == "4")
        {
            mInfoLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GoddessBuffInfo_" + type[0]), "下一等级开启:"+nextDate, GetBuffType(uint.Parse(type[1])), GetItemName(uint.Parse(type[1]), type[2]), mGoddessLevelInfo.buffvalue);
        }
        else
        {
            mInfoLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GoddessBuffInfo_" + type[0]), "下一等级开启:"+nextDate, mGoddessLevelInfo.buffvalue);
        }
    }

    /// <summary>
    /// Path for a live buff, drawn at depth 50. Its text is refreshed by `RefreshInfo` rather than
    /// written once.
    /// </summary>
    public static UIGoddessBuffInfoPopup CreatePopup(Vector3 vec, GameObject parent, msgGoddessBuff buffInfo)
	{
		GameObject obj = ResourcesLoader.Load<GameObject>("Goddes/UIGoddessBuffInfoPopup");
		if (obj == null)
		{
			Debug.LogError("Load GUI/UIGoddessBuffInfoPopup Error");
			return null;
		}
		GameObject go = NGUITools.AddChild(parent, obj);
		UIGoddessBuffInfoPopup popup = go.AddComponent<UIGoddessBuffInfoPopup>();
		go.GetComponent<UIPanel>().depth = 50;
        popup.OnInit(buffInfo, vec);
		return popup;
	}

    public void OnInit(msgGoddessBuff buffInfo, Vector3 vec)
    {
        mBuffInfo = buffInfo;
        mInfoLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "InfoLabel", true);
        bg = GameUtils.FindDeepChild<UISprite>(gameObject, "BG", true);
        mBox = GameUtils.FindDeepChild(gameObject, "box").gameObject; 
        UIEventListener.Get(mBox).onClick = (GameObject go) =>
        {
            OnClosePopupClick();
        };
        bg.transform.localPosition = vec;
        // Runs `RefreshInfo` immediately and then every second. Destroying the object through the
        // close click ends the repetition.
        InvokeRepeating("RefreshInfo", 0, 1);
    }

    private void RefreshInfo()
    {
        DateTime serverTime = GameUtils.GetServerTime();
        DateTime expired_ts = GameUtils.GetDateTime(mBuffInfo.expired_ts);
        TimeSpan ts = expired_ts.Subtract(serverTime);
        string mDate = GameUtils.SecondToHour(ts.TotalSeconds);
        // Same sign test as the manager's expiry check. Once the expiry has passed, the countdown
        // is replaced by the `GoddessBuffError` text.
        if (ts.Days >= 0 && ts.Hours >= 0 && ts.Minutes >= 0 && ts.Seconds >= 0)
        {
            if (mBuffInfo.buff_type == 2 || mBuffInfo.buff_type == 4)
            {
                // `param1` is the owner kind and `param2` the target, converted to a string for
                // `GetItemName`.
                mInfoLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GoddessBuffInfo_" + mBuffInfo.buff_type), mDate, GetBuffType(mBuffInfo.param1), GetItemName(mBuffInfo.param1, mBuffInfo.param2.ToString()), mBuffInfo.buff_value);
            }
            else
            {
                mInfoLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("GoddessBuffInfo_" + mBuffInfo.buff_type), mDate, mBuffInfo.buff_value);
            }
        }
        else
        {
            mInfoLabel.text = Singleton<StringManager>.Instance.GetString("GoddessBuffError");
        }
    }

    private void OnClosePopupClick()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Owner kinds other than hero or item yield an empty string.
    /// </summary>
    private string GetBuffType(uint rewardType)
    {
        string str = string.Empty;
        switch (rewardType)
        {
            case (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_HERO:
                str = Singleton<StringManager>.Instance.GetString("GoddessBuffType_1");
                break;
            case (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_ITEM:
                str = Singleton<StringManager>.Instance.GetString("GoddessBuffType_2");
                break;
        }
        return str;
    }

    private string GetItemName(uint rewardType, string type)
    {
        bool isOk = true;
        string itemName = string.Empty;
        switch (rewardType)
        {
            case (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_HERO:
                // A one-character target is read as an order number, not an id. "3" gives the
                // "HeroOrder_3" text followed by the hero owner label. A longer value such as
                // "10021" is parsed and looked up as hero id 10021.
                if (type.Length == 1)
                    isOk = false;
                if (isOk)
                {
                    itemName = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(uint.Parse(type)).name_key);
                }
                else
                {
                    itemName = Singleton<StringManager>.Instance.GetString("HeroOrder_" + type) + GetBuffType((uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_HERO);
                }
                break;
            case (uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_ITEM:
                // Same rule for items, using "ItemOrder_" keys and the item name table.
                if (type.Length == 1)
                    isOk = false;
                if (isOk)
                {
                    itemName = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(uint.Parse(type)).name_str);
                }
                else
                {
                    itemName = Singleton<StringManager>.Instance.GetString("ItemOrder_" + type) + GetBuffType((uint)eGodessBuffOwener.eGODDESS_BUFF_OWENER_ITEM);
                }
                break;
        }
        return itemName;
    }
}

using System;
using DG.Tweening;
using CMD_GameServer;
using Newtonsoft.Json;
using SimpleJson;
using UnityEngine;

public class UIGetWayItem : MonoBehaviour
{
	/// <summary>
	/// Splits the data's string form on ';': the first field picks the source kind ("1" outpost,
	/// "2" shop, "3" other) and the second is a uint id. For "2" and "3", the id minus one indexes
	/// the ';'-separated value of setting 69 for the icon, so "2;4" calls ShopItem(obj, 4) and uses
	/// entry 3. An id of 0 wraps to uint.MaxValue under unchecked subtraction, and the index
	/// throws. A kind matching none of the three leaves the label and click unset.
	/// </summary>
	public void InitItem(GameObject obj,object _data)
	{
		UISprite GetWayIcon = obj.transform.Find("GetWayIcon").GetComponent<UISprite>();
		string param2 = _data.ToString();
		string[] param = param2.Split(';');
		if (param[0] == "1")
		{
			OutPostItem(obj, uint.Parse(param[1]));
		}
		if (param[0] == "2")
		{
			ShopItem(obj, uint.Parse(param[1]));
			GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[uint.Parse(param[1]) - 1u];
		}
		if (param[0] == "3")
		{
			GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[uint.Parse(param[1]) - 1u];
			OtherItem(obj, uint.Parse(param[1]));
		}
	}

	/// <summary>
	/// Resolves the id against the map, active-map and floor tables, in that order, so an id found
	/// in an earlier table never reaches a later one. Each match sets the label, binds a click that
	/// captures the found record, and picks a fixed icon entry from setting 69. An id in no table
	/// gets no label, icon or click.
	/// </summary>
	private void OutPostItem(GameObject obj ,uint id)
	{
		UILabel MapName = obj.transform.Find("MapName").GetComponent<UILabel>();
		UISprite GetWayIcon = obj.transform.Find("GetWayIcon").GetComponent<UISprite>();
		// Each table is loaded lazily, only while it is still empty, so the ContainsKey checks
		// below see loaded data.
		if (Singleton<ExcelReadManager>.Instance.MapInfoDic.Count <= 0)
		{
			Singleton<ExcelReadManager>.Instance.LoadMapInfoDic();
		}
		if (Singleton<ExcelReadManager>.Instance.ActiveMapInfoDic.Count <= 0)
		{
			Singleton<ExcelReadManager>.Instance.LoadActiveMapInfo();
		}
		if (Singleton<ExcelReadManager>.Instance.FloorInfoDic.Count <= 0)
		{
			Singleton<ExcelReadManager>.Instance.LoadFloorInfo();
		}
		if (Singleton<ExcelReadManager>.Instance.MapInfoDic.ContainsKey(id))
		{
			cylemex.MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(id);
			MapName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mapInfo.name);
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, () =>
			{
				OutLevelClick(mapInfo);
			});
			GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[10];
		}
		else if(Singleton<ExcelReadManager>.Instance.ActiveMapInfoDic.ContainsKey(id))
		{
			cylemex.ACTIVEMAP activityMap = Singleton<ExcelReadManager>.Instance.GetActiveMapInfoByID(id);
			MapName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(activityMap.name);
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, () =>
			{
				OutActivityMapClick(activityMap);
			});
			// Chapter ids outside 1, 3 and 4 to 9 (for example 2 or 10) match no branch and leave
			// the icon unchanged.
			if (activityMap.chapterid == 1)
			{
				GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[12];
			}
			else if (activityMap.chapterid == 3)
			{
				GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[14];
			}
			else if (activityMap.chapterid == 4 || activityMap.chapterid == 5 || activityMap.chapterid == 6||activityMap.chapterid == 7)
			{
				GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[11];
			}
			else if (activityMap.chapterid == 8||activityMap.chapterid==9)
			{
				GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[13];
			}
		}
		else if (Singleton<ExcelReadManager>.Instance.FloorInfoDic.ContainsKey(id))
		{
			cylemex.FLOOR floor = Singleton<ExcelReadManager>.Instance.GetFloorInfoByID(id);
			MapName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(floor.name);
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, () =>
			{
				OutFloorClick(floor);
			});
			GetWayIcon.spriteName = Singleton<ExcelReadManager>.Instance.GetSettingByID(69).value.Split(';')[15];
		}
	}

	/// <summary>
	/// Opens level details when the player has a record for the map, or when the map is the current
	/// unlock map for its type_str. In that second case a new msgUserMapInfo carrying only the map
	/// id stands in for the missing record. Any other case shows the "Level_4" alert for 1.5
	/// seconds and keeps the popup open.
	/// </summary>
	private void OutLevelClick(cylemex.MAP_INFO mapInfo)
	{
		msgUserMapInfo info = MainCtroller._instance.GetUserMapInfoById(mapInfo.mapid);
		if (info == null)
		{
			cylemex.MAP_INFO mAP_INFO = MainCtroller._instance.GetCurUnlockMapInfo(mapInfo.type_str);
			if (mAP_INFO == null)
			{
				Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("Level_4"), 1.5f, 20);
				return;
			}
			if (mAP_INFO.mapid == mapInfo.mapid)
			{
				info = new msgUserMapInfo();
				info.u_mapid = mapInfo.mapid;
			}
			else
			{
				Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("Level_4"), 1.5f, 20);
				return;
			}
		}
		LevelDetailsData levelDetailsData = new LevelDetailsData(mapInfo.mapid, info, true, true);
		MainCtroller._instance.mapManager.ShowLevelDetailsPopup(levelDetailsData);
		GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
	}

	private void OutActivityMapClick(cylemex.ACTIVEMAP activityMap)
	{
		// Hands the whole activity map record to the copy subsystem; this path does not close the
		// get-way popup here.
		LocalPlayer.mInstance.mCopySubSystem.GetWayRequestQueryCopyInfo(activityMap);
	}

    private void OutFloorClick(cylemex.FLOOR floor)
    {
        GUIPopupBase popUp = GUIPopupManager.Instance.GetPopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
        // Raises every UIPanel under the popup's parent by 15 sortingOrder before the session
        // change; higher sortingOrder draws in front.
        if(popUp!=null)
        {
            UIPanel[] ccs = popUp.mParent.GetComponentsInChildren<UIPanel>();
            for (int i=0; i<ccs.Length;i++)
            {
                ccs[i].sortingOrder += 15;
            }
        }
        GameUIManager.mInstance.ChangeSession<GUISkinTowerPanel>(null, true, null, false, false);
        GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
    }

	/// <summary>
	/// The label key is built from the shop type, e.g. "ItemFalling_6". The click reads shopType
	/// from the closure at click time.
	/// </summary>
	private void ShopItem(GameObject obj, uint shopType)
	{
		UILabel MapName = obj.transform.Find("MapName").GetComponent<UILabel>();
		MapName.text = Singleton<StringManager>.Instance.GetString(string.Format("ItemFalling_{0}",shopType));
		EventDelegate.Add(obj.GetComponent<UIButton>().onClick, () =>
		{
			// Type 6 is handled apart from the other shop types: it goes to the guild lobby only
			// when guildInfo is non-null, and otherwise shows the "GuildAlert_8" alert for 1
			// second. Other types open UIShopPopup with the type cast to ShopEnum, leaving the
			// get-way popup open.
			if (shopType != 6)
			{
				GUIPopupManager.Instance.CreatePopup<UIShopPopup>(null, (ShopEnum)(int)shopType, false, false, 0);
			}
            else if (MainCtroller._instance.guildManager.guildInfo != null)
			{
                GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
                GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, true, null, false, false);

			}
			else
			{
				Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("GuildAlert_8"), 1f, 20);
			}
		});

	}

	/// <summary>
	/// The label is always set, but only ids 3, 7, 8, 9 and 10 get a click handler; any other id
	/// yields an item that does nothing when clicked.
	/// </summary>
	private void OtherItem(GameObject obj, uint id)
	{
		UILabel MapName = obj.transform.Find("MapName").GetComponent<UILabel>();
		MapName.text = Singleton<StringManager>.Instance.GetString(string.Format("ItemFalling_{0}", id));
		switch (id)
		{
		case 3:
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, RogueLikeClick);
			break;
		case 7:
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, DispatchClick);
			break;
		case 8:
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, EquipComposeClick);
			break;
		case 9:
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, HeroLStarClick);
			break;
		case 10:
			EventDelegate.Add(obj.GetComponent<UIButton>().onClick, DrawCardClick);
			break;
		}
	}

	private void RogueLikeClick()
	{
        GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
        GameUIManager.mInstance.ChangeSession<UIRogueLikePanel>(null, true, null, false, false);
	}

	private void DispatchClick()
	{
        GameUIManager.mInstance.ChangeSession<UIDispatchPanel>(null, true,null,true,true);
		GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
	}

	private void EquipComposeClick()
	{
        // Passes the bag manager's currently shown item into the compose panel, so that value must
        // be set before this click.
        GameUIManager.mInstance.ChangeSession<UIGoodsComposePanel>(null,true,MainCtroller._instance.bagManager.currentShowItem,true,true);
        GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
	}

	private void HeroLStarClick()
	{
	}

	private void DrawCardClick()
	{
        GameUIManager.mInstance.ChangeSession<UIDrawCardsPanel>(null, true,null,true,true);
        GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
	}
}

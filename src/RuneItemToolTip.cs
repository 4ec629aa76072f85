/*
 * Fills a rune tooltip popup from one item record. Init binds child widgets once, stores the item
 * and its table row, then RefreshShow sets the name, icon and quality sprite, asks the rune
 * manager to fill the property grid, toggles the equip and unequip buttons and appends
 * hero-exclusive rows. Selection state such as the current hero, slot index and slot flag is read
 * from MainCtroller._instance.runeManager. Each button handler sends a request or opens the
 * intensify session, then hides the popup.
 */
using System;
using UnityEngine;

/// <summary>
/// 符文详情
/// </summary>
public class RuneItemToolTip : MonoBehaviour
{
	UILabel runeName;
	UIGrid propertyGrid;
	UIScrollView propertyScroll;
	UIButton intensifyBtn;
	UIButton uninstallBtn;
	UIButton equippedBtn;
	GameObject propertyLabel;
	GameObject mFadeBG;
	UISprite mRuneIcon;//符文ICON
	UISprite mRuneOrder;//符文品质

	PublicMessage.msgItemInfo curItem;
	cylemex.GOODSITEM_INFO curIteminfo;

	/// <summary>
	/// Holds the value RefreshProperty returned; exclusive-row tinting starts at this child index,
	/// so earlier rows keep their color.
	/// </summary>
	private int mCount;
    public void Init(PublicMessage.msgItemInfo itemInfo)
    {
        // InitObject runs before the null check, so a null itemInfo still binds widgets but keeps
        // the previous curItem and curIteminfo.
        InitObject();
		if (itemInfo != null) {
			curItem = itemInfo;
			curIteminfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID (itemInfo.u_itemid);
		}
        RefreshShow(itemInfo);
    }

    private void InitObject()
    {
		// runeName serves as the already-bound flag; binding again would add a second click
		// handler to each button and to FadeBG.
		if (runeName != null)
			return;
		runeName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name");
		propertyGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
		propertyScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll View");
		intensifyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Intensify");
		EventDelegate.Add(intensifyBtn.onClick, new EventDelegate.Callback(() => { OnGOIntensifyPanelClick(); }));
		uninstallBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Uninstall");
		EventDelegate.Add(uninstallBtn.onClick, new EventDelegate.Callback(() => { OnUninstallRuneClick(); }));
		equippedBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Equipped");
		EventDelegate.Add(equippedBtn.onClick, new EventDelegate.Callback(() => { OnEquipRuneClick(); }));
		propertyLabel = ResourcesLoader.Load<GameObject>("RunePanel/RuneToolTipLabel");
		mFadeBG = GameUtils.FindDeepChild(gameObject,"FadeBG").gameObject;
		UIEventListener.Get(mFadeBG).onClick += OnClosePopupClicked;

		Transform mRuneItem = GameUtils.FindDeepChild(gameObject, "RuneItem");
		mRuneIcon  =  mRuneItem.Find("Icon").GetComponent<UISprite>();
		mRuneOrder = mRuneItem.Find("Quality").GetComponent<UISprite>();
	}

	public void RefreshShow(PublicMessage.msgItemInfo info)
	{
		RefreshName();
		RefreshLevel();
		// RefreshProperty fills propertyGrid using the label prefab; its return value becomes the
		// first index that the exclusive block recolors.
		mCount = MainCtroller._instance.runeManager.RefreshProperty(curItem,curIteminfo, propertyGrid, propertyLabel);
		RefreshBtnShow();
		RefreshmExclusiveLabel ();
	}

	/// <summary>
	/// 刷新英雄专属属性
	/// </summary>
	private void RefreshmExclusiveLabel()
	{
		// An aim of 0 skips the block. Otherwise the skill named by camp_ef gives semicolon lists
		// parsed to int, and the values list needs at least as many entries as the natures list.
		if (curIteminfo.aim != 0)
        {
			cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(curIteminfo.camp_ef);
			int[] buffNatures = Array.ConvertAll<string, int>(skillInfo.buff_nature.Split(';'), int.Parse);
			int[] buffValues = Array.ConvertAll<string, int>(skillInfo.buff_nature_value.Split(';'), int.Parse);
			// Starting at -1 adds a header row first. For example, natures "2;5" with values
			// "30;-10" add the header, then GetSkillType(2)+"+30", then GetSkillType(5)+"-10".
			for (int i = -1; i < buffNatures.Length;i++)
			{
				UILabel label = NGUITools.AddChild(propertyGrid.gameObject,propertyLabel).GetComponent<UILabel>();
				if (i == -1)
				{
					label.text = "英雄专属属性";
				}
				else if (skillInfo.buff_from == 1)
				{
					string s = string.Empty;
					if (buffValues[i] >= 0)
						s = "+" + buffValues[i];
					else
						s = buffValues[i].ToString();
					label.text = GetSkillType(buffNatures[i]) + s;
				}
				else
				{
					// Rows are still added in this branch but keep the prefab's own text.
					Debug.Log("附加或总属性");
				}
			}
			// Rows turn green when the rune sits on a hero and the selected hero's heromutex
			// equals aim, and black otherwise.
			if (curItem.u_equipherouid != 0 && curIteminfo.aim == Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(MainCtroller._instance.runeManager.mHeroItemInfo.u_heroid).heromutex)
            {
				for (int i = mCount; i < propertyGrid.transform.childCount;i++)
				{
					propertyGrid.GetChild(i).GetComponent<UILabel>().color = Color.green;
				}
			}
			else
			{
				for (int i = mCount; i < propertyGrid.transform.childCount; i++)
				{
					propertyGrid.GetChild(i).GetComponent<UILabel>().color = Color.black;
				}
			}
		}
		// Makes the grid lay out its children again, including the rows added here.
		propertyGrid.repositionNow = true;
	}

	/// <summary>
	/// 获得元素类型
	/// </summary>
	private string GetSkillType(int part)
	{
		string partStr = string.Empty;
		// Ids 1 to 16 map to attribute names; 0 or any other id gives an empty string, so the row
		// shows only the signed value.
		switch (part)
		{
			case 0:
				break;
			case 1:
				partStr = "生命值";
				break;
			case 2:
				partStr = "物攻";
				break;
			case 3:
				partStr = "魔攻";
				break;
			case 4:
				partStr = "物防";
				break;
			case 5:
				partStr = "魔防";
				break;
			case 6:
				partStr = "命中";
				break;
			case 7:
				partStr = "闪避";
				break;
			case 8:
				partStr = "暴击率";
				break;
			case 9:
				partStr = "暴击伤害";
				break;
			case 10:
				partStr = "免暴概率";
				break;
			case 11:
				partStr = "真实伤害";
				break;
			case 12:
				partStr = "技能伤害固定值";
				break;
			case 13:
				partStr = "能量值";
				break;
			case 14:
				partStr = "吸血";
				break;
			case 15:
				partStr = "技能buff固定值";
				break;
			case 16:
				partStr = "能量值增加";
				break;
		}
		return partStr;
	}



	private void RefreshBtnShow()
	{
		// Shows only one of unequip and equip; the intensify button is left as it is.
		if (MainCtroller._instance.runeManager.IsSlotPosition)
		{
			uninstallBtn.gameObject.SetActive(true);
			equippedBtn.gameObject.SetActive(false);
		}
		else
		{
			equippedBtn.gameObject.SetActive(true);
			uninstallBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 刷新符文名称
	/// </summary>
	private void RefreshName ()
	{
		runeName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(curIteminfo.name_str);
		mRuneOrder.spriteName = GameUtils.RuneOrderSpriteName(curIteminfo.order);
		mRuneIcon.spriteName = curIteminfo.icon;
	}

	/// <summary>
	/// 刷新符文等级
	/// </summary>
	private void RefreshLevel ()
	{

	}

	/// <summary>
	/// 装备按钮点击事件
	/// </summary>
	private void OnEquipRuneClick ()
	{
		// The third argument is 1 here and 0 for unequip; hero id and slot index are read from
		// runeManager at click time.
		MainCtroller._instance.runeManager.RuneEquipRequest(MainCtroller._instance.runeManager.mHeroItemInfo.u_uniqueid, curItem, 1, MainCtroller._instance.runeManager.mRuneSlotPartIndex);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// 卸载按钮点击事件
	/// </summary>
	private void OnUninstallRuneClick ()
	{
		MainCtroller._instance.runeManager.RuneEquipRequest(MainCtroller._instance.runeManager.mHeroItemInfo.u_uniqueid, curItem, 0, MainCtroller._instance.runeManager.mRuneSlotPartIndex);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// 进入强化界面
	/// </summary>
	void OnGOIntensifyPanelClick ()
	{
		// Hands curItem to the intensify session before hiding this popup.
		GameUIManager.mInstance.ChangeSession<UIRuneIntensifyPanel>(null, true, curItem);
		this.gameObject.SetActive(false);
	}

	private void OnClosePopupClicked(GameObject go)
	{
		// Only closing through the background clears mRuneItemInfo; the other handlers hide the
		// popup without clearing it.
		MainCtroller._instance.runeManager.mRuneItemInfo = null;
		this.gameObject.SetActive(false);
	}
}

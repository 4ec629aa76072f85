/*
 * Lets the player choose how many of one item stack to sell, then sends that sale to the bag
 * manager. OnInit reads the item from a msgItemInfo message, looks up its table entry, finds the
 * child widgets, wires the handlers, fills in the icon and count, and hides the plus and minus
 * buttons for bag types 1 and 4. The chosen quantity lives only as text in the input field. Single
 * clicks, held buttons and typed edits all clamp it to the range 1 to u_count.
 */
using PublicMessage;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class UISellItemPopup : GUIPopupBase
{
	private UIButton backBtn;

	private UIButton sellCountAdd;

	private UIButton sellCountMinus;

	private UIInput sellCountInput;

	private UIButton sellBtn;

	private UILabel itemCountLabel;

	private UISprite itemBoard;

	private UISprite itemIcon;

	private msgItemInfo currentItem;

	private GOODSITEM_INFO currentItemInfo;

	public override void OnInit(object message = null)
	{
		base.OnInit(message);
		// A message that is not a msgItemInfo gives null here, and the lookup on the next line
		// then throws.
		currentItem = (message as msgItemInfo);
		currentItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(currentItem.u_itemid);
		// InitObject must run first, because the later calls use the widgets it finds.
		InitObject();
		EventAdd();
		InitItem();
		HideAddAndMinusBtn();
	}

	private void InitObject()
	{
		backBtn = base.transform.Find("Sell_BackBtn").GetComponent<UIButton>();
		sellCountAdd = base.transform.Find("SellCountAddBtn").GetComponent<UIButton>();
		sellCountMinus = base.transform.Find("SellCountMinusBtn").GetComponent<UIButton>();
		sellCountInput = base.transform.Find("Sell_Count").GetComponent<UIInput>();
		sellBtn = base.transform.Find("Sell_Btn").GetComponent<UIButton>();
		itemBoard = GameUtils.FindDeepChild(base.gameObject, "Board").GetComponent<UISprite>();
		itemCountLabel = GameUtils.FindDeepChild(base.gameObject, "Consumable_Lable").GetComponent<UILabel>();
		itemIcon = GameUtils.FindDeepChild(base.gameObject, "Consumable_Icon").GetComponent<UISprite>();
	}

	private void HideAddAndMinusBtn()
	{
		if (currentItemInfo.bag_type == 1u || currentItemInfo.bag_type == 4u)
		{
			sellCountAdd.gameObject.SetActive(value: false);
			sellCountMinus.gameObject.SetActive(value: false);
		}
	}

	private void EventAdd()
	{
		EventDelegate.Add(backBtn.onClick, BackClick);
		EventDelegate.Add(sellCountAdd.onClick, CountAdd);
		EventDelegate.Add(sellCountMinus.onClick, CountMinus);
		EventDelegate.Add(sellBtn.onClick, SellClick);
		EventDelegate.Add(sellCountInput.onChange, InputCount);
		UIEventListener.Get(sellCountAdd.gameObject).onPress = AddCountPress;
		UIEventListener.Get(sellCountMinus.gameObject).onPress = MinusCountPress;
	}

	private void InitItem()
	{
		itemCountLabel.text = currentItem.u_count.ToString();
		itemBoard.spriteName = GameUtils.QualitySpriteNameById(currentItem.u_itemid);
		itemIcon.spriteName = currentItemInfo.icon;
	}

	private void CountAdd()
	{
		// int.Parse throws if the field holds non-numeric text. Example: with value "3" and
		// u_count 3, Clamp(4, 1, 3) leaves the value at "3".
		sellCountInput.value = Mathf.Clamp(int.Parse(sellCountInput.value) + 1, 1, currentItem.u_count).ToString();
	}

	private void CountMinus()
	{
		sellCountInput.value = Mathf.Clamp(int.Parse(sellCountInput.value) - 1, 1, currentItem.u_count).ToString();
	}

	private void AddCountPress(GameObject go, bool isPress)
	{
		if (isPress)
		{
			// A held button steps the count again every 0.1 seconds after a 0.5-second delay,
			// until release cancels it. The string must match the method name.
			InvokeRepeating("CountAdd", 0.5f, 0.1f);
		}
		else
		{
			CancelInvoke("CountAdd");
		}
	}

	private void MinusCountPress(GameObject go, bool isPress)
	{
		if (isPress)
		{
			InvokeRepeating("CountMinus", 0.5f, 0.1f);
		}
		else
		{
			CancelInvoke("CountMinus");
		}
	}

	private void InputCount()
	{
		if (sellCountInput.value == string.Empty)
		{
			sellCountInput.value = "1";
		}
		// Example: typing "0" becomes "1", and with u_count 5, typing "9" becomes "5".
		if (int.Parse(sellCountInput.value) < 1)
		{
			sellCountInput.value = 1.ToString();
		}
		if (int.Parse(sellCountInput.value) > currentItem.u_count)
		{
			sellCountInput.value = currentItem.u_count.ToString();
		}
	}

	private void SellClick()
	{
		List<ulong> list = new List<ulong>();
		list.Add(currentItem.u_uniqueid);
		List<uint> list2 = new List<uint>();
		list2.Add(uint.Parse(sellCountInput.value));
		MainCtroller._instance.bagManager.SaleItemRequest(list, list2);
	}

	public void BackClick()
	{
		GUIPopupManager.Instance.ClosePopUp<UISellItemPopup>("UISellItemPopup");
	}

	public override void PreClose()
	{
	}
}

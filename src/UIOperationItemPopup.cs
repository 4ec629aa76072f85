/*
 * Lets the player pick a quantity of one item, then passes that quantity to the use or sell
 * callback that the caller supplied. OnInit reads the OperationItemData message and looks up the
 * item's info. It then finds the child widgets by name, wires the button and input events, and
 * shows the item. The plus and minus buttons, hold-to-repeat and input checks keep the count
 * between 1 and the item's u_count.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationItemPopup : GUIPopupBase
{
    private UIButton backBtn;
    private UIButton countAdd;
    private UIButton countMinus;
    private UIInput countInput;
    private UIButton confirmBtn;

    private GameObject itemPar;
    private OperationItemData itemData;
    private cylemex.GOODSITEM_INFO currentItemInfo;

    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        itemData = message as OperationItemData;
        // The message must be an OperationItemData with currentItem set, because the as cast
        // yields null for any other type and this line would throw.
        currentItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemData.currentItem.u_itemid);

        // InitObject must run before EventAdd, since the handlers attach to the widgets it finds.
        InitObject();
        EventAdd();
        InitItem();
    }

    void InitObject()
    {
        backBtn = transform.Find("BackBtn").GetComponent<UIButton>();
        countAdd = transform.Find("CountAddBtn").GetComponent<UIButton>();
        countMinus = transform.Find("CountMinusBtn").GetComponent<UIButton>();
        countInput = transform.Find("Count").GetComponent<UIInput>();
        confirmBtn = transform.Find("ConfirmBtn").GetComponent<UIButton>();

        itemPar = transform.Find("Item").gameObject;
    }

    void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(countAdd.onClick, CountAdd);
        EventDelegate.Add(countMinus.onClick, CountMinus);
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
        EventDelegate.Add(countInput.onChange, InputCount);

        // A tap raises onClick once, and holding the button starts the repeat in AddCountPress.
        UIEventListener.Get(countAdd.gameObject).onPress = AddCountPress;
        UIEventListener.Get(countMinus.gameObject).onPress = MinusCountPress;
    }

    void InitItem()
    {
        CommonGoodsItem item = CommonGoodsItem.CreatItem(itemPar, Vector3.zero, 1f, false, null);
        item.RefreshItem(itemData.currentItem);
    }

    void CountAdd()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The sum is clamped as a float, so with u_count 5, "3" becomes "4" and "5" stays "5".
        countInput.value = Mathf.Clamp((float)(int.Parse(countInput.value) + 1), 1f, (float)itemData.currentItem.u_count).ToString();
    }

    void CountMinus()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        countInput.value = Mathf.Clamp((float)(int.Parse(countInput.value) - 1), 1f, (float)itemData.currentItem.u_count).ToString();
    }

    void AddCountPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            // The method is invoked by its name string, so renaming CountAdd stops the repeat
            // without a compile error.
            InvokeRepeating("CountAdd", 0.5f, 0.1f);
        }
        else
        {
            CancelInvoke("CountAdd");
        }
    }

    void MinusCountPress(GameObject go, bool isPress)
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

    void InputCount()
    {
        // This empty check must come before int.Parse, which throws on "". With u_count 10, "0"
        // becomes "1" and "12" becomes "10".
        if (countInput.value == string.Empty)
        {
            countInput.value = "1";
        }
        if (int.Parse(countInput.value) < 1)
        {
            countInput.value = 1.ToString();
        }
        if (int.Parse(countInput.value) > itemData.currentItem.u_count)
        {
            countInput.value = itemData.currentItem.u_count.ToString();
        }
    }

    void ConfirmClick()
    {
        // If both callbacks are set, both fire with the same count.
        if (itemData.useEvent != null)
        {
            itemData.useEvent(uint.Parse(countInput.value));
        }
        if (itemData.sellEvent != null)
        {
            // The sell callback takes parallel lists; here each holds one entry.
            List<ulong> ids = new List<ulong>();
            ids.Add(itemData.currentItem.u_uniqueid);
            List<uint> counts = new List<uint>();
            counts.Add(uint.Parse(countInput.value));
            itemData.sellEvent(ids, counts);
        }
        BackClick();
    }

    void BackClick()
    {
        GUIPopupManager.Instance.ClosePopUp<UIOperationItemPopup>("UIOperationItemPopup");
    }

    public override void PreClose()
    {
    }
}

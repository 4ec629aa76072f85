using System.Collections.Generic;
using UnityEngine;
using PublicMessage;

/// <summary>
/// 装备分解界面: the equipment no hero wears, filtered by quality, to pick into the decompose slots
/// (a pick fills the first empty slot; a slot or a picked item tapped again puts it back). Fast
/// into fills the slots from the shown list; decompose asks for confirmation (UIIsDecomposePopup),
/// whose confirm sends the request through MainCtroller's equipManager. After the reply
/// (EquipDecomposeResponse) the slots empty and the list is rebuilt.
/// </summary>
public class UIEquipDecomposePanel : GameUISession
{
    private UIButton backBtn;
    private UIButton fastIntoBtn;
    private UIButton decomposeBtn;
    private UIGrid selectEquipGrid;
    private UIToggle allQuality;
    private UIToggle redQuality;
    private UIToggle orangeQuality;
    private UIToggle purpleQuality;
    private UIToggle blueQuality;
    private UIToggle greenQuality;
    private UIToggle whiteQuality;
    private UILabel equipChooseLabel;
    private GameObject equipGridObj;
    private CommonGoodsGrid equipGrid;
    private UIDragScrollView bgDrag;

    /// <summary>
    /// 0 means all qualities; 1 to 6 white to red.
    /// </summary>
    private uint currentOrder;
    /// <summary>
    /// Slot index (a child of the slot grid) to the equipment in it; null marks an empty slot.
    /// </summary>
    private Dictionary<int, msgItemInfo> selectEquips = new Dictionary<int, msgItemInfo>();
    /// <summary>
    /// The equipment listed under the current filter, in grid order.
    /// </summary>
    private List<msgItemInfo> showList = new List<msgItemInfo>();

    protected override void OnPostLoadGUI(object data = null)
    {
        Singleton<EventManager>.Instance.AddEventListener(EventId.EquipDecomposeResponse, HandleDecomposeResponse);
        InitObject();
        InitSelectDic();
        EventAdd();
        // The handlers are bound first, so this fills the list through the all toggle's onChange.
        allQuality.Set(true);
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        fastIntoBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "FastIntoBtn", true);
        decomposeBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DecomposeBtn", true);
        selectEquipGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "EquipDisplayGrid", true);
        allQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "AllQualityToggle", true);
        redQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "RedQualityToggle", true);
        orangeQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "OrangeQualityToggle", true);
        purpleQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "PurpleQualityToggle", true);
        blueQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "BlueQualityToggle", true);
        greenQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "GreenQualityToggle", true);
        whiteQuality = GameUtils.FindDeepChild<UIToggle>(gameObject, "WhiteQualityToggle", true);
        equipChooseLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "EquipChooseTitle", true);
        equipGridObj = GameUtils.FindDeepChild(gameObject, "EquipChooseGrid").gameObject;
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag", true);

        // The grid is added at runtime, so its layout is set here: four items to a line.
        equipGrid = equipGridObj.AddComponent<CommonGoodsGrid>();
        equipGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        equipGrid.maxPerLine = 4;
        equipGrid.cellWidth = 116f;
        equipGrid.cellHeight = 116f;
        equipGrid.gapWidth = 8f;
        equipGrid.gapHeight = 8f;
        equipGrid.xOffset = 58f;
        equipGrid.yOffset = 58f;
        equipGrid.bgScrollView = bgDrag;
    }

    private void InitSelectDic()
    {
        selectEquips.Clear();
        for (int i = 0; i < selectEquipGrid.transform.childCount; i++)
        {
            selectEquips.Add(i, null);
        }
    }

    private void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(fastIntoBtn.onClick, FastIntoClick);
        EventDelegate.Add(decomposeBtn.onClick, DecomposeClick);
        // onChange fires for the toggle turning off too; only the one turning on rebuilds.
        EventDelegate.Add(allQuality.onChange, () => ToggleChange(allQuality, 0));
        EventDelegate.Add(redQuality.onChange, () => ToggleChange(redQuality, 6));
        EventDelegate.Add(orangeQuality.onChange, () => ToggleChange(orangeQuality, 5));
        EventDelegate.Add(purpleQuality.onChange, () => ToggleChange(purpleQuality, 4));
        EventDelegate.Add(blueQuality.onChange, () => ToggleChange(blueQuality, 3));
        EventDelegate.Add(greenQuality.onChange, () => ToggleChange(greenQuality, 2));
        EventDelegate.Add(whiteQuality.onChange, () => ToggleChange(whiteQuality, 1));
    }

    private void ToggleChange(UIToggle toggle, uint order)
    {
        if (toggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
            currentOrder = order;
            RefreshEquipList();
        }
    }

    /// <summary>
    /// The unworn equipment of the current quality, lowest first.
    /// </summary>
    private void RefreshEquipList()
    {
        equipGrid.ClearData();
        List<msgItemInfo> equips = MainCtroller._instance.GetAllGoodsList((uint)GoodsType.equip, true);
        showList = MainCtroller._instance.equipManager.GetSortEquipList(equips, currentOrder, false);
        if (showList.Count <= 0)
        {
            equipGrid.ClearGridItem();
        }
        for (int i = 0; i < showList.Count; i++)
        {
            CommonGoodsData data = new CommonGoodsData((uint)i, 0.8f, false, EquipItemClick);
            data.itemInfo = showList[i];
            data.isSelect = selectEquips.ContainsValue(showList[i]);
            equipGrid.AddData(data);
        }
        equipGrid.SetFocus(0, 0.02f);
        RefreshChooseLabel();
    }

    /// <summary>
    /// "picked/total" for the current quality.
    /// </summary>
    private void RefreshChooseLabel()
    {
        int chooseCount = showList.FindAll(s => selectEquips.ContainsValue(s)).Count;
        equipChooseLabel.text = string.Format("{0}/{1}", chooseCount, showList.Count);
    }

    /// <summary>
    /// 待分解装备点击: picks it into the first empty slot, or puts it back.
    /// </summary>
    private void EquipItemClick(CommonGoodsItem goodsItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        msgItemInfo item = goodsItem.msgItem;
        if (selectEquips.ContainsValue(item))
        {
            RemoveSelect(item);
        }
        else if (!AddSelect(item))
        {
            Singleton<AlertManager>.Instance.DelayAlert("分解栏已满");
            return;
        }
        RefreshSelect();
    }

    private bool AddSelect(msgItemInfo item)
    {
        foreach (int key in selectEquips.Keys)
        {
            if (selectEquips[key] == null)
            {
                selectEquips[key] = item;
                return true;
            }
        }
        return false;
    }

    private void RemoveSelect(msgItemInfo item)
    {
        foreach (int key in selectEquips.Keys)
        {
            if (selectEquips[key] == item)
            {
                selectEquips[key] = null;
                return;
            }
        }
    }

    /// <summary>
    /// Redraws the slots and the picked marks of the list.
    /// </summary>
    private void RefreshSelect()
    {
        RefreshSelectGrid();
        for (int i = 0; i < equipGrid.mDatas.Count; i++)
        {
            CommonGoodsData data = equipGrid.mDatas[i] as CommonGoodsData;
            bool state = selectEquips.ContainsValue(data.itemInfo);
            if (data.isSelect != state)
            {
                data.isSelect = state;
                data.isRefresh = true;
                equipGrid.RefreshData(data.GetID(), data, true);
            }
        }
        RefreshChooseLabel();
    }

    /// <summary>
    /// Child 0 of each slot is its frame; child 1, when there, the equipment in it.
    /// </summary>
    private void RefreshSelectGrid()
    {
        foreach (KeyValuePair<int, msgItemInfo> pair in selectEquips)
        {
            Transform slot = selectEquipGrid.transform.GetChild(pair.Key);
            if (slot.childCount > 1)
            {
                NGUITools.Destroy(slot.GetChild(1).gameObject);
            }
            if (pair.Value == null)
            {
                continue;
            }
            CommonGoodsItem goodsItem = CommonGoodsItem.CreatItem(slot.gameObject, Vector3.zero, 0.8f, false, SelectItemClick);
            if (goodsItem != null)
            {
                goodsItem.RefreshItem(pair.Value);
            }
        }
    }

    /// <summary>
    /// 分解栏点击: puts the equipment back.
    /// </summary>
    private void SelectItemClick(CommonGoodsItem goodsItem)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        RemoveSelect(goodsItem.msgItem);
        RefreshSelect();
    }

    /// <summary>
    /// 快速放入: the shown equipment, in list order, until the slots are full.
    /// </summary>
    private void FastIntoClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        foreach (msgItemInfo item in showList)
        {
            if (selectEquips.ContainsValue(item))
            {
                continue;
            }
            if (!AddSelect(item))
            {
                break;
            }
        }
        RefreshSelect();
    }

    /// <summary>
    /// 分解: the confirmation popup with the unique ids of the picked equipment.
    /// </summary>
    private void DecomposeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        List<ulong> uids = new List<ulong>();
        foreach (msgItemInfo item in selectEquips.Values)
        {
            if (item != null)
            {
                uids.Add(item.u_uniqueid);
            }
        }
        if (uids.Count <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("请放入分解装备");
            return;
        }
        GUIPopupManager.Instance.CreatePopup<UIIsDecomposePopup>(null, uids);
    }

    private void HandleDecomposeResponse()
    {
        InitSelectDic();
        RefreshSelectGrid();
        RefreshEquipList();
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.EquipDecomposeResponse, HandleDecomposeResponse);
    }
}

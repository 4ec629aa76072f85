/*
 * Lets the player pick equipment for strengthening from a grid filtered by quality. On load it
 * looks up its widgets, builds the grid and shows the equipment manager's material tool. It then
 * wires the quality toggles and selects "all" to fill the grid. Each toggle rebuilds the grid from
 * the sorted equipment list, and a click on an item hands that item to the equipment manager. The
 * back button leaves the session and hides the material tool again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 强化材料选择界面
/// </summary>
public class UIEquipLevelChoosePopup : GameUISession
{
    private UIButton backBtn; //返回按钮
    private GameObject gridObj; //装备显示划
    private CommonGoodsGrid goodsGrid; //装备显示网格
    private UIDragScrollView bgDrag; //仅显示背包界面后，屏蔽其他
    private UIToggle allQuality; //全部品质
    private UIToggle redQuality; //红色品质
    private UIToggle orangeQuality; //橙色品质
    private UIToggle purpleQuality; //紫色品质
    private UIToggle blueQuality; //蓝色品质
    private UIToggle greenQuality; //绿色品质
    private UIToggle whiteQuality; //白色品质
    private GameObject equipPrefabs; //装备预制

    /// <summary>
    /// 加载GUI完成后
    /// </summary>
    /// <param name="data"></param>
    protected override void OnPostLoadGUI(object data = null)
    {      
        // InitObject must run first, because EventAdd reads the button and toggle fields it fills.
        // Selecting "all" comes after both, so the change reaches a handler that is already
        // registered.
        InitObject(); //初始化参数
        EventAdd(); //事件添加

        //默认选中全部
        allQuality.Set(true);
    }

    //初始化参数
    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild(this.gameObject, "ChooseBackBtn").GetComponent<UIButton>();
        gridObj = GameUtils.FindDeepChild(this.gameObject, "EquipChooseGrid").gameObject;
        allQuality = GameUtils.FindDeepChild(this.gameObject, "AllQualityToggle").GetComponent<UIToggle>();
        redQuality = GameUtils.FindDeepChild(this.gameObject, "RedQualityToggle").GetComponent<UIToggle>();
        orangeQuality = GameUtils.FindDeepChild(this.gameObject, "OrangeQualityToggle").GetComponent<UIToggle>();
        purpleQuality = GameUtils.FindDeepChild(this.gameObject, "PurpleQualityToggle").GetComponent<UIToggle>();
        blueQuality = GameUtils.FindDeepChild(this.gameObject, "BlueQualityToggle").GetComponent<UIToggle>();
        greenQuality = GameUtils.FindDeepChild(this.gameObject, "GreenQualityToggle").GetComponent<UIToggle>();
        whiteQuality = GameUtils.FindDeepChild(this.gameObject, "WhiteQualityToggle").GetComponent<UIToggle>();
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(this.gameObject, "BgDrag", true);
        equipPrefabs = ResourcesLoader.Load<GameObject>("Prefabs/EquipItem");

        // Cells are 150 by 150 with 10-unit gaps, laid out vertically with six per line.
        goodsGrid = gridObj.AddComponent<CommonGoodsGrid>();
        goodsGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        goodsGrid.maxPerLine = 6;
        goodsGrid.cellHeight = 150f;
        goodsGrid.cellWidth = 150f;
        goodsGrid.yOffset = 80f;
        goodsGrid.xOffset = 95f;
        goodsGrid.gapWidth = 10;
        goodsGrid.gapHeight = 10;

        //显示强化界面
        MainCtroller._instance.equipManager.ShowMaterialTool();
    }

    //事件添加
    private void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, new EventDelegate.Callback(BackClick));
        // Each toggle passes its own order to RefreshScroll: 0 for all, then 1 for white rising to
        // 6 for red.
        EventDelegate.Add(allQuality.onChange, delegate { RefreshScroll(allQuality, 0); });
        EventDelegate.Add(redQuality.onChange, delegate { RefreshScroll(redQuality, 6); });
        EventDelegate.Add(orangeQuality.onChange, delegate { RefreshScroll(orangeQuality, 5); });
        EventDelegate.Add(purpleQuality.onChange, delegate { RefreshScroll(purpleQuality, 4); });
        EventDelegate.Add(blueQuality.onChange, delegate { RefreshScroll(blueQuality, 3); });
        EventDelegate.Add(greenQuality.onChange, delegate { RefreshScroll(greenQuality, 2); });
        EventDelegate.Add(whiteQuality.onChange, delegate { RefreshScroll(whiteQuality, 1); });
    }

    //刷新背包数据
    private void RefreshScroll(UIToggle toggle, uint order)
    {
        // A toggle also reports a change when it turns off, and that case is ignored here. Only
        // the toggle turning on rebuilds the grid.
        if (toggle.value)
        {
            try
            {
                // Old data is cleared first so items from the previous quality do not remain.
                goodsGrid.ClearData();
                List<PublicMessage.msgItemInfo> equipList = MainCtroller._instance.equipManager.GetSortEquipList(MainCtroller._instance.mEquipGoodsList, order, true);
                // With no list, the grid items are cleared as well and nothing is added.
                if (equipList == null)
                {
                    goodsGrid.ClearGridItem();
                    return;
                }
               
                for (int i = 0; i < equipList.Count; i++)
                {
                    // Each item takes its list index as its first argument and ItemClick as its
                    // click callback.
                    CommonGoodsData item = new CommonGoodsData((uint)i, 1f, false, new VoidCallBack(ItemClick));
                    item.itemInfo = equipList[i];
                    goodsGrid.AddData(item);
                }
                goodsGrid.SetFocus(0, 0.02f);
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the grid keeps whatever was added before it.
                Debug.Log(ex.Message);
            }
        }
    }

    //背包中道具点击
    private void ItemClick(CommonGoodsItem goodsItem)
    {
        // The clicked item's message goes to the manager as a strengthening material, and this
        // popup stays open.
        MainCtroller._instance.equipManager.AddLevelUpEquip(goodsItem.msgItem, true);
    }

    //返回按钮
    private void BackClick()
    {
        // Going back and hiding the material tool undo what loading this popup set up.
        GameUIManager.mInstance.GoBackSession();

        //隐藏强化界面
        MainCtroller._instance.equipManager.HideMaterialTools();
    }

    /// <summary>
    /// 摧毁GUI时的处理
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
    }
}

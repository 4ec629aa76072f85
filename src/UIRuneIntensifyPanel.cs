using System.Collections.Generic;
using UnityEngine;
using PublicMessage;
using cylemex;

/// <summary>
/// 符文强化界面, opened with the rune (msgItemInfo) to strengthen. Shows the rune, its level, its
/// experience against the level's need (the rune level table), its stats and the gold one
/// strengthening costs; below, the other runes no hero wears, to pick as material (a picked one is
/// shaded). Strengthen sends the picked runes; runeManager redraws this screen (RefreshShow) with
/// the new level after the reply.
/// </summary>
public class UIRuneIntensifyPanel : GameUISession
{
    private UIButton backBtn;
    private UIButton intensifyBtn;
    private UISprite runeIcon;
    private UISprite runeQuality;
    private UILabel runeName;
    private UILabel runeLevel;
    private UILabel runeExp;
    private UIGrid propertyGrid;
    private UILabel goldNum;
    private UILabel chooseLabel;
    private GameObject materialGridObj;
    private UIRuneInfoItemGrid materialGrid;
    private UIDragScrollView bgDrag;
    private GameObject propertyLabel;

    private msgItemInfo curRune;
    private GOODSITEM_INFO curRuneInfo;
    /// <summary>
    /// Unique ids of the runes picked as material.
    /// </summary>
    private List<ulong> selectMaterials = new List<ulong>();

    protected override void OnPostLoadGUI(object data = null)
    {
        curRune = data as msgItemInfo;
        if (curRune == null)
        {
            curRune = MainCtroller._instance.runeManager.mRuneItemInfo;
        }
        InitObject();
        EventAdd();
        RefreshShow();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        intensifyBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "IntensifyBtn", true);
        Transform runeItem = GameUtils.FindDeepChild(gameObject, "RuneItem");
        runeIcon = runeItem.Find("Icon").GetComponent<UISprite>();
        runeQuality = runeItem.Find("Quality").GetComponent<UISprite>();
        runeName = GameUtils.FindDeepChild<UILabel>(gameObject, "RuneName", true);
        runeLevel = GameUtils.FindDeepChild<UILabel>(gameObject, "RuneLevel", true);
        runeExp = GameUtils.FindDeepChild<UILabel>(gameObject, "RuneExp", true);
        propertyGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "PropertyGrid", true);
        goldNum = GameUtils.FindDeepChild<UILabel>(gameObject, "GoldNum", true);
        chooseLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ChooseLabel", true);
        materialGridObj = GameUtils.FindDeepChild(gameObject, "MaterialGrid").gameObject;
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag", true);
        propertyLabel = ResourcesLoader.Load<GameObject>("RunePanel/RuneToolTipLabel");

        // The grid is added at runtime, so its layout is set here: five runes to a line.
        materialGrid = materialGridObj.AddComponent<UIRuneInfoItemGrid>();
        materialGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        materialGrid.maxPerLine = 5;
        materialGrid.cellWidth = 110f;
        materialGrid.cellHeight = 110f;
        materialGrid.gapWidth = 8f;
        materialGrid.gapHeight = 8f;
        materialGrid.xOffset = 55f;
        materialGrid.yOffset = 55f;
        materialGrid.bgScrollView = bgDrag;
    }

    private void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(intensifyBtn.onClick, IntensifyClick);
    }

    /// <summary>
    /// 刷新界面: the rune as the bag now holds it, and the material list with nothing picked.
    /// </summary>
    public void RefreshShow()
    {
        if (curRune == null)
        {
            return;
        }
        msgItemInfo bagRune = MainCtroller._instance.GetItemInfoByUid(curRune.u_uniqueid);
        if (bagRune != null)
        {
            curRune = bagRune;
        }
        curRuneInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(curRune.u_itemid);
        selectMaterials.Clear();
        RefreshRune();
        RefreshMaterials();
        RefreshChoose();
    }

    private void RefreshRune()
    {
        if (curRuneInfo == null)
        {
            return;
        }
        runeName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(curRuneInfo.name_str);
        runeQuality.spriteName = GameUtils.RuneOrderSpriteName(curRuneInfo.order);
        runeIcon.spriteName = curRuneInfo.icon;
        runeLevel.text = "等级：" + curRune.u_level;

        RUNELEVEL levelRow = MainCtroller._instance.runeManager.GetRuneLevel(curRune.u_level);
        if (levelRow == null)
        {
            // No row for this level: the rune is at the top.
            runeExp.text = "MAX";
            goldNum.text = "0";
            goldNum.color = Color.white;
        }
        else
        {
            runeExp.text = string.Format("{0}/{1}", curRune.u_exp, levelRow.exp);
            uint gold = MainCtroller._instance.runeManager.GetUpgradeGold(curRune);
            goldNum.text = gold.ToString();
            goldNum.color = gold > MainCtroller._instance.m_UserInfo.u_gold ? Color.red : Color.white;
        }
        MainCtroller._instance.runeManager.RefreshProperty(curRune, curRuneInfo, propertyGrid, propertyLabel);
    }

    /// <summary>
    /// The other runes no hero wears, worst first, as material.
    /// </summary>
    private void RefreshMaterials()
    {
        materialGrid.ClearData();
        List<msgItemInfo> runes = MainCtroller._instance.GetAllGoodsList((uint)GoodsType.RUNE, true);
        runes.RemoveAll(r => r.u_uniqueid == curRune.u_uniqueid);
        runes.Sort(MainCtroller._instance.bagManager.SortByQualityAnti);
        if (runes.Count <= 0)
        {
            materialGrid.ClearGridItem();
            return;
        }
        for (int i = 0; i < runes.Count; i++)
        {
            materialGrid.AddData(new UIRuneInfoItemData(runes[i], i, 1f, false, MaterialClick));
        }
        materialGrid.SetFocusFirst();
    }

    private void RefreshChoose()
    {
        chooseLabel.text = "已选择：" + selectMaterials.Count;
    }

    /// <summary>
    /// 材料点击: picks the rune, or puts it back.
    /// </summary>
    private void MaterialClick(UIRuneInfoItem item)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        msgItemInfo rune = item.GetRuneDataInfo();
        bool isSelect = !selectMaterials.Contains(rune.u_uniqueid);
        if (isSelect)
        {
            selectMaterials.Add(rune.u_uniqueid);
        }
        else
        {
            selectMaterials.Remove(rune.u_uniqueid);
        }
        // The data keeps the shade too, so a redrawn cell shows it.
        item.GetRuneData().isShowShade = isSelect;
        item.RefreshFadeBg(isSelect);
        RefreshChoose();
    }

    /// <summary>
    /// 强化: needs at least one picked rune and a level below the top.
    /// </summary>
    private void IntensifyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        if (curRune == null)
        {
            return;
        }
        if (MainCtroller._instance.runeManager.GetRuneLevel(curRune.u_level) == null)
        {
            Singleton<AlertManager>.Instance.DelayAlert("符文已满级");
            return;
        }
        if (selectMaterials.Count <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("请选择强化材料");
            return;
        }
        // Held for a moment so a double tap does not send the request twice.
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(intensifyBtn.gameObject, 0.3F);
        MainCtroller._instance.runeManager.RuneUpgradeRequest(curRune, new List<ulong>(selectMaterials));
    }

    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
    }
}

/*
 * Drives a compose screen. The player picks a target item from a grid filtered by category tabs,
 * and the panel shows that item's name, type and properties on one page. A second page shows the
 * materials needed, with owned and needed counts, and the gold cost for a chosen quantity. The
 * chosen target is held in compoundManager.targetGoodsItem. HandleComposeRefresh copies it into
 * curGoods, resets the quantity to 1, then calls NeedRefresh to redraw the gold, target slot,
 * property page, material rows and grid highlights. Each of these reads curGoods and treats null
 * as "nothing chosen". StartInit must run before anything else, because every widget field is
 * looked up there, and OnPreDestroyGUI removes the event listener and clears the manager.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using cylemex;

public class UIGoodsComposePanel : GameUISession
{
    private GameObject targetGoods;  //被合成目标
    private GameObject materialBar;  //材料选择栏
    private UIButton minusNumBtn;
    private UIButton addNumBtn;
    private UIInput composeNum;
    private UILabel needGold;
    private UIButton composeBtn;   //合成按钮
    private UIGrid materialGrid; //材料列表
    private UILabel reminderLabel;
    /// <summary>
    /// Handed to the goods grid as its bgScrollView in InitGrid.
    /// </summary>
    private UIDragScrollView bgDrag;


    /// <summary>
    /// Scroll view that holds two pages, goodsProperty and composeBar. Its UICenterOnChild snaps to
    /// one page at a time.
    /// </summary>
    private GameObject goodsScroll;  
    private GameObject composeBar;  //合成栏
    private GameObject goodsProperty;  //物品属性栏 
    private UIButton leftChange;
    private UIButton rightChange;

    private UILabel goodsName;
    private UILabel goodsType;
    private GameObject goodsParent;  //物品
    private GameObject goodsPropertyItem; //物品属性
    private GameObject PropertyItem;
    private GameObject PropertyLabel;
    private UITable propertyTable;

    private UIToggle allPart;
    private UIToggle weaponPart;
    private UIToggle equipPart;
    private UIToggle accPart;
    private UIToggle specialPart;
    private UIToggle consumablePart;

    /// <summary>
    /// One red dot per category tab, shown or hidden from CheckRedDot with the same 0–5 part index
    /// as the matching toggle.
    /// </summary>
    private GameObject allRedDot;
    private GameObject weaponRedDot;
    private GameObject equipRedDot;
    private GameObject accRedDot;
    private GameObject specialRedDot;
    private GameObject consumableRedDot;

    /// <summary>
    /// Grid cell left highlighted by the last click, or null after a deselect. It is used only to
    /// refresh that cell's red dot.
    /// </summary>
    private CommonGoodsItem selectGoods;
    private CommonGoodsGrid goodsGrid;

    private UIButton backBtn;


    /// <summary>
    /// Prefab for one material row. MaterialNum adds or removes copies under materialGrid.
    /// </summary>
    GameObject materialObj;

    /// <summary>
    /// Copy of compoundManager.targetGoodsItem taken in HandleComposeRefresh. A null value puts
    /// every refresh method into its empty state.
    /// </summary>
    GOODSITEM_INFO curGoods;

    /// <summary>
    /// When opened from the bag, data is the chosen bag item. Its table entry becomes the manager's
    /// target, so the panel opens with that item selected, and SetFocus scrolls the grid to its ID.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        StartInit();
        // Registered after StartInit so that the handler never runs against unassigned widget
        // fields.
        Singleton<EventManager>.Instance.AddEventListener(EventId.EquipComposeRefresh, HandleComposeRefresh);
        if (data != null)    //如果从背包跳转过来
        {
            PublicMessage.msgItemInfo item = (PublicMessage.msgItemInfo)data;

            GOODSITEM_INFO goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(item.u_itemid);
             
            MainCtroller._instance.compoundManager.targetGoodsItem = goodsInfo;            
            HandleComposeRefresh();
            goodsGrid.SetFocus(goodsInfo.ID);
        }
        else
        {
            leftChange.gameObject.SetActive(false);
            RefreshReminder(true);
        }
    }

    /// <summary>
    /// InitObject has to come first, because EventBind and every later step dereference the fields
    /// it fills.
    /// </summary>
    void StartInit()
    {
        InitObject();
        EventBind();
        // Limits typed input to integers, which the uint.Parse calls on composeNum.value depend
        // on.
        composeNum.validation = UIInput.Validation.Integer;

        // Opens on the compose page with its collider off, so no drag can reach the property page
        // until RefreshProperty enables it for a real target.
        goodsScroll.GetComponent<UICenterOnChild>().CenterOn(composeBar.transform);
        composeBar.GetComponent<BoxCollider>().enabled = false;

        InitGrid();

        RefreshReminder(true);
        RefreshRedDot();
    }

    /// <summary>
    /// 初始化Obj
    /// </summary>
    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        targetGoods = GameUtils.FindDeepChild(gameObject, "TargetGoods").gameObject;
        materialBar = GameUtils.FindDeepChild(gameObject, "MaterialAddBar").gameObject;
        minusNumBtn = GameUtils.FindDeepChild(gameObject, "MinusNumBtn").GetComponent<UIButton>();
        addNumBtn = GameUtils.FindDeepChild(gameObject, "AddNumBtn").GetComponent<UIButton>();
        composeNum = GameUtils.FindDeepChild(gameObject, "ComposeNum").GetComponent<UIInput>();
        composeBtn = GameUtils.FindDeepChild(gameObject, "ComposeBtn").GetComponent<UIButton>();
        needGold = GameUtils.FindDeepChild(gameObject, "GoldNum").GetComponent<UILabel>();
        reminderLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReminderLabel");

        allPart = GameUtils.FindDeepChild(gameObject, "AllPartToggle").GetComponent<UIToggle>();
        weaponPart = GameUtils.FindDeepChild(gameObject, "WeaponPartToggle").GetComponent<UIToggle>();
        equipPart = GameUtils.FindDeepChild(gameObject, "EquipPartToggle").GetComponent<UIToggle>();
        accPart = GameUtils.FindDeepChild(gameObject, "AccPartToggle").GetComponent<UIToggle>();
        specialPart = GameUtils.FindDeepChild(gameObject, "SpecialPartToggle").GetComponent<UIToggle>();
        consumablePart = GameUtils.FindDeepChild<UIToggle>(gameObject, "ConsumableToggle");

        // The grid component is added at runtime rather than found on the prefab, so each load
        // gets a fresh CommonGoodsGrid.
        goodsGrid = GameUtils.FindDeepChild(gameObject, "EquipChooseGrid").gameObject.AddComponent<CommonGoodsGrid>();
        materialGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "MaterialGrid");
        materialObj = ResourcesLoader.Load<GameObject>("Furnace/MaterialObj");

        goodsScroll = GameUtils.FindDeepChild(gameObject, "TargetGoodsScroll").gameObject;
        composeBar = GameUtils.FindDeepChild(gameObject, "EquipComposeBar").gameObject;

        goodsName = GameUtils.FindDeepChild<UILabel>(gameObject, "GoodsName");
        goodsType = GameUtils.FindDeepChild<UILabel>(gameObject, "GoodsType");
        goodsParent = GameUtils.FindDeepChild(gameObject, "GoodsParent").gameObject;
        propertyTable = GameUtils.FindDeepChild<UITable>(gameObject, "PropertyTable");
        leftChange = GameUtils.FindDeepChild<UIButton>(gameObject, "LeftChange");
        rightChange = GameUtils.FindDeepChild<UIButton>(gameObject, "RightChange");
        bgDrag = GameUtils.FindDeepChild<UIDragScrollView>(gameObject, "BgDrag");

        goodsProperty = GameUtils.FindDeepChild(gameObject, "GoodsProperty").gameObject;

        allRedDot = GameUtils.FindDeepChild(gameObject, "AllRedDot").gameObject;
        weaponRedDot = GameUtils.FindDeepChild(gameObject, "WeaponRedDot").gameObject;
        equipRedDot = GameUtils.FindDeepChild(gameObject, "EquipRedDot").gameObject;
        accRedDot = GameUtils.FindDeepChild(gameObject, "AccRedDot").gameObject;
        specialRedDot = GameUtils.FindDeepChild(gameObject, "SpecialRedDot").gameObject;
        consumableRedDot = GameUtils.FindDeepChild(gameObject, "ConsumableRedDot").gameObject;

        goodsPropertyItem = ResourcesLoader.Load<GameObject>("ItemBag/GoodsPropertyItem");
        PropertyItem = ResourcesLoader.Load<GameObject>("Furnace/PropertyItem");
        PropertyLabel = ResourcesLoader.Load<GameObject>("Furnace/PropertyLabel");
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    void EventBind()
    {
        // Each toggle passes its part index 0–5, the same indexes RefreshRedDot uses. onChange
        // fires when a toggle turns off as well, and RefreshChooseScroll ignores that case.
        EventDelegate.Add(allPart.onChange, () => { RefreshChooseScroll(allPart, 0); });
        EventDelegate.Add(weaponPart.onChange, () => { RefreshChooseScroll(weaponPart, 1); });
        EventDelegate.Add(equipPart.onChange, () => { RefreshChooseScroll(equipPart, 2); });
        EventDelegate.Add(accPart.onChange, () => { RefreshChooseScroll(accPart, 3); });
        EventDelegate.Add(specialPart.onChange, () => { RefreshChooseScroll(specialPart, 4); });
        EventDelegate.Add(consumablePart.onChange, () => { RefreshChooseScroll(consumablePart, 5); });



        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(addNumBtn.onClick, AddCountClick);
        EventDelegate.Add(minusNumBtn.onClick, MinuteCountClick);
        EventDelegate.Add(composeBtn.onClick, ComposeClick);
        EventDelegate.Add(composeNum.onChange, CountChange);

        EventDelegate.Add(leftChange.onClick, LeftChangeClick);
        EventDelegate.Add(rightChange.onClick, RightChangeClick);

        // onClick handles a single tap. These onPress handlers start and stop auto-repeat while a
        // button is held.
        UIEventListener.Get(addNumBtn.gameObject).onPress = AddCountPress;
        UIEventListener.Get(minusNumBtn.gameObject).onPress = MinuteCountPress;

        // A horizontal drag on either page switches to the other one, using the thresholds in the
        // two drag handlers.
        UIEventListener.Get(goodsProperty.gameObject).onDrag = GoodsPropertyDrag;
        UIEventListener.Get(composeBar.gameObject).onDrag = ComposeBarDrag;
    }

    /// <summary>
    /// Rereads the target from the manager and rebuilds everything from it, including all red dots,
    /// whose state depends on the manager's data.
    /// </summary>
    void HandleComposeRefresh()
    {
        curGoods = MainCtroller._instance.compoundManager.targetGoodsItem;

        composeNum.value = "1";

        // With no target, the reminder replaces the material bar and the left arrow to the
        // property page is hidden.
        if (curGoods == null)
        {
            leftChange.gameObject.SetActive(false);
            RefreshReminder(true);
        }
        else
        {
            leftChange.gameObject.SetActive(true);
            RefreshReminder(false);
        }

        NeedRefresh();
        RefreshRedDot();
        RefreshSelectGoodsRedDot();
        RefreshOtherGoodsRedDot();
    }

    /// <summary>
    /// Rebuilds everything that depends on curGoods and composeNum together. It runs after a target
    /// change and after every quantity change.
    /// </summary>
    void NeedRefresh()
    {
        RefreshGold();
        RefreshTargetGoods();
        RefreshProperty();
        InitNeedMaterial();

        RefreshGoodsSelectState();
    }

    /// <summary>
    /// The base cost for the current quantity comes from the manager and goes through
    /// GetDiscountGold. The discounted value is both shown and compared with the player's gold:
    /// light grey if affordable, red otherwise.
    /// </summary>
    void RefreshGold()
    {
        if (curGoods == null) { needGold.text = "0"; return; }

        var gold = GameUtils.GetDiscountGold(MainCtroller._instance.compoundManager.GetComposeNeedGold(uint.Parse(composeNum.value)));
        needGold.text = gold.ToString();
        if (gold <= MainCtroller._instance.m_UserInfo.u_gold)
            needGold.color = new Color32(216, 225, 225, 255);
        else
            needGold.color = Color.red;
    }

    /// <summary>
    /// Index 0 is the "all" tab, matching the toggle bindings in EventBind.
    /// </summary>
    void RefreshRedDot()
    {
        allRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(0));
        weaponRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(1));
        equipRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(2));
        accRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(3));
        specialRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(4));
        consumableRedDot.SetActive(MainCtroller._instance.compoundManager.CheckRedDot(5));
    }

    void RefreshSelectGoodsRedDot()
    {
        if (selectGoods == null) return;
        selectGoods.ShowRedPoint(MainCtroller._instance.compoundManager.CheckRedDot(selectGoods.itemInfo));
    }

    //刷新其他物品红点
    void RefreshOtherGoodsRedDot()
    {
        // Updates the red-dot flag on every cell's data and marks it for refresh. repositionNow
        // then makes the grid redraw the cells.
        for (int i = 0; i < goodsGrid.mDatas.Count; i++)
        {
            CommonGoodsData data = (CommonGoodsData)goodsGrid.mDatas[i];
            data.isRedDot = MainCtroller._instance.compoundManager.CheckRedDot(data.goodsItem);
            data.isRefresh = true;
        }
        goodsGrid.repositionNow = true;
    }

    /// <summary>
    /// Clears the target slot, then either shows the empty placeholder sprite or a new item icon.
    /// Clicking that icon sends it to the manager's CanelItemSelect.
    /// </summary>
    void RefreshTargetGoods()
    {
        NGUITools.DestroyChildren(targetGoods.transform);

        if (curGoods == null)
        {
            targetGoods.GetComponent<UISprite>().enabled = true;
            return;
        }

        // The last two arguments of CreatItem are passed as in InitNeedMaterial, with
        // CanelItemSelect as the click callback.
        CommonGoodsItem goodsItem = CommonGoodsItem.CreatItem(targetGoods, Vector3.zero, 0.74f, false, CanelItemSelect);
        goodsItem.RefreshItem(curGoods);
        targetGoods.GetComponent<UISprite>().enabled = false;
    }

    /// <summary>
    /// Refreshes only the cells whose selection actually changed. Example: switching the target
    /// from A to B redraws A (true→false) and B (false→true), and every other cell gets isRefresh
    /// cleared.
    /// </summary>
    void RefreshGoodsSelectState()
    {
        for (int i = 0; i < goodsGrid.mDatas.Count; i++)
        {
            CommonGoodsData data = (CommonGoodsData)goodsGrid.mDatas[i];
            bool isSelect = curGoods == null ? false : curGoods.ID == data.goodsItem.ID;
            if (data.isSelect == isSelect)
            {
                data.isRefresh = false;
            }
            else
            {
                data.isSelect = isSelect;
                data.isRefresh = true;
            }

            if (data.isRefresh)
            {
                goodsGrid.RefreshData(data.GetID(), data, true);
            }
        }
    }

    /// <summary>
    /// 刷新属性栏
    /// </summary>
    void RefreshProperty()
    {
        // With no target, the scroll snaps back to the compose page and its collider is disabled,
        // so the property page cannot be dragged into view.
        if (curGoods == null)
        {
            goodsScroll.GetComponent<UICenterOnChild>().CenterOn(composeBar.transform);
            composeBar.GetComponent<BoxCollider>().enabled = false;
            return;
        }
        composeBar.GetComponent<BoxCollider>().enabled = true;

        goodsName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(curGoods.name_str);
        goodsName.color = GameUtils.ItemQualityColor(curGoods.order);
        // Part 0 takes the type text from bag_type. Any other part uses the localized key
        // "ItemPart_" plus the number, e.g. part 3 gives "ItemPart_3".
        if (curGoods.part == 0)
            goodsType.text = MainCtroller._instance.compoundManager.GetBagTypeString(curGoods.bag_type);
        else
            goodsType.text = Singleton<StringManager>.Instance.GetString("ItemPart_" + curGoods.part);

        // A second icon of the same item for the property page. A null callback makes it
        // display-only.
        NGUITools.DestroyChildren(goodsParent.transform);
        CommonGoodsItem goodsItem = CommonGoodsItem.CreatItem(goodsParent, Vector3.zero, 0.74f, false, null);
        goodsItem.RefreshItem(curGoods);

        RefreshDescription();
    }

    /// <summary>
    /// Only called after RefreshProperty's null check, so curGoods is set here. Sections appear in
    /// order: base properties and, if camp is non-zero, suit properties, both only for bag_type 1;
    /// then the description, always.
    /// </summary>
    void RefreshDescription()
    {
        NGUITools.DestroyChildren(propertyTable.transform);

        if (curGoods.bag_type == 1)
        {
            InitBaseProperty();
            if (curGoods.camp != 0)
                InitSuitProperty();
        }

        InitEquipDesc();

        propertyTable.repositionNow = true;
        // Once the table has laid out its new sections, the enclosing scroll view is reset, so a
        // new item's page starts at the top.
        propertyTable.onReposition = () =>
        {
            propertyTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        };
    }

    //添加基础属性
    void InitBaseProperty()
    {
        // Each section is a header prefab whose "Grid" child receives one row per key/value pair.
        GameObject goodsPropertyObj = NGUITools.AddChild(propertyTable.gameObject, goodsPropertyItem);
        goodsPropertyObj.GetComponentInChildren<UILabel>().text = "基础属性";

        var datas = MainCtroller._instance.bagManager.GetGoodsProperty(curGoods, 0);
        UIGrid propertyGrid = goodsPropertyObj.transform.Find("Grid").GetComponent<UIGrid>();
        // A null list leaves the section with only its header.
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                GameObject propertyItem = NGUITools.AddChild(propertyGrid.gameObject, PropertyItem);
                propertyItem.transform.Find("PropertyName").GetComponent<UILabel>().text = datas[i].Key;
                propertyItem.transform.Find("PropertyNum").GetComponent<UILabel>().text = datas[i].Value;
            }

            propertyGrid.Reposition();
        }
    }

    //添加套装属性
    void InitSuitProperty()
    {
        GameObject campPropertyObj = NGUITools.AddChild(propertyTable.gameObject, goodsPropertyItem);
        campPropertyObj.GetComponentInChildren<UILabel>().text = "套装属性";

        var datas = MainCtroller._instance.bagManager.GetSuitProperty(curGoods);
        UIGrid propertyGrid = campPropertyObj.transform.Find("Grid").GetComponent<UIGrid>();
        if (datas != null)
        {
            foreach (var item in datas)
            {
                GameObject propertyItem = NGUITools.AddChild(propertyGrid.gameObject, PropertyItem);
                // Each entry's key is shown as a piece count and its value as a name/amount pair.
                // An entry with key 2 and value ("Atk", "10") becomes "2件" and "Atk  +10".
                propertyItem.transform.Find("PropertyName").GetComponent<UILabel>().text = string.Format("{0}件", item.Key);
                propertyItem.transform.Find("PropertyNum").GetComponent<UILabel>().text = string.Format("{0}  +{1}", item.Value.Key, item.Value.Value);
            }

            propertyGrid.Reposition();
        }
    }

    //添加装备简介
    void InitEquipDesc()
    {
        // The description section always holds exactly one label with the item's story_desc text.
        GameObject equipDescObj = NGUITools.AddChild(propertyTable.gameObject, goodsPropertyItem);
        equipDescObj.GetComponentInChildren<UILabel>().text = "物品介绍";

        UIGrid propertyGrid = equipDescObj.transform.Find("Grid").GetComponent<UIGrid>();
        GameObject propertyItem = NGUITools.AddChild(propertyGrid.gameObject, PropertyLabel);
        propertyItem.GetComponent<UILabel>().text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(curGoods.story_desc);

        propertyGrid.Reposition();
    }

    /// <summary>
    /// 初始化Grid
    /// </summary>
    void InitGrid()
    {
        // Four cells per line at 115 size with 10 gaps, giving a 125-unit pitch per cell.
        goodsGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        goodsGrid.maxPerLine = 4;
        goodsGrid.cellHeight = 115;
        goodsGrid.cellWidth = 115;
        goodsGrid.gapHeight = 10f;
        goodsGrid.gapWidth = 10f;
        goodsGrid.yOffset = 57f;
        goodsGrid.xOffset = 65f;

        goodsGrid.bgScrollView = bgDrag;
    }


    /// <summary>
    /// 刷新可选列表
    /// </summary>
    /// <param name="toggle"></param>
    /// <param name="part"></param>
    void RefreshChooseScroll(UIToggle toggle, uint part)
    {
        // Only the toggle that turned on rebuilds the list. The old data and cell objects are both
        // cleared before the new category is loaded.
        if (toggle.value)
        {
            goodsGrid.ClearData();
            goodsGrid.ClearGridItem();

            List<GOODSITEM_INFO> mItems = MainCtroller._instance.compoundManager.GetListFromExcelDic(part);
            // A null list for the part leaves the grid empty.
            if (mItems == null) return;
            for (int i = 0; i < mItems.Count; i++)
            {
                CommonGoodsData data = new CommonGoodsData(mItems[i].ID, 0.74f, false, GoodsItemClick);
                data.goodsItem = mItems[i];

                // Compares by ID, so the current target stays highlighted when the player switches
                // to another tab that also contains it.
                if (MainCtroller._instance.compoundManager.targetGoodsItem != null && mItems[i].ID == MainCtroller._instance.compoundManager.targetGoodsItem.ID)
                    data.isSelect = true;
                data.isRedDot = MainCtroller._instance.compoundManager.CheckRedDot(mItems[i]);

                goodsGrid.AddData(data);
            }

            // Scrolls back to the first cell after each rebuild.
            goodsGrid.SetFocus(0, 0.02f);
        }

    }
    //刷新提醒状态
    void RefreshReminder(bool isShow)
    {
        if (isShow)
        {
            reminderLabel.gameObject.SetActive(true);
            materialBar.SetActive(false);
        }
        else
        {
            reminderLabel.gameObject.SetActive(false);
            materialBar.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化所需材料
    /// </summary>
    void InitNeedMaterial()
    {
        // The needed materials for the current quantity and the owned amounts both come from the
        // manager. Rows are resized to one per needed material and filled in dictionary
        // enumeration order.
        if (curGoods == null) return;

        //所需合成材料list
        Dictionary<uint, uint> materialDic = MainCtroller._instance.compoundManager.GetNeedMaterialDic(uint.Parse(composeNum.value));
        Dictionary<uint, uint> haveMaterial = MainCtroller._instance.compoundManager.GetHaveMaterialDic();

        MaterialNum(materialDic.Count);

        List<Transform> matChild = materialGrid.GetChildList();
        int index = 0;
        foreach (var item in materialDic)
        {
            GameObject matItem = matChild[index].gameObject;
            UILabel HaveNum = GameUtils.FindDeepChild<UILabel>(matItem, "HaveNum");
            UILabel NeedNum = GameUtils.FindDeepChild<UILabel>(matItem, "NeedNum");
            GameObject matPar = matItem.transform.Find("MaterialPar").gameObject;
            UILabel line = GameUtils.FindDeepChild<UILabel>(matItem, "Line");

            // An existing row's icon is rebuilt only when its material ID differs, so rows with
            // unchanged materials keep their icons across refreshes.
            if (matPar.transform.childCount > 0)
            {
                if (matPar.GetComponentInChildren<CommonGoodsItem>().itemInfo.ID != item.Key)
                {
                    NGUITools.DestroyChildren(matPar.transform);
                    CommonGoodsItem goods = CommonGoodsItem.CreatItem(matPar, Vector3.zero, 0.74f, false, MaterialClick);
                    goods.RefreshItem(item.Key);
                    // Turning off UIDragScrollView on the icon stops drags over a material icon
                    // from being forwarded to a scroll view.
                    UIDragScrollView drag = goods.GetComponent<UIDragScrollView>();
                    if (drag != null) drag.enabled = false;
                }
            }
            else
            {
                CommonGoodsItem goods = CommonGoodsItem.CreatItem(matPar, Vector3.zero, 0.74f, false, MaterialClick);
                goods.RefreshItem(item.Key);
                UIDragScrollView drag = goods.GetComponent<UIDragScrollView>();
                if (drag != null) drag.enabled = false;
            }

            NeedNum.text = item.Value.ToString();
            
            // A material missing from the owned dictionary counts as 0. Example: need 5, have 3
            // turns both numbers and the divider red; have 5 or more turns them green.
            uint haveNum = 0;
            haveMaterial.TryGetValue(item.Key, out haveNum);
            HaveNum.text = haveNum.ToString();
            if (haveNum >= item.Value)
            {
                HaveNum.color = Color.green;
                NeedNum.color = Color.green;
                line.color = Color.green;
            }
            else
            {
                HaveNum.color = Color.red;
                NeedNum.color = Color.red;
                line.color = Color.red;
            }

            index++;
        }

        materialGrid.repositionNow = true;
    }

    //刷新材料个数
    void MaterialNum(int count)
    {
        List<Transform> matList = materialGrid.GetChildList();
        if (matList.Count == count) return;

        if (matList.Count > count)
        {
            NGUITools.Destroy(matList[0].gameObject);
            matList.RemoveAt(0);
        }
        else if (matList.Count < count)
        {
            NGUITools.AddChild(materialGrid.gameObject, materialObj);
        }
        MaterialNum(count);
    }

    void CanelItemSelect(CommonGoodsItem go)
    {
        MainCtroller._instance.compoundManager.CanelItemSelect(go);
    }

    /// <summary>
    /// isSelect is read after ShowHighLight, so selectGoods follows whatever state that call leaves
    /// on the cell.
    /// </summary>
    void GoodsItemClick(CommonGoodsItem go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");

        go.ShowHighLight(!go.itemData.isSelect);
        if (go.itemData.isSelect)
            selectGoods = go;
        else
            selectGoods = null;

        // The manager gets the cell after the local highlight and selectGoods have been updated.
        MainCtroller._instance.compoundManager.SelectGoodsItem(go);
    }

    /// <summary>
    /// Clicking a material icon opens the popup for that material's ID.
    /// </summary>
    void MaterialClick(CommonGoodsItem go)
    {
        GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, go.itemInfo.ID);
    }

    /// <summary>
    /// Empty input is reset to "1" and the method returns without a redraw. Otherwise the value is
    /// clamped to 1–99 (e.g. "150" becomes "99", "0" becomes "1") before NeedRefresh rebuilds gold
    /// and materials for the new quantity.
    /// </summary>
    void CountChange()
    {
        if (composeNum.value == string.Empty)
        {
            composeNum.value = "1";
            return;
        }

        int countCap = 1;
        countCap = 99;
        composeNum.value = Mathf.Clamp(uint.Parse(composeNum.value), 1, countCap).ToString();
        NeedRefresh();
    }

    void AddCountClick()
    {
        composeNum.value = (uint.Parse(composeNum.value) + 1).ToString();
    }

    /// <summary>
    /// Holding the button repeats AddCountClick every 0.1 s after a 0.5 s delay, and release
    /// cancels it. The repeat is found by method name, so renaming AddCountClick breaks
    /// hold-to-repeat.
    /// </summary>
    void AddCountPress(GameObject go, bool isPress)
    {
        if (isPress)
            InvokeRepeating("AddCountClick", 0.5f, 0.1f);
        else
            CancelInvoke("AddCountClick");
    }

    void MinuteCountClick()
    {
        composeNum.value = (uint.Parse(composeNum.value) - 1).ToString();
    }

    /// <summary>
    /// Same hold-to-repeat pattern as AddCountPress, bound to MinuteCountClick by name.
    /// </summary>
    void MinuteCountPress(GameObject go, bool isPress)
    {
        if (isPress)
            InvokeRepeating("MinuteCountClick", 0.5f, 0.1f);
        else
            CancelInvoke("MinuteCountClick");

    }

    void ComposeClick()
    {
        // The manager checks the chosen quantity. If the check fails, a localized alert is shown
        // and the method returns without playing the click sound.
        if (!MainCtroller._instance.compoundManager.CheckComposeClick(uint.Parse(composeNum.value)))
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("Decompose_1"), 1.5f, 20);
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Click");
    }

    /// <summary>
    /// The left action snaps the scroll to the property page, and the right action snaps it to the
    /// compose page.
    /// </summary>
    void LeftChangeClick()
    {
        goodsScroll.GetComponent<UICenterOnChild>().CenterOn(goodsProperty.transform);
    }

    void RightChangeClick()
    {
        goodsScroll.GetComponent<UICenterOnChild>().CenterOn(composeBar.transform);
    }

    /// <summary>
    /// Each drag event is checked on its own. A leftward delta of 30 or more (e.g. -35) moves from
    /// the property page to the compose page.
    /// </summary>
    void GoodsPropertyDrag(GameObject go, Vector2 delta)
    {
        if (delta.x <= -30)
        {
            RightChangeClick();
        }
    }

    /// <summary>
    /// A rightward delta of 30 or more moves from the compose page to the property page. This only
    /// fires while composeBar's collider is enabled.
    /// </summary>
    void ComposeBarDrag(GameObject go, Vector2 delta)
    {
        if (delta.x >= 30)
        {
            LeftChangeClick();
        }
    }

    void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    /// <summary>
    /// Undoes the listener added in OnPostLoadGUI, then clears the shared compound manager as the
    /// panel closes.
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.EquipComposeRefresh);

        MainCtroller._instance.compoundManager.Clear();
    }
}

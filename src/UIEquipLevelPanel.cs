/*
 * Runs the equipment upgrade screen. It shows the selected item, its stats at the current and
 * target level, and the material and gold cost for a chosen number of levels, then sends the
 * upgrade request. EquipUpGradeRefresh triggers HandleRefresh, which reloads the item from the
 * equipment manager, rebuilds the icon and stat lists, recomputes costs and enables previous/next
 * navigation over showList. The level count is kept only as text in the levelNum input, which
 * NeedRefresh, RefreshNextLevelProperty and LevelUpClick parse and LevelInputChange clamps.
 * OnPreDestroyGUI removes the listeners and clears the manager's state.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;

public class UIEquipLevelPanel : GameUISession {
    private UIButton addEquipBtn;
    private GameObject addEquipPar;
    private UIButton backBtn;
    private UIScrollView currentLevelProperty;
    private UIScrollView nextLevelProperty;
    private GameObject titleLabel;
    private GameObject propertyObj;
    private GameObject levelMaxObj;
    private GameObject toObj;
    private GameObject levelUpTips;
    private GameObject upTips;
    private UILabel needNum1;
    private UILabel needNum2;
    private UILabel needNum3;
    private UILabel needNum4;
    private UIButton minusNumBtn;
    private UIButton addNumBtn;
    private UIInput levelNum;
    private UIButton levelUpBtn;
    private UILabel goldNum;
    private UIButton needMaterial1;
    private UIButton needMaterial2;
    private UIButton needMaterial3;
    private UIButton needMaterial4;
    private UILabel  equipName;

    private UIButton lastEquipBtn;
    private UIButton nextEquipBtn;

    private GameObject equipProperty;

    /// <summary>
    /// Owned materials, keyed by material id and then by stack unique id, with the count in that
    /// stack. It is filled once in StartInit and read by InitNeedNum and LevelUpClick.
    /// </summary>
    private Dictionary<uint, Dictionary<ulong, uint>> materialDic = new Dictionary<uint, Dictionary<ulong, uint>>();
    private PublicMessage.msgItemInfo currentMsgItem;
    private GOODSITEM_INFO currentItemInfo;
    /// <summary>
    /// Sorted equipment list used for previous/next navigation; currentEquipIndex is a position in
    /// it, and -1 means the current item was not found.
    /// </summary>
    private List<PublicMessage.msgItemInfo> showList = new List<PublicMessage.msgItemInfo>();
    private int currentEquipIndex = -1;

    protected override void OnPostLoadGUI(object data = null)
    {
        // StartInit runs before showList is assigned below, so its navigation check sees the
        // initial empty list and dims both arrow buttons.
        StartInit();
        Singleton<EventManager>.Instance.AddEventListener(EventId.EquipUpGradeRefresh, HandleRefresh);
        Singleton<EventManager>.Instance.AddEventListener(EventId.EquipUpGRadeResponse, HandleLevelUp);
        showList = MainCtroller._instance.equipManager.GetSortEquipList(MainCtroller._instance.mEquipGoodsList);
    }

    private void StartInit() {
        transform.Find("Bg").GetComponent<UISprite>().color = new Color(1F, 1F, 1F, 1F);
        InitObject();
        EventAdd();
        equipName.gameObject.SetActive(false);

        // The material table must be loaded before the two refreshes below, because InitNeedNum
        // compares needed counts against it.
        materialDic = MainCtroller._instance.equipManager.GetMaterialDic();
        RefreshNeedMatNum();
        RefreshNeedGold();

        AddEquipClick();
        // Both arrows start dimmed until HandleRefresh finds the current item's position in
        // showList.
        if (showList.Count <= 0 || currentEquipIndex < 0)
        {
            GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left_1");
            GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left_1");
        }
        
    }

    //初始化对象
    private void InitObject()
    {
        toObj = GameUtils.FindDeepChild(gameObject,"To").gameObject;
        addEquipPar = GameUtils.FindDeepChild(gameObject, "AddEquipPar").gameObject;
        levelUpTips = GameUtils.FindDeepChild(gameObject, "LevelUpTips").gameObject;
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        addEquipBtn = GameUtils.FindDeepChild(gameObject,"AddEquipBtn").GetComponent<UIButton>();
        currentLevelProperty = GameUtils.FindDeepChild(gameObject, "CurPropertyScroll").GetComponent<UIScrollView>();
        nextLevelProperty = GameUtils.FindDeepChild(gameObject, "NextPropertyScroll").GetComponent<UIScrollView>();
        levelMaxObj = GameUtils.FindDeepChild(gameObject, "LevelMax").gameObject;
        needNum1 = GameUtils.FindDeepChild(gameObject, "NeedOneNum").GetComponent<UILabel>();
        needNum2 = GameUtils.FindDeepChild(gameObject, "NeedTwoNum").GetComponent<UILabel>();
        needNum3 = GameUtils.FindDeepChild(gameObject, "NeedThreeNum").GetComponent<UILabel>();
        needNum4 = GameUtils.FindDeepChild(gameObject, "NeedFourNum").GetComponent<UILabel>();
        needMaterial1 = GameUtils.FindDeepChild(gameObject, "MaterialOne").GetComponent<UIButton>();
        needMaterial2 = GameUtils.FindDeepChild(gameObject, "MaterialTwo").GetComponent<UIButton>();
        needMaterial3 = GameUtils.FindDeepChild(gameObject, "MaterialThree").GetComponent<UIButton>();
        needMaterial4 = GameUtils.FindDeepChild(gameObject, "MaterialFour").GetComponent<UIButton>();
        minusNumBtn = GameUtils.FindDeepChild(gameObject,"MinusNumBtn").GetComponent<UIButton>();
        addNumBtn = GameUtils.FindDeepChild(gameObject,"AddNumBtn").GetComponent<UIButton>();
        levelNum = GameUtils.FindDeepChild(gameObject,"LevelNum").GetComponent<UIInput>();
        levelUpBtn = GameUtils.FindDeepChild(gameObject,"LevelUpBtn").GetComponent<UIButton>();
        goldNum = GameUtils.FindDeepChild(gameObject,"GoldNum").GetComponent<UILabel>();
        lastEquipBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LastEquip");
        nextEquipBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "NextEquip");
        equipProperty = GameUtils.FindDeepChild(gameObject, "EquipProerty").gameObject;
        equipName = GameUtils.FindDeepChild<UILabel>(gameObject, "EquipName");

        upTips = ResourcesLoader.Load<GameObject>("Prefabs/FightingUpTips");
        titleLabel = ResourcesLoader.Load<GameObject>("Furnace/PropertyLabel");
        propertyObj = ResourcesLoader.Load<GameObject>("Furnace/EquipLevelProperty");
        equipProperty.SetActive(false);
    }

    //事件监听
    private void EventAdd()
    {
        EventDelegate.Add(addEquipBtn.onClick, AddEquipClick);
        EventDelegate.Add(addNumBtn.onClick, AddLevelNumClick);
        UIEventListener.Get(addNumBtn.gameObject).onPress = AddLevelNumPress;
        UIEventListener.Get(minusNumBtn.gameObject).onPress = MinusLevelNumPress;
        EventDelegate.Add(minusNumBtn.onClick, MinusLevelNumClick);
        EventDelegate.Add(levelUpBtn.onClick, LevelUpClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(needMaterial1.onClick, delegate () { GetMaterialClick(Singleton<FixationIDData>.Instance.GetFixationID(1)); });
        EventDelegate.Add(needMaterial2.onClick, delegate () { GetMaterialClick(Singleton<FixationIDData>.Instance.GetFixationID(2)); });
        EventDelegate.Add(needMaterial3.onClick, delegate () { GetMaterialClick(Singleton<FixationIDData>.Instance.GetFixationID(3)); });
        EventDelegate.Add(needMaterial4.onClick, delegate () { GetMaterialClick(Singleton<FixationIDData>.Instance.GetFixationID(4)); });
        EventDelegate.Add(levelNum.onChange, LevelInputChange);
    }

    //刷新状态
    private void HandleRefresh()
    {
        currentMsgItem = MainCtroller._instance.equipManager.mCurrentLevelItem;
        currentItemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(currentMsgItem.u_itemid);
        // When the item is already at the player's level, the count is forced to "0" before
        // NeedRefresh parses it.
        if (currentMsgItem.u_level >= MainCtroller._instance.m_UserInfo.u_level)
        {
            levelNum.value = "0";
        }
        // NeedRefresh parses the count still left from the previous item, or "0" from above;
        // InstantiateEquip then resets the count to "0" or "1" for this item.
        NeedRefresh();
        InstantiateEquip();
        equipName.gameObject.SetActive(true);
        equipName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(currentItemInfo.name_str);

        // The material tools shown here are hidden again in OnPreDestroyGUI.
        MainCtroller._instance.equipManager.ShowMaterialTool();

        if (showList.Count > 0&&currentMsgItem!=null)
        {
            currentEquipIndex=showList.FindIndex(x=>x.u_uniqueid==currentMsgItem.u_uniqueid);
        }

        // A click handler is passed only for a direction where a neighbour exists. For example, in
        // a 3-item list, index 0 gets only "next", index 2 gets only "previous", and index 1 gets
        // both.
        if (showList.Count <= 0 || currentEquipIndex < 0)
        {
            GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left_1");
            GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left_1");
        }
        else
        {
            if (currentEquipIndex > 0 && currentEquipIndex < showList.Count - 1)
            {
                GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left", LastEquipClick);
                GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left", NextEquipClick);
            }
            else if (currentEquipIndex == 0)
            {
                GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left_1");
                if (currentEquipIndex == showList.Count - 1)
                {
                    GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left_1");
                }
                else
                {
                    GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left", NextEquipClick);
                }
            }
            else if (currentEquipIndex == showList.Count - 1)
            {
                GameUtils.HighLightShow(nextEquipBtn.gameObject, "Left_1");
                if (currentEquipIndex == 0)
                {
                    GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left_1");
                }
                else
                {
                    GameUtils.HighLightShow(lastEquipBtn.gameObject, "Left", LastEquipClick);
                }
            }
        }
    }

    private void HandleLevelUp()
    {
        RefreshLevelUpTips();
    }

    //刷新需要数量
    private void NeedRefresh()
    {
        // Both requests pass a callback. RefreshNeedMatNum reads the manager's mNeedMaterialDic,
        // and RefreshNeedGold receives the gold amount directly.
        MainCtroller._instance.equipManager.UpGradeNeedMaterial(uint.Parse(levelNum.value), RefreshNeedMatNum);
        MainCtroller._instance.equipManager.UpGradeNeedGold(uint.Parse(levelNum.value), RefreshNeedGold);

        RefreshNextLevelProperty();
    }

    //刷新升级内容
    private void RefreshLevelUpTips() {
        // A fresh tips instance is added under levelUpTips for each successful upgrade and
        // destroyed after one second.
        GameObject tips = NGUITools.AddChild(levelUpTips, upTips);
        tips.GetComponent<Animator>().Play("FightingUpTips");
        tips.GetComponent<UISprite>().spriteName = "EquipLevel";
        Destroy(tips, 1F);
    }

    //实例化装备
    private void InstantiateEquip() {
        equipProperty.SetActive(true);
        // The previous equipment icon is removed so that only one CommonGoodsItem sits under
        // addEquipPar.
        NGUITools.DestroyChildren(addEquipPar.transform);

        // The count starts at 0 when the item is at the table maximum or at the player's level;
        // LevelUpClick treats "0" as unable to upgrade.
        if (currentMsgItem.u_level >= Singleton<ExcelReadManager>.Instance.EquipMaxLevel()|| currentMsgItem.u_level>= MainCtroller._instance.m_UserInfo.u_level)
        {
            levelNum.value = "0";
        }
        else
        {
            levelNum.value = "1";
        }
        CommonGoodsItem _equipItem = CommonGoodsItem.CreatItem(addEquipPar.gameObject, Vector3.zero, 1.0774194F);
        _equipItem.RefreshItem(currentMsgItem);
        RefreshCurLevelPro();
        RefershToSprite();
    }

    //刷新需要数量
    private void RefreshNeedMatNum()
    {
        // A null table means no cost has been computed yet, so all four labels show "0".
        Dictionary<uint, uint> nums = MainCtroller._instance.equipManager.mNeedMaterialDic;
        if (nums == null)
        {
            needNum1.text = "0";
            needNum2.text = "0";
            needNum3.text = "0";
            needNum4.text = "0";
            return;
        }

        InitNeedNum(needNum1, nums, Singleton<FixationIDData>.Instance.GetFixationID(1));
        InitNeedNum(needNum2, nums, Singleton<FixationIDData>.Instance.GetFixationID(2));
        InitNeedNum(needNum3, nums, Singleton<FixationIDData>.Instance.GetFixationID(3));
        InitNeedNum(needNum4, nums, Singleton<FixationIDData>.Instance.GetFixationID(4));
    }

    /// <summary>
    /// For a needed count, the colour is green when the summed stack counts in materialDic cover it
    /// and red otherwise. For example, needing 5 with stacks of 3 and 4 (7 owned) gives green. An
    /// id absent from the need table shows a white "0".
    /// </summary>
    private void InitNeedNum(UILabel label,Dictionary<uint,uint> nums,uint keys) {
        if (nums.ContainsKey(keys))
        {
            label.text = nums[keys].ToString();
            if (materialDic.ContainsKey(keys))
            {
                ulong haveNum = 0;
                foreach (var value in materialDic[keys].Values)
                {
                    haveNum += value;
                }
                if (nums[keys] <= haveNum)
                {
                    label.color = Color.green;
                }
                else
                {
                    label.color = Color.red;
                }
            }
            else
            {
                label.color = Color.red;
            }
        }
        else
        {
            label.text = "0";
            label.color = Color.white;
        }
    }

    //刷新金币数量
    private void RefreshNeedGold(uint gold= 0)
    {
        // The displayed and compared amount is the discounted gold; red means it exceeds the
        // player's current gold.
        uint tGold = GameUtils.GetDiscountGold(gold);

        goldNum.text = tGold.ToString();
        if (tGold > MainCtroller._instance.m_UserInfo.u_gold)
        {
            goldNum.color = Color.red;
        }
        else
        {
            goldNum.color = Color.white;
        }
    }

    //刷新装备当前等级属性
    private void RefreshCurLevelPro() {
        // The four slots (title, base stats, suit stats, table) are reused between refreshes
        // rather than recreated.
        currentLevelProperty.ResetPosition();

        UITable proTable = currentLevelProperty.transform.Find("Table").GetComponent<UITable>();
        UIGrid baseProperty = proTable.transform.Find("BasePro").GetComponent<UIGrid>();
        UIGrid suitPro = proTable.transform.Find("SuitPro").GetComponent<UIGrid>();

        InitPropertyTitle(baseProperty.gameObject, currentMsgItem.u_level);
        InitBaseProperty(baseProperty.gameObject, currentMsgItem.u_level);
        InitSuitProperty(suitPro.gameObject);

        // Setting baseProperty.repositionNow below starts a chain: base grid → suit grid → table
        // after 0.1 s → scroll position reset after another 0.1 s, so the scroll view is reset
        // only after both grids are laid out.
        proTable.onReposition = delegate
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(()=>{ currentLevelProperty.ResetPosition();},0.1F);
        };

        suitPro.onReposition = delegate
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() => { proTable.repositionNow = true; }, 0.1F);
        };

        baseProperty.onReposition = delegate
        {
            suitPro.repositionNow = true;
        };
        baseProperty.repositionNow = true;
    }

    //刷新装备下一等级属性
    private void RefreshNextLevelProperty() {
        uint maxLevel = Singleton<ExcelReadManager>.Instance.EquipMaxLevel();
        // At the table maximum, the next-level column is replaced by the level-max marker and no
        // stats are built.
        if (currentMsgItem.u_level >= maxLevel)
        {
            nextLevelProperty.gameObject.SetActive(false);
            levelMaxObj.SetActive(true);
            return;
        }
        nextLevelProperty.gameObject.SetActive(true);
        levelMaxObj.SetActive(false);
        nextLevelProperty.ResetPosition();

        // The target level is the current level plus the chosen count. For example, level 10 with
        // a count of 3 shows stats for level 13.
        uint nextLevel = currentMsgItem.u_level + uint.Parse(levelNum.value);

        UITable proTable = nextLevelProperty.transform.Find("Table").GetComponent<UITable>();
        UIGrid baseProperty = proTable.transform.Find("BasePro").GetComponent<UIGrid>();
        UIGrid suitPro = proTable.transform.Find("SuitPro").GetComponent<UIGrid>();

        InitPropertyTitle(baseProperty.gameObject, nextLevel);
        InitBaseProperty(baseProperty.gameObject, nextLevel);
        InitSuitProperty(suitPro.gameObject);

        proTable.onReposition = delegate {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() => { nextLevelProperty.ResetPosition(); }, 0.1F);
        };
        suitPro.onReposition = delegate {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() => { proTable.repositionNow = true; }, 0.1F);
        };
        baseProperty.onReposition = delegate {
            suitPro.repositionNow = true;
        };
        baseProperty.repositionNow = true;
    }

    //初始化属性名称
    private void InitPropertyTitle(GameObject parent,uint level,bool colorGreen=false) {
        GameObject titleObj;
        // Child 0 is reserved for the title. If the first child is not named "Title", the grid's
        // children are discarded and the title is rebuilt.
        if (parent.transform.childCount > 0)
        {
            if (parent.transform.GetChild(0).name == "Title")
            {
                titleObj = parent.transform.GetChild(0).gameObject;
            }
            else
            {
                NGUITools.DestroyChildren(parent.transform);
                titleObj = NGUITools.AddChild(parent, titleLabel);
                titleObj.name = "Title";
            }
        }
        else
        {
            titleObj = NGUITools.AddChild(parent, titleLabel);
        }
        titleObj.GetComponent<UILabel>().text = "当前等级：" + level;
        if (colorGreen)
            titleObj.GetComponent<UILabel>().color = new Color(0, 1, 0);
    }

    //初始化基础属性
    private void InitBaseProperty(GameObject parent,uint level) {
        List<KeyValuePair<string, string>> BaseProperties = MainCtroller._instance.bagManager.GetGoodsProperty(currentItemInfo, level);
        for (int i = 0; i < BaseProperties.Count; i++)
        {
            GameObject tmp;
            // Base stat rows occupy children 1 onward and are reused when present. For example,
            // with 3 stats and 6 children, children 1–3 are filled and 4–5 are hidden.
            if (parent.transform.childCount >= i + 2)
            {
                tmp = parent.transform.GetChild(i+1).gameObject;
                if (!tmp.activeSelf)
                {
                    tmp.SetActive(true);
                }
            }
            else
            {
                tmp = NGUITools.AddChild(parent, propertyObj);
            }
            tmp.GetComponentInChildren<UILabel>().text = string.Format("{0} {1}",BaseProperties[i].Key, BaseProperties[i].Value);
        }
        if (parent.transform.childCount > BaseProperties.Count + 1)
        {
            for (int i = BaseProperties.Count + 1; i < parent.transform.childCount; i++)
            {
                parent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves the arrow between the two stat columns based on the current grid's row count. With 4
    /// children and a cell height of 40, y = 95 − (4−2)·40/2 = 55. Two or fewer children give 95,
    /// and more than five give 0.
    /// </summary>
    private void RefershToSprite() {
        UIGrid currentGrid = currentLevelProperty.GetComponentInChildren<UIGrid>();
        if (currentGrid.transform.childCount <= 2)
        {
            toObj.transform.localPosition = new Vector3(0, 95, 0);
        }
        else if (currentGrid.transform.childCount > 5)
        {
            toObj.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            toObj.transform.localPosition = new Vector3(0, 95 - (currentGrid.transform.childCount - 2) * currentGrid.cellHeight / 2, 0);
        }
    }

    //初始化套装属性
    private void InitSuitProperty(GameObject parent) {
        // A camp of 0 means the item belongs to no suit, so the suit grid is hidden.
        if (currentItemInfo.camp == 0)
        {
            parent.SetActive(false);
            return;
        }
        parent.SetActive(true);

        GameObject tmp;
        if (parent.transform.childCount > 0)
        {
            tmp = parent.transform.GetChild(0).gameObject;
        }
        else {
            tmp = NGUITools.AddChild(parent, propertyObj);
        }
        SUIT suit = Singleton<ExcelReadManager>.Instance.GetSuitByID(currentItemInfo.camp);
        // Child 0 is the yellow suit header showing the suit name and "1/total". Each suit
        // property then fills child 1, 2, … in dictionary order, reusing existing children.
        tmp.GetComponentInChildren<UILabel>().text = string.Format("{0} {1}/{2}", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(suit.name), 1, suit.total);
        tmp.GetComponentInChildren<UILabel>().color = Color.yellow;
        Dictionary<uint,KeyValuePair<string, string>> suitPro = MainCtroller._instance.bagManager.GetSuitProperty(currentItemInfo);
        int i = 1;
        foreach (var item in suitPro.Values)
        {
            GameObject tmp2;
            if (parent.transform.childCount > i)
            {
                tmp2 = parent.transform.GetChild(i).gameObject;
            }
            else {
                tmp2 = NGUITools.AddChild(parent, propertyObj);
            }
            i++;
            tmp2.GetComponentInChildren<UILabel>().text = string.Format("{0} {1}", item.Key, item.Value);
        }
    }

    //增加强化等级
    private void AddLevelNumClick() {
        // The new value is not clamped here; LevelInputChange, which is registered on the input's
        // onChange, does the clamping and refreshes the costs.
        if (currentMsgItem == null)
            return;
        levelNum.value = (int.Parse(levelNum.value) + 1).ToString();
    }

    //强化等级长按
    private void AddLevelNumPress(GameObject go,bool isPress) {
        if (isPress)
        {
            // While held, the count increases every 0.1 s after a 0.5 s delay. The method is
            // called by name, so renaming AddLevelNumClick breaks this call.
            InvokeRepeating("AddLevelNumClick", 0.5F, 0.1F);
        }
        else {
            CancelInvoke("AddLevelNumClick");
        }
    }

    //减少强化等级
    private void MinusLevelNumClick() {
        if (currentMsgItem == null)
            return;
        levelNum.value = (int.Parse(levelNum.value) - 1).ToString();
    }

    //强化等级长按
    private void MinusLevelNumPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            // This works the same as the add press but calls MinusLevelNumClick by name.
            InvokeRepeating("MinusLevelNumClick", 0.5F, 0.1F);
        }
        else
        {
            CancelInvoke("MinusLevelNumClick");
        }
    }

    //强化等级调整
    private void LevelInputChange() {
        // An empty input, or no selected item, resets the count to "1" and skips the refresh.
        if (currentMsgItem == null || levelNum.value == string.Empty)
        {
            levelNum.value = "1";
            return;
        }

        // A count below 1 becomes 1 if the item can still rise, or 0 if it is at the player's
        // level or the table maximum.
        if (int.Parse(levelNum.value) < 1)
        {
            levelNum.value = currentMsgItem.u_level < MainCtroller._instance.m_UserInfo.u_level && currentMsgItem.u_level < Singleton<ExcelReadManager>.Instance.EquipMaxLevel() ? "1" : "0";
        }
        // The count is capped at the player's level minus the item's level, never below 0. For
        // example, player level 30 and item level 28 turn an entry of 5 into "2".
        if (int.Parse(levelNum.value) > (long)MainCtroller._instance.m_UserInfo.u_level - currentMsgItem.u_level)
        {
            levelNum.value = System.Math.Max(0L, (long)MainCtroller._instance.m_UserInfo.u_level - currentMsgItem.u_level).ToString();
        }

        NeedRefresh();
    }

    //加号点击
    private void AddEquipClick() {
    }

    //上一件装备
    private void LastEquipClick() {
        // The index is valid here because HandleRefresh attaches this handler only when an entry
        // exists before currentEquipIndex; the manager is asked to make that entry the current
        // item.
        MainCtroller._instance.equipManager.AddLevelUpEquip(showList[currentEquipIndex - 1], true);
    }

    //下一件装备
    private void NextEquipClick()
    {
        // This mirrors LastEquipClick and is attached only when an entry exists after
        // currentEquipIndex.
        MainCtroller._instance.equipManager.AddLevelUpEquip(showList[currentEquipIndex + 1], true);
    }

    //强化按钮点击
    private void LevelUpClick()
    {
        // "0" is the value InstantiateEquip and LevelInputChange set when the item cannot be
        // raised further.
        if (levelNum.value == "0")
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("EquipLevelUpMax"));
            return;
        }

        List<ulong> uniqueIDs = new List<ulong>();
        List<uint> cunsumeNum = new List<uint>();
        // Stacks are consumed greedily in dictionary order, and uniqueIDs and cunsumeNum stay
        // parallel. For example, needing 5 from stacks A=3 and B=4 yields [A, B] and [3, 2].
        foreach (uint id in MainCtroller._instance.equipManager.mNeedMaterialDic.Keys)
        {
            uint needNum = MainCtroller._instance.equipManager.mNeedMaterialDic[id];

            if (!materialDic.ContainsKey(id))
            {
                Singleton<AlertManager>.Instance.DelayAlert("请先获取升级材料");
                return;
            }

            foreach (ulong uniqueID in materialDic[id].Keys)
            {
                if (needNum <= 0)
                    break;
                uniqueIDs.Add(uniqueID);

                if (needNum <= materialDic[id][uniqueID])
                {
                    cunsumeNum.Add(needNum);
                    needNum = 0;
                    break;
                }
                cunsumeNum.Add(materialDic[id][uniqueID]);
                needNum -= materialDic[id][uniqueID];
            }

            // The stacks together hold fewer than needed, so the request is abandoned before
            // anything is sent.
            if (needNum > 0)
            {
                Singleton<AlertManager>.Instance.DelayAlert("材料不足，装备升级失败");
                return;
            }
        }

        // The button is disabled for 0.3 s before the request carries the chosen stacks, the
        // counts and the level count.
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(levelUpBtn.gameObject, 0.3F);
        MainCtroller._instance.equipManager.EquipUpgradeRequest(currentMsgItem, uniqueIDs, cunsumeNum, uint.Parse(levelNum.value));
    }

    //获取材料点击
    private void GetMaterialClick(uint id) {
        // The id comes from the fixed material slot (1–4) bound in EventAdd.
        GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, id, false);
    }

    //返回按钮点击
    private void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    protected override void OnPreDestroyGUI()
    {
        // This removes both listeners added in OnPostLoadGUI and then resets the equipment
        // manager's list and material tools.
        Singleton<EventManager>.Instance.RemoveEventListener(new EventId[] { EventId.EquipUpGradeRefresh, EventId.EquipUpGRadeResponse });
        MainCtroller._instance.equipManager.ClearList();
        MainCtroller._instance.equipManager.HideMaterialTools();
    }
}

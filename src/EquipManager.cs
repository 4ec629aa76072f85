using System.Collections.Generic;
using System.IO;
using UnityEngine;
using cylemex;
using PublicMessage;
using CMD_GameServer;
using ProtoBuf;

/// <summary>
/// 装备强化、分解控制类。
/// Upgrade: the chosen item (mCurrentLevelItem) takes one row of the equipment level table per
/// level added: row L is the cost of going from level L to L + 1, its lv_ID/lv_num the materials
/// (the four upgrade materials, FixationID 1 to 4) and lv_gold the gold. The upgrade screen reads
/// the totals (mNeedMaterialDic, the gold callback) and the owned materials (GetMaterialDic).
/// Decomposition turns unworn equipment into materials and gold; the returned items are shown in
/// UIReturnItemPopup. Both requests go on the forge pair MDM_GS.MDM_GS_TRAIN.
/// </summary>
public class EquipManager
{
    /// <summary>
    /// The equipment being upgraded; null when none is chosen.
    /// </summary>
    public msgItemInfo mCurrentLevelItem;
    /// <summary>
    /// Material item id to the count the chosen number of levels needs; null until
    /// UpGradeNeedMaterial has run for a chosen item.
    /// </summary>
    public Dictionary<uint, uint> mNeedMaterialDic;

    /// <summary>
    /// Owned upgrade materials: material id to (unique id to count). One instance, refilled in
    /// place, so a screen holding it sees the counts after each upgrade.
    /// </summary>
    private Dictionary<uint, Dictionary<ulong, uint>> materialDic = new Dictionary<uint, Dictionary<ulong, uint>>();
    private GameObject materialTool;

    //强化请求缓存
    private msgItemInfo upgradeItem;
    private List<ulong> upgradeItemUids = new List<ulong>();
    private List<uint> upgradeItemCounts = new List<uint>();
    private uint upgradeLevels;
    private uint upgradeGold;

    //分解请求缓存
    private List<ulong> decomposeUids = new List<ulong>();

    public EquipManager()
    {
        RegistCallBack();
    }

    private void RegistCallBack()
    {
        //装备强化
        Globals.Instance.CliSession.Register((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_S_C.SUB_GS_S_EQUIP_UPGRADE_RESULT, HandleEquipUpgradeResult);
        //装备分解
        Globals.Instance.CliSession.Register((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_S_C.SUB_GS_S_EQUIP_DECOMPOSE_RESULT, HandleEquipDecomposeResult);
    }

    #region 强化
    /// <summary>
    /// 选择要强化的装备。Makes item the upgrade screen's item and opens that screen (a no-op when it
    /// is already open, as for its previous/next arrows). isBack keeps the screen it was chosen
    /// on in the back history (the chooser); false replaces that screen, so going back skips it.
    /// </summary>
    public void AddLevelUpEquip(msgItemInfo item, bool isBack)
    {
        if (item == null)
        {
            return;
        }
        mCurrentLevelItem = item;
        GameUIManager.mInstance.ChangeSession<UIEquipLevelPanel>(null, isBack);
        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipUpGradeRefresh);
    }

    /// <summary>
    /// 装备排序。The equipment of list of one quality (order 1 white to 6 red; 0 all), sorted
    /// best first (isOrder) or worst first. Always a new list; null for a null list.
    /// </summary>
    public List<msgItemInfo> GetSortEquipList(List<msgItemInfo> list, uint order = 0, bool isOrder = true)
    {
        if (list == null)
        {
            return null;
        }
        List<msgItemInfo> sortList = list.FindAll(item =>
        {
            GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(item.u_itemid);
            return info != null && (order == 0 || info.order == order);
        });
        if (isOrder)
        {
            sortList.Sort(MainCtroller._instance.bagManager.SortByQuality);
        }
        else
        {
            sortList.Sort(MainCtroller._instance.bagManager.SortByQualityAnti);
        }
        return sortList;
    }

    /// <summary>
    /// 获取拥有的强化材料。Only materials with at least one stack are keys; a material's stacks
    /// run smallest first, the order the upgrade takes them in.
    /// </summary>
    public Dictionary<uint, Dictionary<ulong, uint>> GetMaterialDic()
    {
        materialDic.Clear();
        for (uint i = 1; i <= 4; i++)
        {
            uint materialId = Singleton<FixationIDData>.Instance.GetFixationID(i);
            List<msgItemInfo> stacks = MainCtroller._instance.GetItemsInfoByid(materialId);
            if (stacks == null || stacks.Count <= 0)
            {
                continue;
            }
            Dictionary<ulong, uint> uidCounts = new Dictionary<ulong, uint>();
            foreach (msgItemInfo stack in stacks)
            {
                uidCounts[stack.u_uniqueid] = stack.u_count;
            }
            materialDic[materialId] = uidCounts;
        }
        return materialDic;
    }

    /// <summary>
    /// 强化所需材料。Sums the material rows for adding levels to mCurrentLevelItem into
    /// mNeedMaterialDic (null with no item), then calls callback.
    /// </summary>
    public void UpGradeNeedMaterial(uint levels, System.Action callback)
    {
        if (mCurrentLevelItem == null)
        {
            mNeedMaterialDic = null;
        }
        else
        {
            Dictionary<uint, uint> needDic = new Dictionary<uint, uint>();
            foreach (EQUIPLEVEL row in GetLevelRows(mCurrentLevelItem.u_level, levels))
            {
                if (string.IsNullOrEmpty(row.lv_ID))
                {
                    continue;
                }
                // lv_ID and lv_num are parallel ';' lists: "127008;127011" with "5;1".
                string[] ids = row.lv_ID.Split(';');
                string[] nums = row.lv_num.Split(';');
                for (int i = 0; i < ids.Length && i < nums.Length; i++)
                {
                    uint id = uint.Parse(ids[i]);
                    uint num = uint.Parse(nums[i]);
                    if (id == 0 || num == 0)
                    {
                        continue;
                    }
                    uint have;
                    needDic.TryGetValue(id, out have);
                    needDic[id] = have + num;
                }
            }
            mNeedMaterialDic = needDic;
        }
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 强化所需金币。Calls callback with the gold (before any discount) for adding levels to
    /// mCurrentLevelItem; 0 with no item.
    /// </summary>
    public void UpGradeNeedGold(uint levels, System.Action<uint> callback)
    {
        uint gold = 0;
        if (mCurrentLevelItem != null)
        {
            foreach (EQUIPLEVEL row in GetLevelRows(mCurrentLevelItem.u_level, levels))
            {
                gold += row.lv_gold;
            }
        }
        if (callback != null)
        {
            callback(gold);
        }
    }

    /// <summary>
    /// The level table rows for going from level up by levels: rows level .. level + levels - 1;
    /// rows the table lacks are left out.
    /// </summary>
    private List<EQUIPLEVEL> GetLevelRows(uint level, uint levels)
    {
        List<EQUIPLEVEL> rows = new List<EQUIPLEVEL>();
        uint maxLevel = Singleton<ExcelReadManager>.Instance.EquipMaxLevel();
        for (uint i = 0; i < levels; i++)
        {
            uint rowLevel = level + i;
            if (rowLevel >= maxLevel)
            {
                break;
            }
            // EquipMaxLevel has loaded the table, so a missing row is skipped without the
            // lookup's error.
            if (Singleton<ExcelReadManager>.Instance.EquipLevelDic.ContainsKey(rowLevel))
            {
                rows.Add(Singleton<ExcelReadManager>.Instance.GetEquipLevelByID(rowLevel));
            }
        }
        return rows;
    }

    /// <summary>
    /// 装备强化请求。itemuid/itemcount are the material stacks and the count taken from each;
    /// levels is the number of levels to add. Refused here when the gold (discounted) is short.
    /// </summary>
    public void EquipUpgradeRequest(msgItemInfo item, List<ulong> itemuid, List<uint> itemcount, uint levels)
    {
        if (item == null || levels == 0)
        {
            return;
        }
        uint needGold = 0;
        UpGradeNeedGold(levels, gold => { needGold = GameUtils.GetDiscountGold(gold); });
        if (needGold > MainCtroller._instance.m_UserInfo.u_gold)
        {
            Singleton<AlertManager>.Instance.DelayAlert("金币不足");
            return;
        }

        CMD_GS_C_EquipUpgrade stUpgrade = new CMD_GS_C_EquipUpgrade();
        stUpgrade.u_userid = Globals.Instance.CliSession.userid;
        stUpgrade.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stUpgrade.u_uniqueid = item.u_uniqueid;
        GameUtils.ListAToListB<ulong>(itemuid, stUpgrade.u_itemuid);
        GameUtils.ListAToListB<uint>(itemcount, stUpgrade.u_itemcount);
        stUpgrade.u_level = levels;

        //缓存强化信息
        upgradeItem = item;
        upgradeItemUids = new List<ulong>(itemuid);
        upgradeItemCounts = new List<uint>(itemcount);
        upgradeLevels = levels;
        upgradeGold = needGold;
        if (Globals.Instance.CliSession.SendPacket((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_C_S.SUB_GS_C_EQUIP_UPGRADE_REQUEST, stUpgrade))
        {
            Debug.Log("EquipUpgradeRequest Success!");
        }
    }

    /// <summary>
    /// 装备强化返回。u_level is the item's new level. The materials and gold of the request are
    /// taken off, and the upgrade screen redraws.
    /// </summary>
    public void HandleEquipUpgradeResult(MemoryStream stream)
    {
        CMD_GS_S_EquipUpgrade result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_EquipUpgrade), stream) as CMD_GS_S_EquipUpgrade;
        if (result.u_errorcode != (uint)ProtoErrorCode.OP_DB_NO_ERROR)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(result.u_errorcode), 1f);
            upgradeItem = null;
            return;
        }
        if (upgradeItem == null)
        {
            return;
        }
        uint newLevel = result.u_level != 0 ? result.u_level : upgradeItem.u_level + upgradeLevels;
        upgradeItem.u_level = newLevel;
        // The bag keeps its own object when the item came from elsewhere (a hero's slot).
        msgItemInfo bagItem = MainCtroller._instance.GetItemInfoByUid(upgradeItem.u_uniqueid);
        if (bagItem != null)
        {
            bagItem.u_level = newLevel;
        }
        MainCtroller._instance.ExpendItemFromUidAndCount(upgradeItemUids, upgradeItemCounts);
        MainCtroller._instance.userManager.ExpendGold(upgradeGold);
        GetMaterialDic();
        if (upgradeItem.u_equipherouid != 0)
        {
            Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(upgradeItem.u_equipherouid, true);
        }
        Singleton<MainLineTaskManager>.Instance.RefreshLocalCache();
        upgradeItem = null;

        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipUpGRadeResponse);
        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipUpGradeRefresh);
    }

    /// <summary>
    /// 清空强化信息
    /// </summary>
    public void ClearList()
    {
        mCurrentLevelItem = null;
        mNeedMaterialDic = null;
    }
    #endregion

    #region 材料栏
    /// <summary>
    /// 显示强化材料栏: the bar with the owned count of each upgrade material, over the current
    /// screen (made under the UI root on first use).
    /// </summary>
    public void ShowMaterialTool()
    {
        if (materialTool == null)
        {
            GameObject prefab = ResourcesLoader.Load<GameObject>("Furnace/EquipMaterialTool");
            if (prefab == null)
            {
                Debug.LogError("ResourcesLoader.Load Furnace/EquipMaterialTool error");
                return;
            }
            materialTool = NGUITools.AddChild(GameUIManager.mInstance.uiRoot.gameObject, prefab);
            materialTool.name = "EquipMaterialTool";
        }
        materialTool.SetActive(true);
        if (GameUIManager.mInstance.CurUISession != null)
        {
            UIPanel sessionPanel = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>();
            UIPanel toolPanel = materialTool.GetComponent<UIPanel>();
            if (sessionPanel != null && toolPanel != null)
            {
                toolPanel.depth = sessionPanel.depth + 2;
                toolPanel.sortingOrder = sessionPanel.sortingOrder;
            }
        }

        GetMaterialDic();
        string[] labelNames = { "MaterialOneNum", "MaterialTwoNum", "MaterialThreeNum", "MaterialFourNum" };
        for (uint i = 1; i <= 4; i++)
        {
            UILabel label = GameUtils.FindDeepChild<UILabel>(materialTool, labelNames[i - 1], true);
            if (label == null)
            {
                continue;
            }
            uint haveNum = 0;
            Dictionary<ulong, uint> stacks;
            if (materialDic.TryGetValue(Singleton<FixationIDData>.Instance.GetFixationID(i), out stacks))
            {
                foreach (uint count in stacks.Values)
                {
                    haveNum += count;
                }
            }
            label.text = haveNum.ToString();
        }
    }

    /// <summary>
    /// 隐藏强化材料栏
    /// </summary>
    public void HideMaterialTools()
    {
        if (materialTool != null)
        {
            materialTool.SetActive(false);
        }
    }
    #endregion

    #region 分解
    /// <summary>
    /// 装备分解请求: the unique ids of the equipment to break down.
    /// </summary>
    public void EquipDecomposeRequest(List<ulong> equipUids)
    {
        if (equipUids == null || equipUids.Count <= 0)
        {
            return;
        }
        CMD_GS_C_EquipDecompose stDecompose = new CMD_GS_C_EquipDecompose();
        stDecompose.u_userid = Globals.Instance.CliSession.userid;
        stDecompose.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB<ulong>(equipUids, stDecompose.u_equipuid);

        decomposeUids = new List<ulong>(equipUids);
        if (Globals.Instance.CliSession.SendPacket((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_C_S.SUB_GS_C_EQUIP_DECOMPOSE_REQUEST, stDecompose))
        {
            Debug.Log("EquipDecomposeRequest Success!");
        }
    }

    /// <summary>
    /// 装备分解返回。The equipment leaves the bag, m_iteminfo holds the returned items as they now
    /// stand in the bag (so what was gained is the rise of each count), u_usergold the gold after
    /// (u_addgold the gold gained).
    /// </summary>
    public void HandleEquipDecomposeResult(MemoryStream stream)
    {
        CMD_GS_S_EquipDecompose result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_EquipDecompose), stream) as CMD_GS_S_EquipDecompose;
        GUIPopupManager.Instance.ClosePopUp<UIIsDecomposePopup>("UIIsDecomposePopup");
        if (result.u_errorcode != (uint)ProtoErrorCode.OP_DB_NO_ERROR)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(result.u_errorcode), 1f);
            decomposeUids.Clear();
            return;
        }

        MainCtroller._instance.RemoveItemFormList(decomposeUids);
        decomposeUids.Clear();

        List<ItemAward> awards = new List<ItemAward>();
        foreach (msgItemInfo item in result.m_iteminfo)
        {
            msgItemInfo before = MainCtroller._instance.GetItemInfoByUid(item.u_uniqueid);
            uint beforeCount = before != null ? before.u_count : 0;
            if (item.u_count > beforeCount)
            {
                awards.Add(new ItemAward(item.u_itemid, item.u_count - beforeCount));
            }
            MainCtroller._instance.AddItemToAllList(item);
        }

        if (result.u_usergold != 0)
        {
            MainCtroller._instance.userManager.RefeshGold(result.u_usergold);
        }
        else if (result.u_addgold != 0)
        {
            MainCtroller._instance.userManager.AddGold(result.u_addgold);
        }

        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipDecomposeResponse);
        if (awards.Count > 0)
        {
            GUIPopupManager.Instance.CreatePopup<UIReturnItemPopup>(null, awards);
        }
    }
    #endregion
}

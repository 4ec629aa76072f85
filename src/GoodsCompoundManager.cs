/*
 * Drives equipment compounding. It lists compoundable items per category from the merge table,
 * tracks the chosen target, and computes required versus owned materials. It then sends the
 * compose request and applies the reply. GetNeedMaterialDic(count) and GetHaveMaterialDic() fill
 * the two cached dictionaries that CheckComposeClick reads, so they must run first. The reply
 * handler recomputes spent material uids from that same need dictionary. CheckRedDot uses the
 * overloads that build new dictionaries, leaving the selected target's cached state untouched.
 */
using CMD_GameServer;
using PublicMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using cylemex;
using UnityEngine;

/// <summary>
/// 装备物品合成控制类
/// </summary>
public class GoodsCompoundManager
{
    /// <summary>
    /// Set and cleared by the selection calls; most queries return null or 0 while it is null.
    /// </summary>
    public GOODSITEM_INFO targetGoodsItem = null;                           //当前选择要合成的物品
    /// <summary>
    /// Filled by GetNeedMaterialDic(count): material item id mapped to the amount needed for the
    /// chosen compose count.
    /// </summary>
    private Dictionary<uint, uint> needMaterialDic = new Dictionary<uint, uint>();        //当前选择要合成的物品所需要的物品及数量
    /// <summary>
    /// Filled by GetHaveMaterialDic(): for each key of needMaterialDic, the owned amount that is
    /// not equipped on a hero.
    /// </summary>
    private Dictionary<uint, uint> haveMaterialDic = new Dictionary<uint, uint>();        //当前选择要合成的物品所拥有的物品及数量


    /// <summary>
    /// Per-category caches that GetListFromExcelDic builds on first request, one for each _part
    /// value 0 to 5.
    /// </summary>
    private List<GOODSITEM_INFO> part0GoodsList = new List<GOODSITEM_INFO>();            //全部物品
    private List<GOODSITEM_INFO> part1GoodsList = new List<GOODSITEM_INFO>();            //武器
    private List<GOODSITEM_INFO> part2GoodsList = new List<GOODSITEM_INFO>();            //防具
    private List<GOODSITEM_INFO> part3GoodsList = new List<GOODSITEM_INFO>();            //饰品
    private List<GOODSITEM_INFO> part4GoodsList = new List<GOODSITEM_INFO>();            //符文
    private List<GOODSITEM_INFO> part5GoodsList = new List<GOODSITEM_INFO>();            //消耗品



    public GoodsCompoundManager()
    {
        // Routes the server's compose-result packet to HandleEquipComposeResult.
        Globals.Instance.CliSession.Register((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_S_C.SUB_GS_S_EQUIP_COMPOSE_RESULT, HandleEquipComposeResult);
    }

    //获取各部位需要合成的主材料物品集合
    public List<GOODSITEM_INFO> GetListFromExcelDic(uint _part)
    {
        // Loads the merge table on first use.
        if (ExcelReadManager.Instance.EquipComposeDic.Count <= 0)
        {
            ExcelReadManager.Instance.LoadEquipCompose();
        }
        switch (_part)
        {
            case 0:
                // Returns the cached list when it has entries. An empty list counts as not cached,
                // so a category with no items is rebuilt on every call.
                if (part0GoodsList.Count > 0)
                {
                    return part0GoodsList;
                }
                break;
            case 1:
                if (part1GoodsList.Count > 0)
                {
                    return part1GoodsList;
                }
                break;
            case 2:
                if (part2GoodsList.Count > 0)
                {
                    return part2GoodsList;
                }
                break;
            case 3:
                if (part3GoodsList.Count > 0)
                {
                    return part3GoodsList;
                }
                break;
            case 4:
                if (part4GoodsList.Count > 0)
                {
                    return part4GoodsList;
                }
                break;
            case 5:

                if (part5GoodsList.Count > 0)
                {
                    return part5GoodsList;
                }
                break;
            default:
                break;
        }
        List<GOODSITEM_INFO> goodsList = new List<GOODSITEM_INFO>();
        // Each merge row id is an item id, and the filter reads that item's row. Category 1 keeps
        // part 5; 2 keeps parts 1-4 and 6; 3 keeps part 7; 4 keeps part 8; 5 keeps bag_type 2; 0
        // keeps everything.
        List<EQUIPMERGE> equipList = ExcelReadManager.Instance.GetAllEquipMerge();
        foreach (var item in equipList)
        {
            GOODSITEM_INFO goodsInfo = ExcelReadManager.Instance.GetItemInfoByID(item.id);
            switch (_part)
            {
                case 0:
                    goodsList.Add(goodsInfo);
                    break;
                case 1:
                    if (goodsInfo.part == 5)
                    {
                        goodsList.Add(goodsInfo);
                    }
                    break;
                case 2:
                    if (goodsInfo.part == 1 || goodsInfo.part == 2 || goodsInfo.part == 3 || goodsInfo.part == 4 || goodsInfo.part == 6)
                    {
                        goodsList.Add(goodsInfo);
                    }
                    break;
                case 3:
                    if (goodsInfo.part == 7)
                    {
                        goodsList.Add(goodsInfo);
                    }
                    break;
                case 4:
                    if (goodsInfo.part == 8)
                    {
                        goodsList.Add(goodsInfo);
                    }
                    break;
                case 5:
                    if (goodsInfo.bag_type == 2)
                    {
                        goodsList.Add(goodsInfo);
                    }
                    break;
                default:
                    break;
            }
        }
        // The first call returns this fresh list while the cache receives a copy of its entries;
        // later calls return the cache object itself.
        if (goodsList != null)
        {
            switch (_part)
            {
                case 0:
                    part0GoodsList.AddRange(goodsList);
                    break;
                case 1:
                    part1GoodsList.AddRange(goodsList);
                    break;
                case 2:
                    part2GoodsList.AddRange(goodsList);
                    break;
                case 3:
                    part3GoodsList.AddRange(goodsList);
                    break;
                case 4:
                    part4GoodsList.AddRange(goodsList);
                    break;
                case 5:
                    part5GoodsList.AddRange(goodsList);
                    break;
                default:
                    break;
            }
        }
        return goodsList;
    }

    //选择要合成的物品时设置属性
    public void SelectGoodsItem(CommonGoodsItem go)
    {
        // Reads itemData.isSelect, so the cell's selection must already reflect the click; a
        // deselected cell clears the target. EquipComposeRefresh is raised either way so listeners
        // redraw.
        if (go.itemData.isSelect)
        {
            targetGoodsItem = go.itemInfo;
        }
        else
        {
            targetGoodsItem = null;
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipComposeRefresh);
    }

    public void CanelItemSelect(CommonGoodsItem go)
    {
        // Clears the target only when it is the cancelled item; a target must be set beforehand.
        if (targetGoodsItem.ID == go.itemInfo.ID)
        {
            targetGoodsItem = null;
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.EquipComposeRefresh);
    }

    //主界面装备合成时处理
    public uint GetComposeNeedGold(uint count)
    {
        if (targetGoodsItem == null)
        {
            return 0;
        }
        // Gold scales linearly, so lv_gold 200 with count 3 gives 600.
        uint _needGold = ExcelReadManager.Instance.GetEquipMergeByID(targetGoodsItem.ID).lv_gold * count;
        return _needGold;
    }

    //获取当前物品合成需要的物品 
    public Dictionary<uint, uint> GetNeedMaterialDic(uint count)
    {
        if (targetGoodsItem == null)
        {
            return null;
        }
        // Replaces the cached need dictionary with one built for this count; later have and uid
        // lookups use it.
        needMaterialDic.Clear();
        needMaterialDic = GetNeedMaterialDic(targetGoodsItem, count);
        return needMaterialDic;
    }

    public Dictionary<uint, uint> GetNeedMaterialDic(GOODSITEM_INFO target, uint count = 1)
    {
        if (target == null)
        {
            return null;
        }
        Dictionary<uint, uint> needList = new Dictionary<uint, uint>();
        // lv_ID and lv_num are parallel ';'-separated lists. For example, lv_ID "101;102" and
        // lv_num "2;5" with count 3 give {101:6, 102:15}. A repeated id keeps its last amount
        // instead of summing, and uint.Parse throws on a non-numeric entry.
        string[] materialIdList = ExcelReadManager.Instance.GetEquipMergeByID(target.ID).lv_ID.Split(';');
        string[] materialNumList = ExcelReadManager.Instance.GetEquipMergeByID(target.ID).lv_num.Split(';');
        for (int i = 0; i < materialIdList.Length; i++)
        {
            if (!needList.ContainsKey(uint.Parse(materialIdList[i])))
            {
                needList.Add(uint.Parse(materialIdList[i]), uint.Parse(materialNumList[i]) * count);
            }
            else
            {
                needList[uint.Parse(materialIdList[i])] = uint.Parse(materialNumList[i]) * count;
            }
        }
        return needList;
    }

    public Dictionary<uint, uint> GetHaveMaterialDic()
    {
        if (targetGoodsItem == null)
        {
            return null;
        }

        // Sums counts across all bag entries of each needed id, skipping entries equipped on a
        // hero. A material the player lacks gets 0 rather than no key, and needMaterialDic must be
        // filled first.
        haveMaterialDic.Clear();
        List<msgItemInfo> bag = MainCtroller._instance.GetAllGoodsList();
        foreach (uint key in needMaterialDic.Keys)
        {
            uint count = 0;
            foreach (var item in bag)
            {
                if (item.u_itemid == key && item.u_equipherouid == 0)
                {
                    count += item.u_count;
                }
            }
            haveMaterialDic.Add(key, count);
        }
        return haveMaterialDic;
    }

    public Dictionary<uint, uint> GetHaveMaterialDic(Dictionary<uint, uint> needMat)
    {
        if (needMat == null)
        {
            return null;
        }
        // Same tally as GetHaveMaterialDic(), but for any need dictionary and into a new one, so
        // the cached state is not changed.
        Dictionary<uint, uint> haveMat = new Dictionary<uint, uint>();
        List<msgItemInfo> bag = MainCtroller._instance.GetAllGoodsList();
        foreach (uint key in needMat.Keys)
        {
            uint count = 0;
            foreach (var item in bag)
            {
                if (item.u_itemid == key && item.u_equipherouid == 0)
                {
                    count += item.u_count;
                }
            }
            haveMat.Add(key, count);
        }
        return haveMat;
    }

    //获取需要使用的材料的唯一ID
    public Dictionary<ulong, uint> GetMaterialid()
    {
        // Chooses the concrete bag entries to spend for needMaterialDic, mapping each entry's
        // unique id to the amount taken from it.
        Dictionary<ulong, uint> rMat = new Dictionary<ulong, uint>();
        //dataID：needCount
        foreach (KeyValuePair<uint, uint> mat in needMaterialDic)
        {
            List<msgItemInfo> itemList = MainCtroller._instance.GetItemsInfoByid(mat.Key);
            if (itemList != null && itemList.Count > 0)
            {
                // Equipment: takes mat.Value separate pieces that are not on a hero, lowest level
                // first, each recorded with its full count.
                if (ExcelReadManager.Instance.GetItemInfoByID(mat.Key).bag_type == 1)
                {
                    //记录材料的唯一ID，（装备等级从低到高）
                    itemList.Sort((x, y) => { return x.u_level.CompareTo(y.u_level); });
                    List<msgItemInfo> materials = itemList.FindAll(x => x.u_equipherouid == 0);
                    for (int i = 0; i < mat.Value; i++)
                    {
                        rMat.Add(materials[i].u_uniqueid, materials[i].u_count);
                    }
                }
                if (ExcelReadManager.Instance.GetItemInfoByID(mat.Key).bag_type == 2)
                {
                    // Consumables: sorts stacks smallest first and drains them until the need is
                    // met. Needing 7 from stacks of 3 and 10 records 3 from the first and 4 from
                    // the second.
                    itemList.Sort((x, y) => { return x.u_count.CompareTo(y.u_count); });
                    uint needCount = mat.Value;
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        rMat.Add(itemList[i].u_uniqueid, 0);
                        if (itemList[i].u_count >= needCount)
                        {
                            rMat[itemList[i].u_uniqueid] = needCount;
                            break;
                        }
                        else
                        {
                            rMat[itemList[i].u_uniqueid] = itemList[i].u_count;
                            needCount -= itemList[i].u_count;
                            continue;
                        }
                    }
                }
            }
        }
        return rMat;
    }

    /// <summary>
    /// 检查是否需要提示红点
    /// </summary>
    /// <param name="part">装备在部位，part=0时所有部位</param>
    /// <returns></returns>
    public bool CheckRedDot(uint part = 0)
    {
        // True as soon as any item in the category has all its materials in the bag for a single
        // compose.
        List<GOODSITEM_INFO> goodsList = GetListFromExcelDic(part);
        bool isRedDot = false;
        foreach (var item in goodsList)
        {
            if (CheckRedDot(item))
            {
                isRedDot = true;
                break;
            }
        }
        return isRedDot;
    }
    public bool CheckRedDot(GOODSITEM_INFO goodsInfo)
    {
        // Uses the overloads that build new dictionaries, with compose count 1, so browsing red
        // dots leaves the selected target's dictionaries intact.
        Dictionary<uint, uint> needMatDic = GetNeedMaterialDic(goodsInfo);
        Dictionary<uint, uint> haveMatDic = GetHaveMaterialDic(needMatDic);
        bool isRefine = true;
        foreach (KeyValuePair<uint, uint> mat in needMatDic)
        {
            // A material absent from the owned tally, or short by any amount, fails the item.
            if (!haveMatDic.ContainsKey(mat.Key) || haveMatDic[mat.Key] < mat.Value)
            {
                isRefine = false;
                break;
            }
        }
        return isRefine;
    }

    //合成按钮点击
    public bool CheckComposeClick(uint count)
    {
        // Relies on the cached need and have dictionaries from the latest
        // GetNeedMaterialDic(count) and GetHaveMaterialDic() calls; it returns false when no needs
        // are loaded.
        if (needMaterialDic.Count <= 0)
        {
            return false;
        }
        bool couldComp = true;
        foreach (KeyValuePair<uint, uint> mat in needMaterialDic)
        {
            if (!haveMaterialDic.ContainsKey(mat.Key) || haveMaterialDic[mat.Key] < mat.Value)
            {
                couldComp = false;
                break;
            }
        }
        if (couldComp)
        {
            Dictionary<ulong, uint> materialDic = GetMaterialid();
            // Both lists are filled in one pass over the same dictionary, so uids and counts stay
            // paired by position.
            List<ulong> uidtList = new List<ulong>();
            List<uint> countList = new List<uint>();
            foreach (KeyValuePair<ulong, uint> mat in materialDic)
            {
                uidtList.Add(mat.Key);
                countList.Add(mat.Value);
            }
            EquipComposeRequest(targetGoodsItem.ID, uidtList, countList, count);
        }
        // True means the materials sufficed and the request was issued; the outcome arrives later
        // in HandleEquipComposeResult.
        return couldComp;
    }
    public string GetBagTypeString(uint type)
    {
        // Unknown codes give an empty string.
        string type_string = string.Empty;
        switch (type)
        {
            case 0:
                type_string = "装备";
                break;
            case 1:
                type_string = "消耗品";
                break;
            case 2:
                type_string = "卡牌碎片";
                break;
            case 3:
                type_string = "符文";
                break;
            default:
                break;
        }
        return type_string;
    }
    //主界面刷新需要资源
    public void Clear()
    {
        // Resets the selection and both cached dictionaries; the per-category lists are kept.
        targetGoodsItem = null;
        needMaterialDic.Clear();
        haveMaterialDic.Clear();
    }

    public void EquipComposeRequest(uint newEquipid, List<ulong> itemuid, List<uint> itemcount, uint count)
    {
        CMD_GS_C_EquipCompose compose = new CMD_GS_C_EquipCompose();
        compose.u_userid = Globals.Instance.CliSession.userid;
        compose.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        compose.u_newequipid = newEquipid;
        compose.u_composecount = count;
        // Copies the paired lists into the packet's repeated fields in the same order.
        GameUtils.ListAToListB<ulong>(itemuid, compose.u_itemuid);
        GameUtils.ListAToListB<uint>(itemcount, compose.u_itemcount);
        // The user id and dynamic pass come from the current session; the log only records that
        // the send call returned true.
        if (Globals.Instance.CliSession.SendPacket((uint)MDM_GS.MDM_GS_TRAIN, (ushort)SUB_C_S.SUB_GS_C_EQUIP_COMPOSE_REQUEST, compose))
            Debug.Log("EquipComposeRequest Success!");
    }

    public void HandleEquipComposeResult(System.IO.MemoryStream stream)
    {
        CMD_GS_S_EquipCompose result = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_EquipCompose), stream) as CMD_GS_S_EquipCompose;
        if (result.u_errorcode == (uint)ProtoErrorCode.OP_DB_NO_ERROR)
        {
            // Spent materials are recomputed from needMaterialDic and the current bag, so the
            // target and counts must not change between request and reply. The materials are then
            // removed locally and the new item is added before listeners redraw.
            Dictionary<ulong, uint> usedMaterials = GetMaterialid();
            MainCtroller._instance.ExpendItemFromUidAndCount(new List<ulong>(usedMaterials.Keys), new List<uint>(usedMaterials.Values));
            MainCtroller._instance.AddItemToAllList(result.m_iteminfo);
            Singleton<EventManager>.Instance.DispachEvent(EventId.EquipComposeRefresh);
            int _type = 1;
            uint _newEquipId=result.u_newequipid;
            List<uint> _newEquipCount = new List<uint>();
            _newEquipCount.Add(result.u_composecount);
            // Shows the result popup for the new item id with the count the server reports.
            FurnaceShowData _furnaceShow = new FurnaceShowData(_type, new List<uint>() { _newEquipId }, _newEquipCount, CommonType.Common);
            GUIPopupManager.Instance.CreatePopup<UIComposeShowPopup>(null, _furnaceShow);
        }
        else
        {
            // Any other error code shows its message through a delayed alert.
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(result.u_errorcode), 1);
        }
    }
}

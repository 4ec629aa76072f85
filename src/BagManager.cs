/*
 * Client-side bag logic that sends item requests (query, tidy, use, extend, sell, chip compose and
 * card draw) to the game server through CliSession and applies the protobuf replies to shared
 * state held by MainCtroller, its userManager and the HeroArchiveManager. Use, sale and
 * chip-compose requests first record item uid and count in expendItemDic; the reply then either
 * clears that cache on error or hands it to ExpendItemSuccess, which removes those counts from the
 * global item list, reopens the detail popup and raises BagRefresh. Query and tidy replies can
 * span several packets and act fully only on the one whose u_issendover is 1. The rest of the
 * class orders item lists through a chain of comparers, searches item names by text or pinyin
 * initials, and builds NGUI labels or string pairs for equipment and suit attributes.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;
using PublicMessage;
using CMD_GameServer;
using System.IO;
using ProtoBuf;
using System.Text;
using NPinyin;
using System;

/// <summary>
/// 背包系统：物品管理类
/// </summary>
public class BagManager
{
    /// <summary>
    /// Filled only by Search and cleared by the input listener before each search; GetSortList
    /// sorts this same list in place when asked for BagType.SearchResultBag.
    /// </summary>
    public List<PublicMessage.msgItemInfo> bSearchGoodsList;//搜索结果存储
    /// <summary>
    /// Snapshot of every bag's items from MainCtroller.GetAllGoodsList(0, true); it is replaced
    /// when the last query packet arrives and again at the start of every search.
    /// </summary>
    List<PublicMessage.msgItemInfo> allBagGoodsList;//所有背包物品集合
    /// <summary>
    /// ExpendItemSuccess shows its first element when a consumed item no longer exists, so it is
    /// expected to hold at least one item by then.
    /// </summary>
    public List<msgItemInfo> bCurrentList;//当前背包中的物品集合
    private List<PublicMessage.msgItemInfo> bReturnList;//用于返回的物品集合
    /// <summary>
    /// Pending consumption: item unique id mapped to the count to remove once the server confirms.
    /// Assigning through the indexer means a second request for the same uid replaces the earlier
    /// count instead of adding to it. Emptied on every failing reply and after a successful one.
    /// </summary>
    private Dictionary<ulong, uint> expendItemDic;

    /// <summary>
    /// Shown by ShowGoodsInfoPopup when it is called without an item.
    /// </summary>
    public msgItemInfo currentShowItem;
    public bool isTest = false; //用于测试

    /// <summary>
    /// Records the bag type of the latest QueryBagRequest, where 0 stands for every bag.
    /// </summary>
    private uint bQueryBagType; //当前查询的背包类型
    /// <summary>
    /// Sent as the bag type of ExtendBagRequest; while it is 0 that request sends nothing.
    /// </summary>
    public uint bCurrentBagType; //当前展示的背包类型
    /// <summary>
    /// Injected through SetGoodsInfoPopup; every popup method here does nothing while it is null.
    /// </summary>
    private UIGoodsShowPopup goodsInfoPopup;

    public BagManager()
    {
        allBagGoodsList = new List<PublicMessage.msgItemInfo>();
        bReturnList = new List<PublicMessage.msgItemInfo>();
        bSearchGoodsList = new List<PublicMessage.msgItemInfo>();
        expendItemDic = new Dictionary<ulong, uint>();
        bCurrentList = new List<PublicMessage.msgItemInfo>();
        // Handlers are registered as soon as the object exists, so Globals.Instance.CliSession
        // must already be set up when a BagManager is constructed.
        RegistCallBack();
    }

    #region msg callback
    /// <summary>
    /// 注册消息回调
    /// </summary>
    public void RegistCallBack()
    {
        //查询背包
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.QueryItemBagResult, HandleQueryBagResult);
        //使用物品
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.UseItemResult, HandleUseItemResult);
        //整理背包
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.TidyItemBagResult, HandleTidyBagResult);
        //扩大背包
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.ExtendBagResult, HandleExtendBagResult);
        //物品出售
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.SaleItemResult, HandleSaleItemResult);
        //碎片合成
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.ChipComposeResult, HandleChipComposeResult);
        //英雄商店抽卡
        Globals.Instance.CliSession.Register((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.DrawCardsResult, HandleDrawCards);
    }

    //向服务器请求查询背包
    //bagtype：要查询的背包类型；不填为查询全部背包，包含英雄背包
    public void QueryBagRequest(uint bagtype = 0)
    {
        // Every request carries the session's user id and dynamic password; the reply is handled
        // by HandleQueryBagResult, registered in RegistCallBack.
        CMD_GS_C_QueryItemBag stQuaryBag = new CMD_GS_C_QueryItemBag();
        stQuaryBag.u_userid = Globals.Instance.CliSession.userid;
        stQuaryBag.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stQuaryBag.u_bagtype = bagtype;

        // Stored before sending, so it holds the requested type even when SendPacket fails.
        bQueryBagType = bagtype;
        // SendPacket's boolean only decides whether a debug line is logged; a failed send is
        // neither retried nor reported to the player.
        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.QueryItemBag, stQuaryBag))
        {
            Debug.Log("QuaryBagRequest Success!");
        }
    }

    //查询背包请求结果回调
    public void HandleQueryBagResult(MemoryStream stream)
    {
        CMD_GS_S_QueryItemBag queryBagResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryItemBag), stream) as CMD_GS_S_QueryItemBag;
        // Results arrive in several packets; every packet is merged into the global item list,
        // and only the packet with u_issendover 1 triggers the refresh of the cached full list.
        // Sorted before being added so items enter the global list in display order.
        queryBagResult.m_iteminfo.Sort(SortByIsSettle);
        MainCtroller._instance.AddItemToAllList(queryBagResult.m_iteminfo);
        if (queryBagResult.u_issendover == 1)
        {
            //一次查询该用户所有背包物品数据后刷新互斥消息标识
            Globals.Instance.CliSession.RefreshServerDataFlag();
            // Bag type 0 asks MainCtroller for the items of every bag, the same convention
            // GetSortList documents.
            allBagGoodsList = MainCtroller._instance.GetAllGoodsList(0, true);
        }
    }

    //整理背包请求
    public void TidyBagRequest()
    {
        // Tidying names no bag type, so the server reply covers the user's items in general and is
        // merged by HandleTidyBagResult.
        CMD_GS_C_TidyItemBag stTidyBag = new CMD_GS_C_TidyItemBag();
        stTidyBag.u_userid = Globals.Instance.CliSession.userid;
        stTidyBag.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;

        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.TidyItemBag, stTidyBag))
        {
            Debug.Log("TidyBagRequest Success!");
        }
    }

    //整理背包请求结果回调
    public void HandleTidyBagResult(MemoryStream stream)
    {
        // Unlike the query reply, these items are merged without being sorted first and
        // allBagGoodsList is not refreshed; display order comes later from GetSortList.
        CMD_GS_S_TidyItemBag tidyBagResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_TidyItemBag), stream) as CMD_GS_S_TidyItemBag;
        // Every packet of the tidy reply is merged; the last one refreshes the bag.
        MainCtroller._instance.AddItemToAllList(tidyBagResult.m_iteminfo);
        if (tidyBagResult.u_issendover == 1)
        {
            //一次查询该用户所有背包物品数据后刷新互斥消息标识
            Globals.Instance.CliSession.RefreshServerDataFlag();
            // The false argument is the value every server-result path passes; only the search
            // listener raises BagRefresh with true.
            Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.BagRefresh, false);
        }
    }

    //使用物品请求
    //count:使用数量；
    //uniqueid:物品唯一ID；
    public void UseItemRequest(ulong uniqueid, uint count)
    {
        CMD_GS_C_UseItem stUseItem = new CMD_GS_C_UseItem();
        stUseItem.u_userid = Globals.Instance.CliSession.userid;
        stUseItem.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        // The requested count is cached in expendItemDic before sending so HandleUseItemResult can
        // remove exactly that amount from the local list on success.
        stUseItem.u_uniqueid = uniqueid;
        stUseItem.u_count = count;
        //缓存物品使用数量
        expendItemDic[uniqueid] = count;
        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.UseItem, stUseItem))
        {
            Debug.Log("UseItemRequest Success!");
        }
    }

    //使用物品请求结果回调
    public void HandleUseItemResult(MemoryStream stream)
    {
        CMD_GS_S_UseItem useItemResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_UseItem), stream) as CMD_GS_S_UseItem;
        // Any non-zero error code discards the whole pending cache, including entries queued by
        // other requests that have not been answered yet.
        if (useItemResult.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(useItemResult.u_errorcode), 1f);
            expendItemDic.Clear();
        }
        else
        {
            //钻石刷新
            if (useItemResult.u_diamond != 0)
            {
                // Currency and stamina are refreshed only when the reply carries a non-zero value,
                // so a zero leaves the local figure untouched.
                MainCtroller._instance.userManager.RefeshDiamond(useItemResult.u_diamond);
            }
            //金币刷新
            if (useItemResult.u_gold != 0)
            {
                MainCtroller._instance.userManager.RefeshGold(useItemResult.u_gold);
            }
            //体力刷新
            if (useItemResult.u_physicalpower != 0)
            {
                MainCtroller._instance.userManager.RefeshPhysicalPower(useItemResult.u_physicalpower);
            }
            // The stamina timer is copied on every successful reply, whatever the other fields
            // held.
            MainCtroller._instance.m_UserInfo.u_physicalpowertime = useItemResult.u_physicalpowertime;

            //请求成功
            ExpendItemSuccess();
        }
    }

    //扩大背包请求
    public void ExtendBagRequest(uint count)
    {
        // The packet is filled before the bag type check, so with bCurrentBagType 0 it is built
        // and then dropped without being sent.
        CMD_GS_C_ExtendItemBag stExtendBag = new CMD_GS_C_ExtendItemBag();
        stExtendBag.u_userid = Globals.Instance.CliSession.userid;
        stExtendBag.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stExtendBag.u_bagtype = bCurrentBagType;
        stExtendBag.u_count = count;
        if (bCurrentBagType == 0)
        {
            return;
        }
        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.ExtendBag, stExtendBag))
        {
            Debug.Log("ExtendBagRequest Success!");
        }
    }

    //扩大背包返回
    public void HandleExtendBagResult(MemoryStream stream)
    {
        CMD_GS_S_ExtendItemBag extendBagResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ExtendItemBag), stream) as CMD_GS_S_ExtendItemBag;
        // The diamond balance from the reply is applied before the capacity update and the refresh
        // event.
        if (extendBagResult.u_errorcode == (uint)ErrorID.Success)
        {
            MainCtroller._instance.userManager.RefeshDiamond(extendBagResult.u_diamond);
            // Each extendable bag type owns a fixed slot of u_itembagcapacity: equipment 0, props
            // 1, egg bag 2, hero chips 3; the array must therefore hold at least four entries.
            switch (extendBagResult.u_bagtype)
            {
                case (uint)BagType.EquipBag:
                    //装备包裹
                    MainCtroller._instance.m_UserInfo.u_itembagcapacity[0] = extendBagResult.u_itembagcapacity;
                    break;
                case (uint)BagType.PropBag:
                    //道具包
                    MainCtroller._instance.m_UserInfo.u_itembagcapacity[1] = extendBagResult.u_itembagcapacity;
                    break;
                case (uint)BagType.EggBag:
                    //装备碎片包
                    MainCtroller._instance.m_UserInfo.u_itembagcapacity[2] = extendBagResult.u_itembagcapacity;
                    break;
                case (uint)BagType.HeroChipBag:
                    //英雄碎片包
                    MainCtroller._instance.m_UserInfo.u_itembagcapacity[3] = extendBagResult.u_itembagcapacity;
                    break;
                // Any other bag type still gets the diamond refresh and the BagRefresh event, but
                // no capacity slot is changed.
                default:
                    break;
            }

            Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.BagRefresh, false);
        }
        else
        {
            // This error text comes from a StringManager key built as "ESessionError_" plus the
            // code, not from GameUITools.GetErrorContent as in the other handlers.
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + extendBagResult.u_errorcode), 1.5f);
        }
    }

    /// <summary>
    /// 物品出售
    /// </summary>
    /// <param name="itemuid">物品唯一自增ID集合</param>
    /// <param name="count">物品数量集合</param>
    public void SaleItemRequest(List<ulong> itemuid, List<uint> count)
    {
        // Several items can be sold in one request; itemuid and count are copied into the packet's
        // repeated fields and then cached per uid for HandleSaleItemResult.
        CMD_GS_C_ItemSale stSaleItem = new CMD_GS_C_ItemSale();
        stSaleItem.u_userid = Globals.Instance.CliSession.userid;
        stSaleItem.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        GameUtils.ListAToListB<ulong>(itemuid, stSaleItem.u_itemuid);
        GameUtils.ListAToListB<uint>(count, stSaleItem.u_itemcount);
        //缓存物品使用数量
        for (int i = 0; i < itemuid.Count; i++)
        {
            // itemuid and count are paired by index; count must be at least as long as itemuid.
            expendItemDic[itemuid[i]] = count[i];
        }
        // The reply is handled by HandleSaleItemResult, which on success adds the gold and removes
        // the cached counts.
        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.SaleItem, stSaleItem))
        {
            Debug.Log("SaleRequest Success!");
        }
    }

    /// <summary>
    /// 物品出售返回
    /// </summary>
    public void HandleSaleItemResult(MemoryStream stream)
    {
        CMD_GS_S_ItemSale stSaleItemResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_ItemSale), stream) as CMD_GS_S_ItemSale;
        if (stSaleItemResult.u_errorcode == (uint)ErrorID.Success)
        {
            // Gold is added as a delta here, while the use-item path replaces the balance through
            // RefeshGold.
            MainCtroller._instance.userManager.AddGold(stSaleItemResult.u_addgold);
            ExpendItemSuccess();
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(stSaleItemResult.u_errorcode), 1f);
            // On failure the cache is cleared so the next successful reply does not remove items
            // from this failed sale.
            expendItemDic.Clear();
        }
    }

    /// <summary>
    /// 碎片合成
    /// </summary>
    /// <param name="itemid">合成物品的物品类型ID</param>
    /// <param name="itemuid">碎片的唯一ID</param>
    /// <param name="count">合成物品的数量</param>
    /// <param name="heroId">碎片对应的英雄ID</param>
    public void ChipComposeRequest(uint itemid, ulong itemuid, uint count, uint heroId = 0)
    {
        // The chip stack is identified by itemuid; itemid is used only to read the item table for
        // the per-unit chip cost.
        CMD_GS_C_HeroChipCompose stComposeRequest = new CMD_GS_C_HeroChipCompose();
        stComposeRequest.u_userid = Globals.Instance.CliSession.userid;
        stComposeRequest.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stComposeRequest.u_itemuid = itemuid;
        stComposeRequest.u_composecount = count;
        stComposeRequest.u_heroid = heroId;
        //缓存碎片使用数量
        expendItemDic[itemuid] = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemid).camp_ef_num * count;

        // The cached count is chips per unit times units: with camp_ef_num 10 and count 3, 30
        // chips are removed from the stack when the server confirms.
        if (Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG, (ushort)MsgDataType.ChipCompose, stComposeRequest))
        {
            Debug.Log("ChipComposeRequest Success!");
        }
    }

    public void HandleChipComposeResult(MemoryStream stream)
    {
        CMD_GS_S_HeroChipCompose stComposeResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_HeroChipCompose), stream) as CMD_GS_S_HeroChipCompose;
        if (stComposeResult.u_errorcode == (uint)ErrorID.Success)
        {
            // The get-way popup is closed first, then any composed heroes are recorded before the
            // result popup opens.
            GUIPopupManager.Instance.ClosePopUp<UIItemGetWayPopup>("UIItemGetWayPopup");
            // Each hero returned by the server is added to the shared hero dictionary under its
            // unique id and pushed to the hero archive.
            foreach (msgHeroInfo info in stComposeResult.m_heroinfo)
            {
                //更新对应的英雄信息
                MainCtroller._instance.AllHeroInfoDic.Add(info.u_uniqueid, info);
                Singleton<HeroArchiveManager>.Instance.RefreshArchiveHeroInfo(null, info);
            }
            // The result popup shows only the first hero's id together with the number of heroes
            // returned, so one compose yields one entry of count n.
            if (stComposeResult.m_heroinfo.Count > 0)
            {
                FurnaceShowData showData = new FurnaceShowData((int)FurnaceType.Restaurant, new List<uint> { stComposeResult.m_heroinfo[0].u_heroid }, new List<uint> { (uint)stComposeResult.m_heroinfo.Count });
                GUIPopupManager.Instance.CreatePopup<UIComposeShowPopup>(null, showData);
            }
            //弹出请求操作成功界面
            ExpendItemSuccess();
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(stComposeResult.u_errorcode), 1f);
            expendItemDic.Clear();
        }
    }

    /// <summary>
    /// Draw costs are passed as parallel lists copied into u_itemuid and u_itemcount; unlike use,
    /// sale and compose, nothing is cached in expendItemDic, so the draw reply removes no items
    /// from the local bag.
    /// </summary>
    public void DrawCardsRequest(uint count,List<ulong> itemid,List<uint> itemcount,uint isfree,uint pool)
    {
        CMD_GS_C_DrawCard stDrawCard = new CMD_GS_C_DrawCard();
        stDrawCard.u_userid = Globals.Instance.CliSession.userid;
        stDrawCard.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        stDrawCard.u_count = count;
        stDrawCard.u_isfree = isfree;
        stDrawCard.u_pool = pool;
        GameUtils.ListAToListB<ulong>(itemid, stDrawCard.u_itemuid);
        GameUtils.ListAToListB<uint>(itemcount, stDrawCard.u_itemcount);
        if(Globals.Instance.CliSession.SendPacket((ushort)MsgType.MSG_S2C_ITEM_BAG,(ushort)MsgDataType.DrawCard,stDrawCard))
        {

        }
    }

    /// <summary>
    /// Registered for DrawCardsResult; on success it updates diamonds, both free-draw timers and
    /// the hero collection, plays a sound, then forwards the whole reply through DrawCardsRefresh.
    /// </summary>
    void HandleDrawCards(MemoryStream stream)
    {
        CMD_GS_S_DrawCard stDrawCardResult = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_DrawCard), stream) as CMD_GS_S_DrawCard;
        // Failure alerts use a 0.8 second delay here against 1 second elsewhere; no local state is
        // touched on this path.
        if(stDrawCardResult.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(stDrawCardResult.u_errorcode), 0.8f);
        }
        else
        {
            //抽卡成功
            MainCtroller._instance.userManager.RefeshDiamond(stDrawCardResult.u_diamond);
            // Both free-draw timers are overwritten from every successful reply, whichever pool
            // was drawn.
            MainCtroller._instance.m_UserInfo.u_freedrawequiptime = stDrawCardResult.u_freedrawequiptime;
            MainCtroller._instance.m_UserInfo.u_freedrawherotime = stDrawCardResult.u_freedrawherotime;
            foreach (msgHeroInfo info in stDrawCardResult.m_heroinfo)
            {
                //更新对应的英雄信息
                MainCtroller._instance.AllHeroInfoDic.Add(info.u_uniqueid, info);
                Singleton<HeroArchiveManager>.Instance.RefreshArchiveHeroInfo(null, info);
            }
            Globals.Instance.AudioMgr.PlaySound("DrawCardBtn");
            // The full reply object is passed along so listeners can read the drawn results
            // themselves.
            Singleton<EventManager>.Instance.DispachEvent<CMD_GS_S_DrawCard>(EventId.DrawCardsRefresh, stDrawCardResult);
        }
    }

    /// <summary>
    /// 操作成功后的回调处理
    /// 点开具体物品界面查看物品；
    /// </summary>
    void ExpendItemSuccess()
    {
        // Shared tail of the use, sale and compose handlers: it applies every cached uid and
        // count, then clears the cache so a later reply cannot apply them twice.
        if (expendItemDic == null)
        {
            return;
        }
        else
        {
            // Each cached entry is processed in turn, so a sale of several items opens the detail
            // popup once per item and the last one shown stays visible.
            foreach (KeyValuePair<ulong, uint> kvp in expendItemDic)
            {
                // The cached count is removed from the global list first; the lookup below then
                // tells whether anything of the stack is left.
                MainCtroller._instance.RemoveItemFormList(kvp.Key, false, kvp.Value);
                // When part of the stack remains, the popup is refreshed with the updated item so
                // the player sees the new count.
                if (MainCtroller._instance.GetItemInfoByUid(kvp.Key) != null)
                {
                    ShowGoodsInfoPopup(MainCtroller._instance.GetItemInfoByUid(kvp.Key));
                }
                else
                {
                    // When the stack is gone, the popup falls back to the first item of the
                    // current bag view.
                    ShowGoodsInfoPopup(bCurrentList[0]);
                }
            }
            //操作成功后刷新背包
            Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.BagRefresh, false);
            //清空物品使用缓存
            expendItemDic.Clear();
        }
    }
    #endregion

    /// <summary>
    /// 背包物品排序（参数为0，则对所有物品排序）
    /// </summary>
    public List<PublicMessage.msgItemInfo> GetSortList(uint bagtype, bool isOrder = true)
    {
        // Returns an ordered list for one bag type, or for every bag when bagtype is 0, using
        // SortByIsSettle.
        List<PublicMessage.msgItemInfo> sortList = new List<PublicMessage.msgItemInfo>();
        // For search results the sort reorders bSearchGoodsList itself, since the same reference
        // is returned.
        if (bagtype == (uint)BagType.SearchResultBag) //搜索结果
        {
            sortList = bSearchGoodsList;
        }
        else
        {
            // The list for other bag types is taken from MainCtroller each time, so it reflects
            // the latest merges and removals.
            sortList = MainCtroller._instance.GetAllGoodsList(bagtype, true);
        }
        
        //物品是否整理排序
        sortList.Sort(SortByIsSettle);
        return sortList;
    }

    #region 拆分格子
    /// <summary>
    /// Flattens a list into display cells by running every entry through SplitItem; entries under
    /// 1000 pass through as the same objects.
    /// </summary>
    private List<msgItemInfo> SplitGrid(List<msgItemInfo> target)
    {
        List<msgItemInfo> tmp = new List<msgItemInfo>();
        foreach (var item in target)
        {
            List<msgItemInfo> splitTmp = SplitItem(item);
            foreach (var item1 in splitTmp)
            {
                tmp.Add(item1);
            }
        }
        return tmp;
    }

    /// <summary>
    /// Breaks a large stack into cells of 999: for u_count 2500 the loop makes 2500/999+1 = 3
    /// cells, the first two set to 999 and the last to 2500 % 999 = 502.
    /// </summary>
    private List<msgItemInfo> SplitItem(msgItemInfo itemInfo)
    {
        List<msgItemInfo> items = new List<msgItemInfo>();
        // Integer division by 1000 is positive only when the count is 1000 or more; smaller stacks
        // are returned unchanged as one cell.
        if (itemInfo.u_count / 1000 > 0)
        {
            for (int i = 0; i < (itemInfo.u_count / 999 + 1); i++)
            {
                msgItemInfo item = new msgItemInfo();
                item.u_collecttime = itemInfo.u_collecttime;
                item.u_count = itemInfo.u_count;
                item.u_istidy = itemInfo.u_istidy;
                item.u_level = itemInfo.u_level;
                items.Add(item);
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (i == (items.Count - 1))
                {
                    items[i].u_count = items[i].u_count % 999;
                }
                else
                {
                    items[i].u_count = 999;
                }
            }
        }
        else
        {
            // The original object is added, not a copy, so later edits to this cell change the
            // source item as well.
            items.Add(itemInfo);
        }
        return items;
    }
    #endregion

    #region 搜索
    /// <summary>
    /// 添加搜索框搜索功能监听
    /// </summary>
    public void SearchGoods(UIInput _Input, UIToggle _Toggle)
    {
        // Adds a listener to the input's onChange, so the search reruns on every text change
        // rather than on submit.
        EventDelegate.Add(_Input.onChange, () =>
        {
            // An emptied box returns early, which leaves the previous search results in place.
            if (_Input.value == string.Empty)
            {
                return;
            }
            // The toggle is switched on before searching so the search result view is selected
            // even when nothing matches.
            _Toggle.Set(true);
            //搜索出的资源
            if (bSearchGoodsList != null) 
            {
                bSearchGoodsList.Clear();
            }
            // With no match the player gets an alert and no refresh event is raised, so the view
            // keeps showing an empty result list.
            if (!Search(_Input.value))
            {
                Singleton<AlertManager>.Instance.DelayAlert("未搜索到相关物品", 1.5f);
                return;
            }
            // True marks this refresh as coming from the search; every server-result path passes
            // false.
            Singleton<EventManager>.Instance.DispachEvent<bool>(EventId.BagRefresh, true);
        });
        
    }

    /// <summary>
    /// 搜索功能具体实现
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    private bool Search(string text)
    {       
        // Matches are appended to bSearchGoodsList, which the caller is expected to clear first;
        // returns whether anything is in it afterwards.
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        // The snapshot is rebuilt from MainCtroller on every search so items changed since the
        // last query are included.
        allBagGoodsList = MainCtroller._instance.GetAllGoodsList(0, true);
        foreach (var item in allBagGoodsList)
        {
            // The display name is resolved through the item table's name key, and the text table
            // gives the localized string.
            string itemName = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(item.u_itemid).name_str);
            // An item matches when the text occurs in its pinyin initials, its display name, or
            // the upper-cased initials; the search text itself is not changed, so lower-case
            // initials only match the first form.
            if (GetFirstSpell(itemName).ToString().Contains(text) || itemName.Contains(text) || GetFirstSpell(itemName).ToString().ToUpper().Contains(text))
            {
                // The Contains check keeps an item from being listed twice.
                if (!bSearchGoodsList.Contains(item))
                {
                    bSearchGoodsList.Add(item);
                }
            }
        }
        // Returns false for an empty result so the listener can alert the player instead of
        // refreshing.
        if (bSearchGoodsList == null || bSearchGoodsList.Count <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取汉字首字母
    /// </summary>
    /// <param name="str">传入的字符串</param>
    /// <returns></returns>
    public string GetFirstSpell(string str)
    {
        // Turns a name into one letter per character, e.g. a two-character Chinese name gives its
        // two pinyin initials; a string whose default-encoding byte count equals its length is
        // copied as is.
        char[] arr = str.ToCharArray();
        StringBuilder pyc = new StringBuilder();
        // More bytes than chars means at least one multi-byte character, so every character, Latin
        // ones included, goes through the pinyin lookup.
        if (Encoding.Default.GetByteCount(str) > arr.Length)
        {
            foreach (char c in arr)
            {
                // Only the first character of each pinyin result is kept, so it must return a
                // non-empty string for every character in the name.
                pyc.Append(Pinyin.GetPinyin(c).ToCharArray()[0]);
            }
        }
        else
        {
            pyc.Append(arr);
        }
        return pyc.ToString();
    }
    #endregion

    #region  排序
    /// <summary>
    /// Root comparer: items with a lower u_istidy come first; within tidy value 0 the newest
    /// collected come first, otherwise ordering falls through bag type and quality.
    /// </summary>
    public int SortByIsSettle(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        // Different tidy flags decide the order directly; no table lookup is needed.
        if (a.u_istidy.CompareTo(b.u_istidy) != 0)
            return a.u_istidy.CompareTo(b.u_istidy);
        // Both items share the same flag here, so testing a alone is enough to choose the branch.
        if (a.u_istidy == 0)  //时间排序
            return SortByTime(a, b);
        else //不同类型排序
            return SortByGoodsType(a, b);
    }
    private int SortByTime(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        // Negated so larger collect times, the more recent ones, sort to the front.
        return -a.u_collecttime.CompareTo(b.u_collecttime);
    }
    /// <summary>
    /// Orders by table bag_type ascending; inside bag_type 3 items that can be compounded come
    /// first, others go straight to quality.
    /// </summary>
    private int SortByGoodsType(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).bag_type) != 0)
            return Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).bag_type);
        // Bag types are equal at this point, so a's value stands for both items.
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type == 3)
            return SortByIsCompound(a, b);
        return SortByQuality(a, b);
    }
    /// <summary>
    /// An item counts as compoundable when u_count / camp_ef_num is at least 1: 25 chips with
    /// camp_ef_num 10 give 2, true; 7 give 0, false.
    /// </summary>
    private int SortByIsCompound(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        bool aFlag = false;
        bool bFlag = false;
        if (a.u_count / Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).camp_ef_num >= 1)
        {
            aFlag = true;
        }
        if (b.u_count / Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).camp_ef_num >= 1)
        {
            bFlag = true;
        }
        if (aFlag.CompareTo(bFlag) != 0)
        {
            // Negating the bool comparison puts true before false, so ready-to-compound stacks
            // lead.
            return -(aFlag.CompareTo(bFlag));
        }
            return SortByQuality(a, b);
    }
    /// <summary>
    /// Higher table order comes first; ties go on by star and level for equipment tabs, by part for
    /// bag_type 4, otherwise by count. The branch is chosen from a's bag type only.
    /// </summary>
    public int SortByQuality(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).order.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).order) != 0)
            return -Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).order.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).order);
        else if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type == (uint)ItemTabType.EquipBag)
            return SortByStar(a, b);
        else if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type == 4)
            return SortByPart(a, b);
        else
            return SortByNum(a, b);
    }
    /// <summary>
    /// Mirror of SortByQuality for ascending display: lower order first, and every tie-breaker
    /// result is negated, so the whole chain is reversed.
    /// </summary>
    public int SortByQualityAnti(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).order.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).order) != 0)
            return Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).order.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).order);
        else if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type == (uint)ItemTabType.EquipBag)
            return -SortByStar(a, b);
        else if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).bag_type == 4)
            return -SortByPart(a, b);
        else
            return -SortByNum(a, b);
    }
    /// <summary>
    /// More stars first, then SortByLevel.
    /// </summary>
    private int SortByStar(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).star.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).star) != 0)
            return -Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).star.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).star);
        else
            return SortByLevel(a, b);
    }
    /// <summary>
    /// Larger stacks first; equal counts fall to name order.
    /// </summary>
    private int SortByNum(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (a.u_count.CompareTo(b.u_count) != 0)
            return -a.u_count.CompareTo(b.u_count);
        else
            return SortByName(a, b);
    }
    /// <summary>
    /// Lower part value first, ascending unlike the other keys; ties go to SortByIsAim.
    /// </summary>
    private int SortByPart(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).part.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).part) != 0)
        {
            return Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).part.CompareTo(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).part);
        }
        else
        {
            return SortByIsAim(a, b);
        }
    }
    /// <summary>
    /// Items whose table aim is non-zero are placed before those with aim 0; ties are settled by
    /// name.
    /// </summary>
    private int SortByIsAim(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        bool aFlag = false;
        bool bFlag = false;
        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).aim == 0)
        {
            aFlag = false;
        }
        else
        {
            aFlag = true;
        }

        if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).aim == 0)
        {
            bFlag = false;
        }
        else
        {
            bFlag = true;
        }

        if (aFlag.CompareTo(bFlag) != 0)
        {
            return -aFlag.CompareTo(bFlag);
        }
        return SortByName(a, b);
    }
    /// <summary>
    /// Higher u_level first, then name.
    /// </summary>
    private int SortByLevel(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        if (a.u_level.CompareTo(b.u_level) != 0)
            return -a.u_level.CompareTo(b.u_level);
        else
            return SortByName(a, b);
    }
    /// <summary>
    /// Compares only the first character of each localized name by its char code, so names sharing
    /// a first character compare as equal.
    /// </summary>
    private int SortByName(PublicMessage.msgItemInfo a, PublicMessage.msgItemInfo b)
    {
        char nameStrA = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(a.u_itemid).name_str).ToCharArray()[0];
        char nameStrB = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetItemInfoByID(b.u_itemid).name_str).ToCharArray()[0];
        return nameStrA.CompareTo(nameStrB);
    }
    #endregion

    #region 物品详情弹窗使用

    /// <summary>
    /// Must be called before any detail popup can show; until then ShowGoodsInfoPopup and
    /// CloseGoodsInfoPopup do nothing.
    /// </summary>
    public void SetGoodsInfoPopup(UIGoodsShowPopup showPopup)
    {
        this.goodsInfoPopup = showPopup;
    }

    /// <summary>
    /// 弹窗物品详情窗口；
    /// </summary>
    /// <param name="itemInfo">当弹出的物品为非点击物品时，则为指定的物品</param>
    public void ShowGoodsInfoPopup(msgItemInfo itemInfo = null)
    {
        // Without a registered popup nothing is shown, even when an item is given.
        if (goodsInfoPopup == null)
        {
            return;
        }
        // A null argument means reopen the item the player last selected; with no selection
        // either, nothing happens.
        if (itemInfo == null)
        {
            if (currentShowItem != null)
            {
                goodsInfoPopup.ShowInfoPopup(currentShowItem);
            }
            else
            {
                return;
            }
        }
        else
        {
            goodsInfoPopup.ShowInfoPopup(itemInfo);
        }
    }

    /// <summary>
    /// 关闭物品详情
    /// </summary>
    public void CloseGoodsInfoPopup()
    {
        // Safe to call before a popup is registered; it simply does nothing then.
        if (goodsInfoPopup != null)
        {
            goodsInfoPopup.CloseShowInfoPop();
        }
    }
    #endregion

    #region 物品属性显示
    /// <summary>
    /// 装备属性显示（区别于物品详情界面显示，不计详情界面中的装备强化属性）
    /// </summary>
    /// <param name="gridParent">需要创建Label的parent，当父节点含UIGrid组件时，自动refresh</param>
    /// <param name="labelObj">需要创建的Label预制体</param>
    /// <param name="itemInfo">装备信息</param>
    /// <param name="labelColor">Label显示颜色</param>
    /// <param name="isClear">是否先清空父节点下的子集</param>
    /// <param name="level">强化级别（强化级别1~15故属性显示方式需要根据级别加成）</param>
    public void ShowEquipProperty(GameObject gridParent, GameObject labelObj, GOODSITEM_INFO itemInfo, Color labelColor, bool isClear = false, uint level = 0)
    {
        // Builds one label per non-zero base stat under gridParent, always in the fixed order
        // attack, magic attack, defense, magic defense, HP, speed, hit, dodge, true damage,
        // energy, lifesteal, crit rate, crit damage, crit defense; zero stats get no label.
        if (isClear)
        {
            //清空子集
            NGUITools.DestroyChildren(gridParent.transform);
        }
        GameObject go;
        //基础攻击属性（如果该装备基础攻击属性不为0）
        if (itemInfo.attack != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            // Level 0 and level 1 both add nothing; from level 2 on each level adds one step of
            // the _add value.
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            // Worked example: attack 100, attack_add 12, level 5 gives 100 + 4 * 12 = 148; the
            // float is truncated toward zero by the int cast.
            int attribute = (int)(itemInfo.attack + strengthParam * itemInfo.attack_add);
            UILabel lab = go.GetComponent<UILabel>();
            // The label may sit on the prefab root or on a child; the first UILabel found in the
            // children is used as the fallback.
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            // The shown name comes from an Attribute_ key; the key numbers do not follow display
            // order, e.g. dodge uses Attribute_10 and lifesteal Attribute_11.
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_1"), attribute);
            lab.color = labelColor;
        }
        //基础术攻属性（如果该装备基础术攻属性不为0）
        if (itemInfo.mattck != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.mattck + strengthParam * itemInfo.mattck_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_2"), attribute);
            lab.color = labelColor;
        }
        //基础物防属性（如果该装备基础物防属性不为0）
        if (itemInfo.def != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.def + strengthParam * itemInfo.def_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_3"), attribute);
            lab.color = labelColor;
        }
        //基础术防属性（如果该装备基础术防不为0）
        if (itemInfo.mdef != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.mdef + strengthParam * itemInfo.mdef_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_4"), attribute);
            lab.color = labelColor;
        }
        //基础血量属性（如果该装备基础血量属性不为0）
        if (itemInfo.hp != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.hp + strengthParam * itemInfo.hp_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_5"), attribute);
            lab.color = labelColor;
        }
        //基础速度属性（如果该装备基础速度属性不为0）
        if (itemInfo.speed != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.speed + strengthParam * itemInfo.speed_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_6"), attribute);
            lab.color = labelColor;
        }

        //基础命中属性（如果该装备基础命中属性不为0）
        if (itemInfo.hit != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.hit + strengthParam * itemInfo.hit_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_7"), attribute);
            lab.color = labelColor;
        }
        //基础闪避属性（如果该装备基础闪避属性不为0）
        if (itemInfo.shanbi != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.shanbi + strengthParam * itemInfo.shanbi_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_10"), attribute);
            lab.color = labelColor;
        }
        //基础真实伤害属性（如果该装备基础真实伤害属性不为0）
        if (itemInfo.zhenshidm != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.zhenshidm + strengthParam * itemInfo.zhenshidm_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_12"), attribute);
            lab.color = labelColor;
        }
        //基础充能属性（如果该装备基础充能属性不为0）
        if (itemInfo.energy != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.energy + strengthParam * itemInfo.energy_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_13"), attribute);
            lab.color = labelColor;
        }
        //基础吸血属性（如果该装备基础吸血属性不为0）
        if (itemInfo.xixue != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.xixue + strengthParam * itemInfo.xixue_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_11"), attribute);
            lab.color = labelColor;
        }
        //基础暴击概率（如果该装备基础暴击概率不为0）
        if (itemInfo.baoji != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baoji + strengthParam * itemInfo.baoji_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_8"), attribute);
            lab.color = labelColor;
        }
        //基础暴击伤害（如果该装备基础暴击伤害不为0）
        if (itemInfo.baojidm != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baojidm + strengthParam * itemInfo.baojidm_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_9"), attribute);
            lab.color = labelColor;
        }
        //基础破暴值（如果该装备基础破暴值不为0）
        if (itemInfo.baojidef != 0)
        {
            go = NGUITools.AddChild(gridParent, labelObj);
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baojidef + strengthParam * itemInfo.baojidef_add);
            UILabel lab = go.GetComponent<UILabel>();
            if (lab == null) { lab = go.GetComponentInChildren<UILabel>(); }
            lab.text = string.Format("{0}：{1}", Singleton<StringManager>.Instance.GetString("Attribute_14"), attribute);
            lab.color = labelColor;
        }
        //刷新UIGrid
        if (gridParent.GetComponent<UIGrid>() != null)
        {
            // Setting repositionNow makes an attached UIGrid lay out the new labels; without a
            // grid they keep the prefab's local position.
            gridParent.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    /// <summary>
    /// 获获取装备的基础属性信息
    /// </summary>
    /// <param name="itemInfo">装备信息</param>
    /// <param name="level">强化级别</param>
    public List<KeyValuePair<string, string>> GetGoodsProperty(GOODSITEM_INFO itemInfo, uint level = 0)
    {
        // Same stat order and level formula as ShowEquipProperty, returned as localized name and
        // value strings instead of labels.
        List<KeyValuePair<string, string>> goodsLists = new List<KeyValuePair<string, string>>();
        //基础攻击属性（如果该装备基础攻击属性不为0）
        if (itemInfo.attack != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.attack + strengthParam * itemInfo.attack_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_1"), attribute.ToString()));
        }
        //基础术攻属性（如果该装备基础术攻属性不为0）
        if (itemInfo.mattck != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.mattck + strengthParam * itemInfo.mattck_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_2"), attribute.ToString()));
        }
        //基础物防属性（如果该装备基础物防属性不为0）
        if (itemInfo.def != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.def + strengthParam * itemInfo.def_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_3"), attribute.ToString()));
        }
        //基础术防属性（如果该装备基础术防不为0）
        if (itemInfo.mdef != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.mdef + strengthParam * itemInfo.mdef_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_4"), attribute.ToString()));
        }
        //基础血量属性（如果该装备基础血量属性不为0）
        if (itemInfo.hp != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.hp + strengthParam * itemInfo.hp_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_5"), attribute.ToString()));
        }
        //基础速度属性（如果该装备基础速度属性不为0）
        if (itemInfo.speed != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.speed + strengthParam * itemInfo.speed_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_6"), attribute.ToString()));
        }

        //基础命中属性（如果该装备基础命中属性不为0）
        if (itemInfo.hit != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.hit + strengthParam * itemInfo.hit_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_7"), attribute.ToString()));
        }
        //基础闪避属性（如果该装备基础闪避属性不为0）
        if (itemInfo.shanbi != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.shanbi + strengthParam * itemInfo.shanbi_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_10"), attribute.ToString()));
        }
        //基础真实伤害属性（如果该装备基础真实伤害属性不为0）
        if (itemInfo.zhenshidm != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.zhenshidm + strengthParam * itemInfo.zhenshidm_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_12"), attribute.ToString()));
        }
        //基础充能属性（如果该装备基础充能属性不为0）
        if (itemInfo.energy != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.energy + strengthParam * itemInfo.energy_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_13"), attribute.ToString()));
        }
        //基础吸血属性（如果该装备基础吸血属性不为0）
        if (itemInfo.xixue != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.xixue + strengthParam * itemInfo.xixue_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_11"), attribute.ToString()));
        }
        //基础暴击概率（如果该装备基础暴击概率不为0）
        if (itemInfo.baoji != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baoji + strengthParam * itemInfo.baoji_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_8"), attribute.ToString()));
        }
        //基础暴击伤害（如果该装备基础暴击伤害不为0）
        if (itemInfo.baojidm != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baojidm + strengthParam * itemInfo.baojidm_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_9"), attribute.ToString()));
        }
        //基础破暴值（如果该装备基础破暴值不为0）
        if (itemInfo.baojidef != 0)
        {
            float strengthParam = level == 0 ? 0 : level - 1;//强化属性加成系数
            int attribute = (int)(itemInfo.baojidef + strengthParam * itemInfo.baojidef_add);
            goodsLists.Add(new KeyValuePair<string, string>(Singleton<StringManager>.Instance.GetString("Attribute_14"), attribute.ToString()));
        }
        // When every base stat is zero the method returns null rather than an empty list, so
        // callers must check for null.
        if (goodsLists.Count > 0)
        {
            return goodsLists;
        }
        return null;
    }

    /// <summary>
    /// Maps suit attribute codes 1 to 10 onto HeroAttributeType; any other code, 0 included, falls
    /// back to Attack.
    /// </summary>
    private HeroAttributeType GetAttributeType(uint type)
    {
        HeroAttributeType proType = HeroAttributeType.Attack;
        switch (type)
        {
            case 1:
                proType = HeroAttributeType.HP;
                break;
            case 2:
                proType = HeroAttributeType.Attack;
                break;
            case 3:
                proType = HeroAttributeType.Mattack;
                break;
            case 4:
                proType = HeroAttributeType.Def;
                break;
            case 5:
                proType = HeroAttributeType.Mdef;
                break;
            case 6:
                proType = HeroAttributeType.BaoJiGaiLv;
                break;
            case 7:
                proType = HeroAttributeType.BaoJiShangHai;
                break;
            case 8:
                proType = HeroAttributeType.XiXue;
                break;
            case 9:
                proType = HeroAttributeType.ZhenShi;
                break;
            case 10:
                proType = HeroAttributeType.BaoJiDef;
                break;
            default:
                break;
        }
        return proType;
    }

    /// <summary>
    /// 套装属性显示
    /// </summary>
    /// <param name="gridPar">套装属性需要创建的预制体父节点</param>
    /// <param name="labelPre">套装属性Label预制体</param>
    /// <param name="itemInfo">物品信息（套装属性在物品中显示，所以需要物品信息）</param>
    /// <param name="number">物品个数（套装属性显示中激活状态与非激活状态颜色不同）</param>
    public void SuitDescription(GameObject gridPar, GameObject labelPre, GOODSITEM_INFO itemInfo, uint number = 1, ulong heroUID = 0)
    {
        // Camp 0 marks an item without a suit, and nothing is drawn for it.
        if (itemInfo.camp == 0)
        {
            return;
        }
        SUIT suitInfo = Singleton<ExcelReadManager>.Instance.GetSuitByID(itemInfo.camp);
        // The suit row holds semicolon-separated lists read in parallel by index; the loop runs
        // over camp_num, so the other lists need at least as many entries.
        string[] suitNumArray = suitInfo.camp_num.Split(';');
        string[] suitTypeArray = suitInfo.buff_nature.Split(';');
        // Every buff type entry must parse as an int, or Array.ConvertAll throws before any label
        // is made.
        int[] suitBuffTypeArray = Array.ConvertAll<string, int>(suitInfo.buff_nature_type.Split(';'), int.Parse);
        string[] suitBuffValueArray = suitInfo.buff_nature_value.Split(';');
        GameObject go = NGUITools.AddChild(gridPar.gameObject, labelPre);
        // The title shows the owned count against the last threshold: with camp_num "2;4;6" and
        // number 3 it reads "(3/6)".
        string text = string.Format("{0}  ({1}/{2})", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(suitInfo.name), number, suitNumArray[suitNumArray.Length - 1]);
        UILabel titleLabel = go.transform.Find("Label").GetComponent<UILabel>();
        titleLabel.text = text;
        titleLabel.color = new Color(1, 0.549019635f, 0, 1); //255 140 0
        // One label per threshold tier, added after the title under the same parent.
        for (int i = 0; i < suitNumArray.Length; i++)
        {
            GameObject goObj = NGUITools.AddChild(gridPar.gameObject, labelPre);
            StringBuilder sub = new StringBuilder();
            // Without a hero uid the table values are shown, with "%" when the buff type is not 1;
            // with a hero uid the hero's actual suit bonus is shown instead.
            if (heroUID == 0)
            {
                if (suitBuffTypeArray[i] == 1)
                {
                    sub = new StringBuilder(Singleton<StringManager>.Instance.GetString(string.Format("SuitAttr_{0}", suitTypeArray[i])));//数值型
                    sub.Append("+");
                    sub.Append(suitBuffValueArray[i]);
                }
                else
                {
                    sub = new StringBuilder(Singleton<StringManager>.Instance.GetString(string.Format("SuitAttr_{0}", suitTypeArray[i])));//百分比型
                    sub.Append("+");
                    sub.Append(suitBuffValueArray[i]);
                    sub.Append("%");
                }
            }
            else
            {
                sub = new StringBuilder(Singleton<StringManager>.Instance.GetString(string.Format("SuitAttr_{0}", suitTypeArray[i])));
                sub.Append("+");
                // The hero bonus is looked up by converting the tier's attribute code through
                // GetAttributeType, and is truncated to int before display.
                sub.Append((int)Singleton<HeroSuitManager>.Instance.GetHeroSuitAddAttribute(heroUID, GetAttributeType(uint.Parse(suitTypeArray[i]))));
            }
            UILabel subLabel = goObj.transform.Find("Label").GetComponent<UILabel>();
            subLabel.text = sub.ToString();
            // A tier turns translucent green once the owned count reaches its threshold: with
            // number 4 and camp_num "2;4;6" the first two tiers light up. Unreached tiers keep the
            // prefab's color.
            if (number >= uint.Parse(suitNumArray[i]))
            {
                subLabel.color = new Color(0, 1, 0, 0.7f);
            }
        }
        if (gridPar.GetComponent<UIGrid>() != null)
        {
            gridPar.GetComponent<UIGrid>().repositionNow = true;
        }
    }

    /// <summary>
    /// 获取物品的套装属性信息
    /// </summary>
    /// <param name="itemInfo">物品信息</param>
    public Dictionary<uint,KeyValuePair<string,string>> GetSuitProperty(GOODSITEM_INFO itemInfo)
    {
        // Camp 0 means no suit, signalled by null rather than an empty dictionary.
        if (itemInfo.camp == 0)
        {
            return null;
        }
        Dictionary<uint, KeyValuePair<string, string>> suitList = new Dictionary<uint, KeyValuePair<string, string>>();
        SUIT suitInfo = Singleton<ExcelReadManager>.Instance.GetSuitByID(itemInfo.camp);
        string[] suitNumArray = suitInfo.camp_num.Split(';');
        string[] suitTypeArray = suitInfo.buff_nature.Split(';');
        int[] suitBuffTypeArray = Array.ConvertAll<string, int>(suitInfo.buff_nature_type.Split(';'), int.Parse);
        string[] suitBuffValueArray = suitInfo.buff_nature_value.Split(';');
        for (int i = 0; i < suitNumArray.Length; i++)
        {
            string key = Singleton<StringManager>.Instance.GetString(string.Format("SuitAttr_{0}", suitTypeArray[i]));
            string value = string.Empty;
            if (suitBuffTypeArray[i] == 1)
            {
                value = suitBuffValueArray[i] ;//数值型
            }
            else
            {
                value = string.Format("{0}%",suitBuffValueArray[i]);
            }
            // Keys are the tier thresholds from camp_num, so thresholds must be distinct, since
            // Dictionary.Add throws on a repeated key.
            suitList.Add(uint.Parse(suitNumArray[i]), new KeyValuePair<string, string>(key, value));
        }
        return suitList;
    }
    #endregion
}

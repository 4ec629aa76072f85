/*
 * Keeps a client-side cache of each shop's per-user state, keyed by shop type, and exchanges shop
 * packets with the game server. The constructor registers reply handlers on the shared client
 * session. The public request methods send packets without waiting, and the replies arrive later
 * in those handlers. Each handler stops with a delayed alert on a nonzero error code. Otherwise it
 * updates the cache and the user's currencies, then dispatches ShopInfoRefresh so open views
 * re-read through GetUserShopInfo. The buy reply is applied to the shop type stored by the most
 * recent buy request.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.IO;
using System.Security;
using UnityEngine;
using CMD_GameServer;
using PublicMessage;
using ProtoBuf;
public class ShopManager
{
    /// <summary>
    /// Stays null until the first successful query reply, and GetUserShopInfo treats that as
    /// nothing cached.
    /// </summary>
    Dictionary<uint, CMD_GameServer.msgUserShopInfo> userShopInfo;
    /// <summary>
    /// Written by BuyShopItemRequest and read by HandleBuyShopItem, because the buy packet and its
    /// reply carry no shop type of their own.
    /// </summary>
    private uint shopType;

    public ShopManager()
    {
        Register();
    }

    private void SetMsgUserShopInfo(CMD_GameServer.msgUserShopInfo shopInfo)
    {
        if (userShopInfo == null)
        {
            userShopInfo = new Dictionary<uint, CMD_GameServer.msgUserShopInfo>();
        }
        // Inserts or overwrites, so each type always maps to the last message stored for it; no
        // fields are merged with the earlier entry.
        if (!userShopInfo.ContainsKey(shopInfo.u_shoptype))
        {
            userShopInfo.Add(shopInfo.u_shoptype, shopInfo);
        }
        else
        {
            userShopInfo[shopInfo.u_shoptype] = shopInfo;
        }
    }
    /// <summary>
    /// Returns null both before any reply has been cached and when the requested type has no entry,
    /// so callers must check for null.
    /// </summary>
    public CMD_GameServer.msgUserShopInfo GetUserShopInfo(uint type)
    {
        CMD_GameServer.msgUserShopInfo userShop = null;
        if(userShopInfo == null)
        {
            return null;
        }
        userShopInfo.TryGetValue(type, out userShop);
        return userShop;
    }

    void Register()
    {
        // Only query and buy replies get handlers here; both share one main command and are told
        // apart by sub-command.
        Globals.Instance.CliSession.Register((int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD, (int)PacketDefine.Client2Game_Shop_SubCMD.B_GSC_S_QUERYSHOP, HandleQueryShopInfo);
        Globals.Instance.CliSession.Register((int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD, (int)PacketDefine.Client2Game_Shop_SubCMD.A_GSC_S_BUYSHOP, HandleBuyShopItem);
    }

    public void QueryShopInfoRequest(uint type)
    {
        CMD_GS_C_QueryShopInfo msg = new CMD_GS_C_QueryShopInfo();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_type = type;
        // The result lands asynchronously in HandleQueryShopInfo, which caches it and fires
        // ShopInfoRefresh.
        if (Globals.Instance.CliSession.SendPacket((int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD, (int)PacketDefine.Client2Game_Shop_SubCMD.B_GSC_C_QUERYSHOP, msg) == false)
            return;
    }
    /// <summary>
    /// Sends the same user id and dynamic pass as the other requests, under the refresh sub-command
    /// of the shop command.
    /// </summary>
    public void RefreshShopRequest(uint type)
    {
        CMD_GS_C_RefreshShop msg = new CMD_GS_C_RefreshShop();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_type = type;
        if (Globals.Instance.CliSession.SendPacket((int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD, (int)PacketDefine.Client2Game_Shop_SubCMD.C_GSC_C_REFRESHSHOP, msg) == false)
            return;
    }



    void HandleQueryShopInfo(MemoryStream stream)
    {
        CMD_GS_S_QueryShopInfo msg = (CMD_GS_S_QueryShopInfo)Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_QueryShopInfo), stream);
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode));
            return;
        }
        MainCtroller._instance.userManager.RefeshDiamond(msg.u_diamond);
        // The cache is written before the event is dispatched, because listeners read the new data
        // back through GetUserShopInfo.
        SetMsgUserShopInfo(msg.m_shopinfo);
        Singleton<EventManager>.Instance.DispachEvent(EventId.ShopInfoRefresh);
    }


    public void BuyShopItemRequest(uint itemid,uint count,uint shopEnum)
    {
        CMD_GS_C_BuyShopItem msg = new CMD_GS_C_BuyShopItem();
        msg.u_userid = Globals.Instance.CliSession.userid;
        msg.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        msg.u_shopitemid = itemid;
        msg.u_count = count;
        // Remembered for the reply handler; a later buy on another shop overwrites it.
        shopType = shopEnum;

        if (Globals.Instance.CliSession.SendPacket((int)PacketDefine.ClientToGame_Shop_CMD.D_GSC_SHOP_CMD, (int)PacketDefine.Client2Game_Shop_SubCMD.A_GSC_C_BUYSHOP, msg) == false)
            return;
    }
    void HandleBuyShopItem(MemoryStream stream)
    {
        CMD_GS_S_BuyShopItem msg = (CMD_GS_S_BuyShopItem)Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyShopItem), stream);
        if (msg.u_errorcode != 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(msg.u_errorcode));
            return;
        }
        CMD_GameServer.msgUserShopInfo shopInfo = GetUserShopInfo(shopType);
        // Adds the bought count to every row whose id matches; for example, a row at buy count 1
        // becomes 3 after a reply with u_count 2.
        for(int i = 0; i < shopInfo.u_shopitemid.Count;i++)
        {
            if(shopInfo.u_shopitemid[i] == msg.u_shopitemid)
            {
                shopInfo.u_buycount[i] += msg.u_count;
            }
        }
        SetMsgUserShopInfo(shopInfo);
        // The reply carries absolute balances for six currencies, and each one replaces the user's
        // stored value whatever was spent.
        MainCtroller._instance.userManager.RefeshDiamond(msg.u_diamond);
        MainCtroller._instance.userManager.RefeshGold(msg.u_gold);
        MainCtroller._instance.userManager.RefreshEquipCoin(msg.u_equipcoin);
        MainCtroller._instance.userManager.RefreshHonor(msg.u_honor);
        MainCtroller._instance.userManager.RefreshRuneChip(msg.u_runechip);
        MainCtroller._instance.userManager.RefreshHeroCoin(msg.u_herocoin);
        
        Singleton<EventManager>.Instance.DispachEvent(EventId.ShopInfoRefresh);
    }


}

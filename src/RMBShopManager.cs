/*
 * Runs the real-money shop's client side over ClientSession. Direct purchases send 214/6; an
 * error-free 214/7 reply runs the stored callback, shows any award popup and fires a red-dot
 * refresh, while the record query (214/9, reply 214/10) replaces MyRecordShop. The SDK path
 * requests an order ID (203/70), and its reply (203/71) goes to SDKManager.Pay with the stored pay
 * count. A status query (203/72, reply 203/73) then sets SDKManager's success flag and the network
 * fade. Each pending callback sits in one field, so a newer request replaces an older one's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class RMBShopManager
{
    /// <summary>
    /// Callback for the pending direct purchase. It is held from QueryBuyRMBShopItem until an
    /// error-free 214/7 reply runs and clears it; error replies leave it in place.
    /// </summary>
    private Action mAction;

    /// <summary>
    /// Shop IDs recorded for the player. A successful 214/10 reply replaces the whole list, and
    /// RefreshRecordShop extends it locally.
    /// </summary>
    public List<uint> MyRecordShop = new List<uint>();

    public ulong mOrderID;

    public Action mRefreshPayItemState;

    /// <summary>
    /// Kept from QueryBuyOrderID until its 203/71 reply passes it to the SDK; a second call before
    /// that reply overwrites it.
    /// </summary>
    private int mPayCount;

    /// <summary>
    /// Binds each server reply (main code, sub code) to its handler; the request methods below rely
    /// on these for every follow-up.
    /// </summary>
    public RMBShopManager()
    {
        Globals.Instance.CliSession.Register(214, 7, new ClientSession.MsgHandler(HandleQueryBuyRMBShopItemResponse));
        Globals.Instance.CliSession.Register(214, 10, new ClientSession.MsgHandler(HandleQueryBuyRMBShopResponse));
        Globals.Instance.CliSession.Register(214, 8, new ClientSession.MsgHandler(HandleQueryBuyRMBShopDealOrderResponse));
        Globals.Instance.CliSession.Register(203, 71, new ClientSession.MsgHandler(HandleQueryBuyOrderID));
        Globals.Instance.CliSession.Register(203, 73, new ClientSession.MsgHandler(HandleQueryBuyOrderIDState));
    }

    public void RefreshRecordShop(int tokenShopID)
    {
        // A null list is rebuilt holding just this ID; otherwise the ID is added only if absent,
        // so repeated calls keep one entry. The int is cast to uint, so -1 is stored as
        // 4294967295.
        if (this.MyRecordShop == null)
        {
            this.MyRecordShop = new List<uint>();
            this.MyRecordShop.Add((uint)tokenShopID);
        }
        else if (!this.MyRecordShop.Contains((uint)tokenShopID))
        {
            this.MyRecordShop.Add((uint)tokenShopID);
        }
    }

    public void QueryBuyRMBShopInfo()
    {
        CMD_GameServer.CMD_GS_C_QueryPaymentReq obj = new CMD_GameServer.CMD_GS_C_QueryPaymentReq();
        obj.u_userid = Globals.Instance.CliSession.userid;
        obj.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        if (Globals.Instance.CliSession.SendPacket(214, 9, obj))
        {
            Debug.Log(new object[] { "QueryBuyRMBShopInfo Success!" });
        }
    }

    private void HandleQueryBuyRMBShopResponse(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryPaymentAck cMD_GS_S_QueryPaymentAck = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryPaymentAck), stream) as CMD_GameServer.CMD_GS_S_QueryPaymentAck;
        // Success swaps in the server's list, dropping anything RefreshRecordShop added. Otherwise
        // the code forms a lookup key, e.g. 3 gives "ESessionError_3", whose text is only logged.
        if (cMD_GS_S_QueryPaymentAck.u_errorcode == 0)
            this.MyRecordShop = cMD_GS_S_QueryPaymentAck.m_order_record;
        else
            Debug.Log(new object[] { Singleton<StringManager>.Instance.GetServerString("ESessionError_" + cMD_GS_S_QueryPaymentAck.u_errorcode) });
    }

    public void QueryBuyRMBShopItem(uint shopItemID, Action action = null)
    {
        CMD_GameServer.CMD_GS_C_BuyRmbItem obj = new CMD_GameServer.CMD_GS_C_BuyRmbItem();
        obj.u_userid = Globals.Instance.CliSession.userid;
        obj.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        obj.u_shopitemid = shopItemID;
        // A null action leaves any earlier callback in place, so that callback can run on this
        // purchase's reply.
        if (action != null)
            this.mAction = action;
        if (Globals.Instance.CliSession.SendPacket(214, 6, obj))
        {
            Debug.Log(new object[] { "QueryRMBShopItem Success!" });
        }
    }

    private void HandleQueryBuyRMBShopItemResponse(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_BuyRmbItem cMD_GS_S_BuyRmbItem = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_BuyRmbItem), stream) as CMD_GameServer.CMD_GS_S_BuyRmbItem;
        if (cMD_GS_S_BuyRmbItem.u_errorcode == 0)
        {
            // The activity refresh happens only when a callback was stored.
            if (this.mAction != null)
            {
                this.mAction();
                if (Singleton<ActivityManager>.Instance.targetAct != null)
                {
                    Singleton<ActivityManager>.Instance.targetAct.RefreshContent();
                }
            }
            // The award popup appears only if the award carries diamonds, gold or at least one
            // item ID.
            if (cMD_GS_S_BuyRmbItem.m_mapaward.u_adddiamond != 0 || cMD_GS_S_BuyRmbItem.m_mapaward.u_addgold != 0 || cMD_GS_S_BuyRmbItem.m_mapaward.u_itemid.Count > 0)
            {
                PublicMessage.CMD_PB_S_CommonAwardNotify obj = new PublicMessage.CMD_PB_S_CommonAwardNotify();
                obj.m_award = cMD_GS_S_BuyRmbItem.m_mapaward;
                GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, obj, false, true, 0);
            }
            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshRedDot);
            this.mAction = null;
        }
        else
            Debug.Log(new object[] { Singleton<StringManager>.Instance.GetServerString("ESessionError_" + cMD_GS_S_BuyRmbItem.u_errorcode) });
    }

    private void HandleQueryBuyRMBShopDealOrderResponse(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_DealOrder cMD_GS_S_DealOrder = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_DealOrder), stream) as CMD_GameServer.CMD_GS_S_DealOrder;
        UserDealOrder userOrder = new UserDealOrder(cMD_GS_S_DealOrder.u_userid, cMD_GS_S_DealOrder.u_orderid, cMD_GS_S_DealOrder.u_result, cMD_GS_S_DealOrder.u_shopitemid);
    }

    /// <summary>
    /// Asks the game server for a payment order for the goods (203/70); its reply (203/71) hands
    /// the order to the store SDK. payCount goes to the SDK with it, and action runs once the SDK
    /// reports the payment done (SDKManager.OnPaySuccess).
    /// </summary>
    public void QueryBuyOrderID(uint goodsID, string goodName, int payCount = 1, Action action = null)
    {
        CMD_GameServer.CMD_GS_C_PayOrderIdReq obj = new CMD_GameServer.CMD_GS_C_PayOrderIdReq();
        obj.goods_id = goodsID;
        obj.goods_name = goodName;
        // Both values persist until the 203/71 reply. Unlike mAction, mRefreshPayItemState is
        // overwritten even with null.
        this.mPayCount = payCount;
        this.mRefreshPayItemState = action;
        if (Globals.Instance.CliSession.SendPacket(203, 70, obj))
        {
            Debug.Log(new object[] { "QueryBuyOrderID Success!" });
        }
    }

    private void HandleQueryBuyOrderID(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_PayOrderIdAck cMD_GS_S_PayOrderIdAck = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_PayOrderIdAck), stream) as CMD_GameServer.CMD_GS_S_PayOrderIdAck;
        // A nonzero error is logged and shown as a delayed alert, and mOrderID keeps its previous
        // value.
        if (cMD_GS_S_PayOrderIdAck.error != 0)
        {
            Debug.Log(new object[] { cMD_GS_S_PayOrderIdAck.error });
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent((uint)cMD_GS_S_PayOrderIdAck.error), 1.5f, 20);
        }
        else
        {
            this.mOrderID = cMD_GS_S_PayOrderIdAck.cp_order_id;
            cylemex.TOKENSHOP tokenShopInfo = Singleton<ExcelReadManager>.Instance.GetTokenShopInfo(cMD_GS_S_PayOrderIdAck.goods_id);
            // Without a token shop row for the goods ID, the order ID is still stored but no
            // payment starts. The SDK gets the order ID as its decimal string.
            if (tokenShopInfo != null)
                SDKManager._instance.Pay(this.mPayCount, cMD_GS_S_PayOrderIdAck.cp_order_id.ToString(), tokenShopInfo.xiaomi, (int)tokenShopInfo.id);
        }
    }

    public void QueryBuyOrderIDState(ulong orderID, string type)
    {
        CMD_GameServer.CMD_GS_C_QueryPayOrderStatusReq obj = new CMD_GameServer.CMD_GS_C_QueryPayOrderStatusReq();
        obj.cp_order_id = orderID;
        // The caller's type string travels in the request's query_json_str field.
        obj.query_json_str = type;
        if (Globals.Instance.CliSession.SendPacket(203, 72, obj))
        {
            Debug.Log(new object[] { "QueryBuyOrderIDState Success!" });
        }
    }

    private void HandleQueryBuyOrderIDState(MemoryStream stream)
    {
        CMD_GameServer.CMD_GS_S_QueryPayOrderStatusAck cMD_GS_S_QueryPayOrderStatusAck = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GameServer.CMD_GS_S_QueryPayOrderStatusAck), stream) as CMD_GameServer.CMD_GS_S_QueryPayOrderStatusAck;
        SDKManager._instance.mPaySuccess = cMD_GS_S_QueryPayOrderStatusAck.finish;
        // The same flag is first copied into SDKManager.mPaySuccess. False keeps the network fade
        // showing, and true hides it.
        if (!cMD_GS_S_QueryPayOrderStatusAck.finish)
        {
            GameUIManager.mInstance.ShowNetWorkFade(false);
        }
        else
        {
            GameUIManager.mInstance.HideNetWorkFade(false);
        }
    }
}

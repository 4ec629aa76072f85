/*
 * Handles the client side of the card game over the server session: the constructor registers one
 * handler per message id, the public Request methods send packets, and the handlers decode replies
 * into the matching CMD_AT_S type. Most handlers check u_errorcode first, logging a nonzero code
 * and showing it as an alert before returning. Successful replies either open the card info popup,
 * go out through EventManager, update the cached hand, public cards and turn, or add bought items
 * to the main item list. Callers read the cached cards through the getters after a deal has
 * arrived.
 */
using UnityEngine;
using System.Collections.Generic;
using CMD_ActiveServer;
using System.IO;
using PublicMessage;

//  扑克牌 逻辑处理类

public class PokerManager : Singleton<PokerManager>
{
    /// <summary>
    /// Each card is a packed uint: value / 16 is the suit and value % 16 is the number, as the deal
    /// log shows. These lists are replaced on each deal.
    /// </summary>
    private List<uint> mUserHandCardList = new List<uint>();
    private List<uint> mPublicHandCardList = new List<uint>();
    private List<uint> mOtherHandCardList = new List<uint>();
    /// <summary>
    /// Turn value copied from the most recent deal message; it stays 0 until the first deal
    /// arrives.
    /// </summary>
    public uint mTurn;

    public PokerManager()
    {
        // Handlers are keyed by a pair of message ids, so no reply is handled until this singleton
        // has been constructed. Requests go out on 503 with sub ids 1, 3, 6 and 9, and replies
        // come back on 503 with ids 2, 4, 5, 7, 8 and 10.
        Globals.Instance.CliSession.Register(501, 1, new ClientSession.MsgHandler(ServerErrorCode));    // 服务器错误码
        Globals.Instance.CliSession.Register(501, 2, new ClientSession.MsgHandler(CardErrorCode));      // 龙珠玩牌错误码
        Globals.Instance.CliSession.Register(503, 2, new ClientSession.MsgHandler(HandleCardInfo));     // 查看卡牌信息
        Globals.Instance.CliSession.Register(503, 4, new ClientSession.MsgHandler(HandleStartCard));    // 开始匹配
        Globals.Instance.CliSession.Register(503, 5, new ClientSession.MsgHandler(HandleSendCard));     // 发牌
        Globals.Instance.CliSession.Register(503, 7, new ClientSession.MsgHandler(HandleUserOperate));  // 用户操作
        Globals.Instance.CliSession.Register(503, 8, new ClientSession.MsgHandler(HandleGmaeOver));      // 玩牌结算
        Globals.Instance.CliSession.Register(503, 10, new ClientSession.MsgHandler(HandleBuyTicket));     // 购买次数
    }

    // 获取手牌信息
    public List<uint> GetUserCardInfoList()
    {
        // Returns the list object itself, not a copy, so a caller holding it sees the next deal
        // replace its contents.
        return mUserHandCardList;
    }

    // 获取公牌信息
    public List<uint> GetPublicCardInfoList()
    {
        return mPublicHandCardList;
    }

    // 获取其他牌
    public List<uint> GetOtherCardInfoList()
    {
        return mOtherHandCardList;
    }

    // 服务器错误码
    void ServerErrorCode(MemoryStream stream)
    {
        CMD_AT_S_OperateResult _event = GameUtils.SerializerResult<CMD_AT_S_OperateResult>(stream);

        // A zero code means success and does nothing here. Only nonzero codes are logged and shown
        // as an alert.
        if (_event.u_errorcode != 0)
        {
            Debug.LogErrorFormat(GameUITools.GetErrorContent(_event.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(_event.u_errorcode), 1.5f, 20);
            return;
        }
    }

    //  查询龙珠玩牌错误码
    void CardErrorCode(MemoryStream stream)
    {
        CMD_AT_S_Error _event = GameUtils.SerializerResult<CMD_AT_S_Error>(stream);

        if (_event.u_errorcode != 0)
        {
            Debug.LogErrorFormat(GameUITools.GetErrorContent(_event.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(_event.u_errorcode), 1.5f, 20);
            return;
        }
    }

    //  查看卡牌信息 请求
    public void RequestCardInfo()
    {
        if (Globals.Instance.CliSession.SendPacket(503, 1, null))
        {
            Debug.Log("RequestCardInfo Success! ");
        }
    }

    //  查看卡牌信息 响应
    void HandleCardInfo(MemoryStream stream)
    {
        CMD_AT_S_QueryCardInfo _event = GameUtils.SerializerResult<CMD_AT_S_QueryCardInfo>(stream);

        if (_event.u_errorcode != 0)
        {
            Debug.LogErrorFormat(GameUITools.GetErrorContent(_event.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(_event.u_errorcode), 1.5f, 20);
            return;
        }

        // Opens the popup only on success and passes it the whole decoded reply.
        GUIPopupManager.Instance.CreatePopup<UIPokerPopup>(null, _event, false, false, 0);
    }

    //  请求匹配操作
    public void RequestMateInfo(uint type)
    {
        CMD_AT_C_MatchOperate _cmd = new CMD_AT_C_MatchOperate();
        _cmd.u_type = type;
        // The success log means only that SendPacket returned true. The server's reply arrives
        // later through a registered handler.
        if (Globals.Instance.CliSession.SendPacket(503, 3, _cmd))
        {
            Debug.Log("RequestMateInfo Success! ");
        }
    }

    // 开始游戏
    void HandleStartCard(MemoryStream stream)
    {
        CMD_AT_S_StartCard  _event = GameUtils.SerializerResult<CMD_AT_S_StartCard>(stream);

        // No error check happens here. The decoded start message goes straight to listeners of
        // PokerStartGame.
        Singleton<EventManager>.Instance.DispachEvent<CMD_AT_S_StartCard>(EventId.PokerStartGame, _event);
    }

    // 发牌
    void HandleSendCard(MemoryStream stream)
    {
        CMD_AT_S_SendCard  _event = GameUtils.SerializerResult<CMD_AT_S_SendCard>(stream);
        Debug.Log(_event.u_public);
        Debug.Log(_event.u_hand);
        // Clearing before AddRange makes the lists hold only this deal. Without it, cards from
        // earlier deals would pile up.
        mUserHandCardList.Clear();
        mPublicHandCardList.Clear();
        mUserHandCardList.AddRange(_event.u_hand);
        mPublicHandCardList.AddRange(_event.u_public);


        mTurn = _event.u_turn;

        for(int i = 0; i < _event.u_hand.Count; i++)
        {
            // Worked example: a card value of 35 logs suit 35 / 16 = 2 and number 35 % 16 = 3.
            Debug.Log("手牌: " + _event.u_hand[i] + " -- 手牌花色: " + _event.u_hand[i] / 16 + " -- 手牌数字: " + _event.u_hand[i] % 16);
        }

        for(int j = 0; j < _event.u_public.Count; j++)
        {
            Debug.Log("公牌: " + _event.u_public[j]);
        }

        Debug.Log(_event.u_turn);
    }

    // 用户操作 
    public void RequestUserOperate(uint type)
    {
        CMD_AT_C_UserOperate _cmd = new CMD_AT_C_UserOperate();
        _cmd.u_type = type;
        if (Globals.Instance.CliSession.SendPacket(503, 6, _cmd))
        {
            Debug.Log("RequestUserOperate Success! ");
        }
    }

    // 用户操作响应
    void HandleUserOperate(MemoryStream stream)
    {
        CMD_AT_S_UserOperate _event = GameUtils.SerializerResult<CMD_AT_S_UserOperate>(stream);
    }

    void HandleGmaeOver(MemoryStream stream)
    {
        CMD_AT_S_CardEnd _event = GameUtils.SerializerResult<CMD_AT_S_CardEnd>(stream);

        if (_event.u_errorcode != 0)
        {
            Debug.LogErrorFormat(GameUITools.GetErrorContent(_event.u_errorcode));
            Singleton<AlertManager>.Instance.DelayAlert(GameUITools.GetErrorContent(_event.u_errorcode), 1.5f, 20);
            return;
        }
    }

    // 请求购买次数
    public void RequestBuyTicket(uint count)
    {
        CMD_AT_C_BuyTicket _cmd = new CMD_AT_C_BuyTicket();
        _cmd.u_count = count;
        if (Globals.Instance.CliSession.SendPacket(503, 9, _cmd))
        {
            Debug.Log("RequestBuyTicket Success! ");
        }
    }

    // 购买次数响应
    void HandleBuyTicket(MemoryStream stream)
    {
        CMD_AT_S_BuyTicket _event = GameUtils.SerializerResult<CMD_AT_S_BuyTicket>(stream);


        List<msgItemInfo> item = new List<msgItemInfo>();
        // u_itemuid and u_count are paired by index, so u_count must have at least as many entries
        // as u_itemuid or the indexer throws. An empty uid list still adds an empty list and still
        // fires the refresh event.
        for (int i = 0; i < _event.u_itemuid.Count; i++)
        {
            msgItemInfo info = new msgItemInfo();
            info.u_uniqueid = _event.u_itemuid[i];
            info.u_itemid = 127019u;
            info.u_count = _event.u_count[i];
            item.Add(info);

        }
        // The items are added before the refresh event fires, so listeners of
        // RefreshPokerTicketCount read the updated item list.
        MainCtroller._instance.AddItemToAllList(item);

        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshPokerTicketCount);
    }

}

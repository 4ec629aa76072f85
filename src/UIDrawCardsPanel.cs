/*
 * Runs the card-draw screen, which shows pool buttons, a scrolling strip of featured cards, the
 * diamond and ticket counts, and the free-draw countdown, and which sends one-draw and ten-draw
 * requests. The selected pool lives in curPool and drives every cost, cooldown and card-list
 * lookup. Choosing a pool, either at start-up or by a click, goes through PoolItemClick, which
 * redraws the pool-dependent parts. Two timers run through Unity Invoke: ChangeItem, which pages
 * the card strip every 5 seconds, and InvokeFreeCountDown, which ticks every second. A draw result
 * arrives as an event and replaces this screen with the result screen.
 */
using System;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;
using cylemex;
using UnityEngine;

public class UIDrawCardsPanel : GameUISession
{
    UIButton backBtn;
    UIButton helpBtn;
    UIButton probabilityBtn;

    UIButton oneDrawBtn;
    UIButton tenDrawBtn;
    UIButton addDiamondBtn;

    UILabel freeCountDown;
    UILabel diamondNum;
    UILabel freeLabel;
    UILabel ticketNum;

    UISprite poolImage;

    GameObject painting;
    GameObject oneDraw;


    GameObject cardPoolPar;

    GameObject nbDesPar;
    UIScrollView cardDesScroll;
    NBCardDesGrid cardDesGrid;
    Vector2 panelOffset;//卡牌界面初始偏移

    uint curPool;//当前抽卡奖池

    /// <summary>
    /// Index in cardDesGrid of the next card to copy to the end of the strip, so the strip appears
    /// to loop.
    /// </summary>
    ulong curLoopCard = 0;

    /// <summary>
    /// Number of featured cards in the current pool, which is where curLoopCard wraps back to zero.
    /// </summary>
    int loopCount = 0;
    /// <summary>
    /// The data passed in is a pool id, as sent back by the result screen. When it is null, curPool
    /// stays 0 and RefreshCardPoolItem picks the first pool.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
    {
        if (data != null)
        {
            curPool = (uint)data;
        }

        StartInit();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>

    void StartInit()
    {
        // The order matters. InitNBCardGrid must capture panelOffset before RefreshCardPoolItem
        // selects a pool, because that selection runs PoolItemClick, which calls RefreshNBCardGrid
        // and restores that offset.
        InitObject();
        EventBind();
        InitNBCardGrid();
        RefreshCardTicket();
        RefreshCardPoolItem();
        // The listeners are added after the initial selection, so the first pool refresh does not
        // depend on any event.
        EventManager.Instance.AddEventListener<CMD_GS_S_DrawCard>(EventId.DrawCardsRefresh, HandleRefresh);
        EventManager.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh, RefreshDiamond);
        EventManager.Instance.AddEventListener(EventId.RefreshDrawCardsTicket, RefreshOneDrawShow);
        EventManager.Instance.AddEventListener(EventId.RefreshDrawCardsTicket, RefreshCardTicket);
        //刷新钻石数量
        RefreshDiamond();
        //倒计时
        RefreshFreeCountDown();
    }
    //初始化界面物体
    #region
    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        helpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "HelpBtn");
        probabilityBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ProbabilityBtn");
        oneDrawBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OneDrawBtn");
        tenDrawBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "TenDrawBtn");
        addDiamondBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AddDiamond");
        freeCountDown = GameUtils.FindDeepChild<UILabel>(gameObject, "FreeCountdown");
        diamondNum = GameUtils.FindDeepChild<UILabel>(gameObject, "DiamondNum");
        freeLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FreeLabel");
        ticketNum = GameUtils.FindDeepChild<UILabel>(gameObject, "TicketNum");
        oneDraw = GameUtils.FindDeepChild(gameObject, "OneDraw").gameObject;
        poolImage = GameUtils.FindDeepChild<UISprite>(gameObject, "PoolImage");
        cardPoolPar = GameUtils.FindDeepChild(gameObject, "PoolGrid").gameObject;
        painting = GameUtils.FindDeepChild(gameObject, "Painting").gameObject;
        nbDesPar = GameUtils.FindDeepChild(gameObject, "NBCardScroll").gameObject;
        cardDesGrid = GameUtils.FindDeepChild(gameObject, "NBCardGrid").gameObject.AddComponent<NBCardDesGrid>();
        cardDesScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "NBCardScroll");
    }
    #endregion
    /// <summary>
    /// 界面事件绑定
    /// </summary>
    void EventBind()
    {
        EventDelegate.Add(helpBtn.onClick, HelpClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(probabilityBtn.onClick, ProbabilityClick);
        EventDelegate.Add(oneDrawBtn.onClick, OneDrawClick);
        EventDelegate.Add(tenDrawBtn.onClick, TenDrawClick);
        EventDelegate.Add(addDiamondBtn.onClick, BuyDianmondClick);
    }
    /// <summary>
    /// 刷新界面信息
    /// </summary>

    void HandleRefresh(CMD_GS_S_DrawCard result)
    {
        //弹出抽奖成功界面
        GameUIManager.mInstance.ChangeSession<UIDrawCardsSucceedPanel>(null, true, result, false);
    }
    /// <summary>
    /// 刷新钻石数量
    /// </summary>
    void RefreshDiamond(uint number = 0)
    {
        // A value of 0 means "read the stored balance", so a diamond event that carries 0 also
        // shows the stored value.
        if (number == 0)
        {
            diamondNum.text = MainCtroller._instance.m_UserInfo.u_diamond.ToString();
        }
        else
        {
            diamondNum.text = number.ToString();
        }
        RefreshOneDrawShow();
        RefreshTenDrawShow();
    }
    /// <summary>
    /// 刷新抽卡券数量
    /// </summary>
    void RefreshCardTicket()
    {
        ticketNum.text = TicketNum().ToString();
    }
    /// <summary>
    /// 单抽展示
    /// </summary>
    void RefreshOneDrawShow()
    {
        // This only updates while the free draw is cooling down. Once the cooldown is over,
        // InvokeFreeCountDown hides the block and shows the free label instead.
        if (RemainingTime() > 0)
        {
            oneDraw.SetActive(true);
            GameObject oneDiamonIcon = oneDraw.transform.Find("OneDiamondIcon").gameObject;
            GameObject oneTicketIcon = oneDraw.transform.Find("OneTicketIcon").gameObject;
            UILabel oneDrawExpend = oneDraw.transform.Find("OneDrawExpend").GetComponent<UILabel>();
            // A ticket is preferred over diamonds. The cost label is red only when the diamond
            // price is more than the current balance.
            if (TicketNum() >= 1)
            {
                oneDiamonIcon.SetActive(false);
                oneTicketIcon.SetActive(true);
                oneDrawExpend.text = "1";
                oneDrawExpend.color = new Color(0.78f, 0.76f, 0.73f, 1f);
            }
            else
            {
                // Index 0 picks the single-draw price for curPool from ExpendDiamond.
                uint expend = ExpendDiamond(0);
                oneDiamonIcon.SetActive(true);
                oneTicketIcon.SetActive(false);
                oneDrawExpend.text = expend.ToString();
                if (expend > MainCtroller._instance.m_UserInfo.u_diamond)
                {
                    oneDrawExpend.color = Color.red;

                }
                else
                {
                    oneDrawExpend.color = new Color(0.78f, 0.76f, 0.73f, 1f);
                }
            }
        }
    }
    /// <summary>
    /// 十连抽展示
    /// </summary>
    void RefreshTenDrawShow()
    {
        GameObject tenDiamonIcon = tenDrawBtn.transform.Find("TenDiamondIcon").gameObject;
        GameObject tenTicketIcon = tenDrawBtn.transform.Find("TenTicketIcon").gameObject;
        UILabel tenDrawExpend = tenDrawBtn.transform.Find("TenDrawExpend").GetComponent<UILabel>();
        // A ten-draw shows a ticket cost only with at least 10 tickets in total. Otherwise it
        // shows the ten-draw diamond price (index 1).
        if (TicketNum() >= 10)
        {
            tenDiamonIcon.SetActive(false);
            tenTicketIcon.SetActive(true);
            tenDrawExpend.text = "10";
            tenDrawExpend.color = new Color(0.78f, 0.76f, 0.73f, 1f);
        }
        else
        {
            uint expend = ExpendDiamond(1);
            tenDiamonIcon.SetActive(true);
            tenTicketIcon.SetActive(false);
            tenDrawExpend.text = expend.ToString();
            if (expend > MainCtroller._instance.m_UserInfo.u_diamond)
            {
                tenDrawExpend.color = Color.red;

            }
            else
            {
                tenDrawExpend.color = new Color(0.78f, 0.76f, 0.73f, 1f);
            }
        }
    }
    /// <summary>
    /// 刷新抽卡池
    /// </summary>
    void RefreshCardPoolItem()
    {
        List<GAMBLE_SET> list = ExcelReadManager.Instance.GetGambleSetInfos();
        GameObject prefab = ResourcesLoader.Load<GameObject>("DrawCard/CardPoolItem");
        // When no pool was passed in, the first configured pool becomes current. The loop below
        // still reads list.Count, so it assumes that the list is present.
        if (curPool == 0 && list != null && list.Count > 0)
        {
            curPool = list[0].pool_id;
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject parItem = NGUITools.AddChild(cardPoolPar, prefab);
            CardPoolItem cardPoolItem = parItem.AddComponent<CardPoolItem>();
            cardPoolItem.OnInit(list[i], PoolItemClick);
            // The matching item is selected through SetSelectState, which also fires PoolItemClick
            // and so builds the whole pool-dependent view. Other items are only un-highlighted.
            if (list[i].pool_id == curPool)
            {
                cardPoolItem.SetSelectState();
            }
            else
            {
                cardPoolItem.SetSelect(false);
            }
        }
    }
    /// <summary>
    /// 点击抽卡池事件
    /// </summary>
    /// <param name="gamble"></param>
    void PoolItemClick(GAMBLE_SET gamble)
    {
        // curPool has to be set first, because every refresh below reads it for costs, the
        // cooldown and the card list.
        curPool = gamble.pool_id;

        RefreshPoolDesImage(gamble);
        RefreshNBCardGrid();
        RefreshPainting();
        RefreshOneDrawShow();
        RefreshTenDrawShow();
        RefreshFreeCountDown();
    }
    /// <summary>
    /// 刷新奖池介绍图片
    /// </summary>

    void RefreshPoolDesImage(GAMBLE_SET gamble)
    {
        // Only pools 1 and 2 change the picture. Any other id leaves the previous sprite.
        if (gamble.pool_id == 1)
        {
            poolImage.spriteName = "HeroImage";
        }
        else if (gamble.pool_id == 2)
        {
            poolImage.spriteName = "EquipImage";
        }
    }
    /// <summary>
    /// 初始化卡牌Grid
    /// </summary>
    void InitNBCardGrid()
    {
        cardDesGrid.arrangement = UICustomGrid.Arrangement.Horizontal;
        cardDesGrid.cellWidth = 630f;
        cardDesGrid.cellHeight = 177f;
        cardDesGrid.gapWidth = 10f;
        cardDesGrid.maxPerLine = 1;
        // The scroll panel's starting clip offset, which RefreshNBCardGrid restores so that each
        // pool's strip starts at its first card.
        panelOffset = cardDesScroll.GetComponent<UIPanel>().clipOffset;
    }
    /// <summary>
    /// 刷新卡牌奖池Grid
    /// </summary>
    void RefreshNBCardGrid()
    {
        cardDesGrid.ClearData();
        List<GAMBLE> curPoolInfo = ExcelReadManager.Instance.GetGambleInfosByPool(curPool);
        // Only entries with show equal to 1 are featured. Each entry's position i becomes its data
        // index, which ChangeItem later reads back.
        List<GAMBLE> NBCards = curPoolInfo.FindAll(x => x.show==1);//筛选出界面需要显示的item
        loopCount = NBCards.Count;

        for (int i = 0; i < NBCards.Count; i++)
        {
            NBCardDesData data = new NBCardDesData(i, NBCards[i].rewardid, (uint)NBCards[i].type);
            cardDesGrid.AddData(data);
        }
        // The clip offset and the scroll position are reset together, so that the strip returns to
        // its starting view after earlier paging.
        cardDesScroll.GetComponent<UIPanel>().clipOffset = panelOffset;
        cardDesScroll.transform.localPosition = Vector3.zero;
        cardDesGrid.SetFocus(0);
        curLoopCard = 0;
        // The pager is restarted rather than stacked, so that switching pools leaves one
        // ChangeItem timer, with the first step 5 seconds after the switch.
        if (IsInvoking("ChangeItem"))
        {
            CancelInvoke("ChangeItem");
        }
        InvokeRepeating("ChangeItem", 5f, 5f);
    }
    /// <summary>
    /// item循环切换
    /// </summary>
    void ChangeItem()
    {

        Vector3 MovePos = new Vector3();
        // Each step slides the strip left by one cell plus its gap. With the values from
        // InitNBCardGrid, that is 630 + 10 = 640 units.
        MovePos.x = cardDesScroll.transform.localPosition.x - (cardDesGrid.cellWidth + cardDesGrid.gapWidth);
        MovePos.y = cardDesScroll.transform.localPosition.y;
        SpringPanel panel = SpringPanel.Begin(cardDesScroll.gameObject, MovePos, 10f);
        // After the slide, the card that just left view is appended again at the end. With 3
        // featured cards, curLoopCard goes 0, 1, 2 and then back to 0.
        panel.onFinished = () =>
        {
            NBCardDesData data = (NBCardDesData)cardDesGrid.GetData(curLoopCard);
            cardDesGrid.AddData(data);
            curLoopCard++;
            if ((long)curLoopCard == loopCount)
            {
                curLoopCard = 0;
            }
        };
    }
    /// <summary>
    /// 刷新背景画
    /// </summary>
    void RefreshPainting()
    {

    }
    /// <summary>
    /// 刷新倒计时
    /// </summary>
    void RefreshFreeCountDown()
    {
        // Cancelling first keeps a single one-second ticker across repeated pool changes. The
        // delay of 0 makes the label update at once.
        CancelInvoke("InvokeFreeCountDown");
        InvokeRepeating("InvokeFreeCountDown", 0, 1);
    }
    void InvokeFreeCountDown()
    {
        // A positive remaining time shows the countdown and the paid single-draw block. At zero or
        // below, the free label replaces both.
        if (RemainingTime() > 0)
        {
            freeCountDown.gameObject.SetActive(true);
            freeLabel.gameObject.SetActive(false);
            oneDraw.gameObject.SetActive(true);
            freeCountDown.text = GameUtils.FormatTime(RemainingTime());

        }
        else
        {
            freeCountDown.gameObject.SetActive(false);
            freeLabel.gameObject.SetActive(true);
            oneDraw.gameObject.SetActive(false);
        }
    }
    #region 
    /// <summary>
    /// 卡池冷却时间计算
    /// </summary>
    long RemainingTime()
    {
        // Pool 1 reads the hero free-draw timestamp, and any other pool reads the equipment
        // timestamp.
        ulong startTime = curPool == 1 ? MainCtroller._instance.m_UserInfo.u_freedrawherotime : MainCtroller._instance.m_UserInfo.u_freedrawequiptime;
        string interval = ExcelReadManager.Instance.GetSettingByID(30).value;
        // Setting 30 is parsed as a uint and scaled by 60 before it is added to the start time.
        ulong endTime = startTime + uint.Parse(interval) * 60;
        // After the end time, the unsigned difference wraps around. In C#'s default unchecked
        // context, the cast to long turns that into a negative number, which callers read as "free
        // draw available".
        return (long)(endTime - GameUtils.GetNowServerTime());
    }
    /// <summary>
    /// 单抽/十连抽所消费的钻石
    /// </summary>
    uint ExpendDiamond(int index)
    {
        if (index == 0)//单抽
        {
            string[] oneTexts = ExcelReadManager.Instance.GetSettingByID(56).value.Split(';');
            // Setting 56 (single) or 57 (ten) holds one price per pool, separated by ';', and
            // indexed by pool id minus 1. For example, pool 2 reads the second entry.
            return uint.Parse(oneTexts[curPool - 1]);//Pool索引
        }
        else//十连抽
        {
            string[] tenTexts = ExcelReadManager.Instance.GetSettingByID(57).value.Split(';');
            return uint.Parse(tenTexts[curPool - 1]);
        }
    }
    /// <summary>
    /// 拥有的抽卡券数量
    /// </summary>
    uint TicketNum()
    {
        // Tickets may be split over several stacks with the same item id, so the count is the sum
        // of all stack counts.
        uint id = FixationIDData.Instance.GetFixationID(FixationIDType.DrawCard_1);
        List<msgItemInfo> cards = MainCtroller._instance.GetItemsInfoByid(id);
        uint sum = 0;
        if (cards != null)
        {
            foreach (var card in cards)
            {
                sum += card.u_count;
            }
        }
        return sum;
    }
    /// <summary>
    /// 返回抽卡券对应的uid及其数量
    /// </summary>
    Dictionary<ulong, uint> GetTicketuid(uint count)
    {
        uint id = FixationIDData.Instance.GetFixationID(FixationIDType.DrawCard_1);
        List<msgItemInfo> cards = MainCtroller._instance.GetItemsInfoByid(id);
        Dictionary<ulong, uint> value = new Dictionary<ulong, uint>();
        if (cards != null)
        {
            foreach (var card in cards)
            {
                // Stacks are taken in list order until count is covered. For example, with stacks
                // of 3 and 8 and count 10, the result is {first: 3, second: 7}.
                if (card.u_count >= count)
                {
                    value.Add(card.u_uniqueid, count);
                    break;
                }
                else
                {
                    value.Add(card.u_uniqueid, card.u_count);
                    count -= card.u_count;
                }
            }
        }
        return value;
    }

    #endregion

    #region 界面点击事件 
    void BuyDianmondClick()
    {
        MainCtroller._instance.userManager.AddDiamondClick();
    }
    void OneDrawClick()
    {
        // Past guide step 50, the button is disabled for 0.5 seconds after a click.
        if (CSGuideMgr.Instance.GuideID > 50)
        {
            MainCtroller._instance.TimeMgr.ButtonDelayEnable(oneDrawBtn.gameObject, 0.5f);
        }
        DrawClick(1, 0);
    }
    void TenDrawClick()
    {
        if (CSGuideMgr.Instance.GuideID > 50)
        {
            MainCtroller._instance.TimeMgr.ButtonDelayEnable(tenDrawBtn.gameObject, 0.5f);
        }
        DrawClick(10, 1);
    }
    /// <summary>
    /// 执行抽卡操作
    /// </summary>
    void DrawClick(uint count, int index)
    {
        // The priority is the free draw first (single draw only, once the cooldown has run out),
        // then tickets, then diamonds, and otherwise the diamond purchase flow. The fourth request
        // argument is 1 only on the free branch.
        if (RemainingTime() <= 0 && count == 1)//单抽冻结时使用免费次数
        {
            MainCtroller._instance.bagManager.DrawCardsRequest(count, new List<ulong>(), new List<uint>(), 1, curPool);
        }
        else if (TicketNum() >= count)//抽卡券充足时使用抽卡券
        {
            // The chosen ticket stacks become two parallel lists of unique ids and amounts, in the
            // same order.
            Dictionary<ulong, uint> dic = GetTicketuid(count);
            List<ulong> uid = new List<ulong>();
            List<uint> num = new List<uint>();
            foreach (var key in dic)
            {
                uid.Add(key.Key);
                num.Add(key.Value);
            }
            MainCtroller._instance.bagManager.DrawCardsRequest(count, uid, num, 0, curPool);
        }
        else if (ExpendDiamond(index) <= MainCtroller._instance.m_UserInfo.u_diamond)
        {
            MainCtroller._instance.bagManager.DrawCardsRequest(count, new List<ulong>(), new List<uint>(), 0, curPool);
        }
        else
        {
            // When neither tickets nor diamonds are enough, the diamond purchase flow opens
            // instead of a request being sent.
            BuyDianmondClick();
        }
    }

    /// <summary>
    /// 帮助按钮点击
    /// </summary>

    void HelpClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        HelpManager.Instance.ShowDrawCardsHelp();
    }
    /// <summary>
    /// 概率预览点击
    /// </summary>

    void ProbabilityClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        HelpManager.Instance.ShowDrawCardsProbability();
    }
    /// <summary>
    /// 返回按钮点击
    /// </summary>

    void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }
    #endregion
    /// <summary>
    /// 销毁界面
    /// </summary>
    protected override void OnPreDestroyGUI()
    {
        // Removes, by event id, the listeners registered in StartInit, including both
        // RefreshDrawCardsTicket handlers.
        EventManager.Instance.RemoveEventListener(EventId.DrawCardsRefresh);
        EventManager.Instance.RemoveEventListener(EventId.UserDiamondRefresh);
        EventManager.Instance.RemoveEventListener(EventId.RefreshDrawCardsTicket);
    }
}

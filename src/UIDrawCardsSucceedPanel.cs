/*
 * Shows the result of a card draw. It plays the rewards in with timed animations, then reveals
 * buttons to confirm, to draw again with tickets, or to draw again with diamonds. The server
 * result is stored in result, and the size and pool of the last draw (item count plus hero count,
 * and u_pool) decide the cost and type of any repeat draw. A repeat request reuses this screen,
 * because the DrawCardsRefresh listener re-runs HandleRefersh with the new result. The buttons
 * stay hidden until the InstantiateItem coroutine finishes and calls CloseEffect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;
using cylemex;
using UnityEngine;

public class UIDrawCardsSucceedPanel : GameUISession
{
    UIButton confirmBtn;

    UIButton ticketAgainBtn;
    UIButton diamondAgainBtn;
    UIButton addDiamondBtn;

    UILabel ticketAgainLabel;
    UILabel ticketNum;
    UILabel diamondNum;
    UILabel diamondAgainLabel;

    GameObject oneDarwParent;

    GameObject tenDrawParent;
    GameObject btnObj;
    GameObject lowBox;
    GameObject hightBox;
    CMD_GS_S_DrawCard result;

    bool isDraw;//处于抽卡播放中

    protected override void OnPostLoadGUI(object data = null)
    {
        if (data != null)
        {
            // The data is expected to be the draw result sent by UIDrawCardsPanel.HandleRefresh.
            // Anything else leaves result null.
            result = data as CMD_GS_S_DrawCard;
        }
        StartInit();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void StartInit()
    {
        InitObject();
        EventBind();
        // The passed result is rendered once before the listeners are added. Later draws come in
        // through the same method as events.
        HandleRefersh(result);

        EventManager.Instance.AddEventListener<CMD_GS_S_DrawCard>(EventId.DrawCardsRefresh, HandleRefersh);
        EventManager.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh, RefreshDiamond);
    }
    /// <summary>
    /// 初始化物体
    /// </summary>
    #region 初始化物体
    void InitObject()
    {
        confirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");
        ticketAgainBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "TicketAgainBtn");
        diamondAgainBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "DiamondAgainBtn");
        addDiamondBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AddDiamond");
        ticketAgainLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TicketAgainLabel");
        diamondAgainLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "DiamondAgainLabel");
        diamondNum = GameUtils.FindDeepChild<UILabel>(gameObject, "DiamondNum");
        oneDarwParent = GameUtils.FindDeepChild(gameObject, "OneDrawReward").gameObject;
        tenDrawParent = GameUtils.FindDeepChild(gameObject, "TenDrawGrid").gameObject;
        ticketNum = GameUtils.FindDeepChild<UILabel>(gameObject, "TicketNum");
        btnObj = transform.Find("Btn").gameObject;
        lowBox = transform.Find("LowBox").gameObject;
        hightBox = transform.Find("HightBox").gameObject;
    }
    #endregion
    /// <summary>
    /// 界面事件绑定
    /// </summary>

    void EventBind()
    {
        EventDelegate.Add(confirmBtn.onClick, ConfirmClick);
        EventDelegate.Add(ticketAgainBtn.onClick, TicketAgainClick);
        EventDelegate.Add(diamondAgainBtn.onClick, DiamondAgainClick);
        EventDelegate.Add(addDiamondBtn.onClick, AddDiamondClick);
    }
    /// <summary>
    /// 刷新界面信息
    /// </summary>

    void HandleRefersh(CMD_GS_S_DrawCard result)
    {
        this.result = result;
        // The action buttons are hidden for each new result and are shown again only by
        // CloseEffect after the reveal animation.
        btnObj.gameObject.SetActive(false);
        RefreshDiamond();
        RefreshTicketAgain();
        RefreshDiamondAgain();
        RefreshReward();
        RefreshTicket();
    }
    /// <summary>
    /// 刷新抽券数量
    /// </summary>
    void RefreshTicket()
    {
        ticketNum.text = TicketNum().ToString();
    }
    /// <summary>
    /// 刷新钻石数量
    /// </summary>
    void RefreshDiamond(uint number = 0)
    {
        if (number == 0)
        {
            diamondNum.text = MainCtroller._instance.m_UserInfo.u_diamond.ToString();
        }
        else
        {
            diamondNum.text = number.ToString();
        }
        RefreshDiamondAgain();
    }
    /// <summary>
    /// 刷新再来一次抽奖券显示
    /// </summary>

    void RefreshTicketAgain()
    {
        // The repeat ticket cost equals the number of rewards from the last draw, 1 or 10. The
        // label turns red when the owned total is below that.
        uint ticketStr = (uint)(result.m_iteminfo.Count + result.m_heroinfo.Count);

        ticketAgainLabel.text = ticketStr.ToString();

        if (TicketNum() >= ticketStr)
        {
            ticketAgainLabel.color = new Color(201f / 255, 196f / 255, 188f / 255);
        }
        else
        {

            ticketAgainLabel.color = Color.red;
        }
    }
    /// <summary>
    /// 刷新再抽一次花费钻石数量
    /// </summary>
    void RefreshDiamondAgain()
    {
        uint count = (uint)(result.m_iteminfo.Count + result.m_heroinfo.Count);
        int index = 0;
        // A draw size of exactly 10 uses the ten-draw price. Any other size uses the single price.
        if (count == 10)
        {
            index = 1;
        }
        diamondAgainLabel.text = ExpendDiamond(index).ToString();
        if (ExpendDiamond(index) <= MainCtroller._instance.m_UserInfo.u_diamond)
        {
            diamondAgainLabel.color = new Color(201f / 255, 196f / 255, 188f / 255);
        }
        else
        {
            diamondAgainLabel.color = Color.red;
        }
    }
    /// <summary>
    /// 刷新抽奖获得的奖励
    /// </summary>
    void RefreshReward()
    {

        uint count = (uint)(result.m_iteminfo.Count + result.m_heroinfo.Count);
        NGUITools.DestroyChildren(oneDarwParent.transform);
        NGUITools.DestroyChildren(tenDrawParent.transform);
        // Item results take precedence. The hero branch runs only when no items came back, and the
        // hero branch has no opening delay.
        if (result.m_iteminfo.Count > 0)
        {
            bool isHight = false;
            float delay = 0f;
            for (int i = 0; i < result.m_iteminfo.Count; i++)
            {
                GOODSITEM_INFO infoItem = ExcelReadManager.Instance.GetItemInfoByID(result.m_iteminfo[i].u_itemid);
                if (infoItem != null)
                {
                    // A single item with order 6 is enough to use the high box and a 2.5 second
                    // opening delay, instead of the low box and 1.5 seconds.
                    if (infoItem.order == 6)
                    {
                        isHight = true;
                        break;
                    }
                }
            }
            if (isHight)
            {
                lowBox.SetActive(false);
                hightBox.SetActive(true);
                delay = 2.5f;
            }
            else
            {
                lowBox.SetActive(true);
                hightBox.SetActive(false);
                delay = 1.5f;
            }

            // Zero or one reward goes to the single-reward slot, and more go to the grid.
            if (result.m_iteminfo.Count <= 1)//单抽
            {
                StartCoroutine(InstantiateItem(oneDarwParent, false, delay, CloseEffect));
            }
            else
            {
                StartCoroutine(InstantiateItem(tenDrawParent, false, delay, CloseEffect));
                tenDrawParent.GetComponent<UIGrid>().Reposition();
            }
        }
        else if (result.m_heroinfo.Count > 0)
        {
            if (result.m_heroinfo.Count <= 1)//单抽
            {
                StartCoroutine(InstantiateItem(oneDarwParent, true, 0f, CloseEffect));
            }
            else
            {
                StartCoroutine(InstantiateItem(tenDrawParent, true, 0f, CloseEffect));
                tenDrawParent.GetComponent<UIGrid>().Reposition();
            }
        }
    }
    /// <summary>
    /// 抽卡展示
    /// </summary>
    IEnumerator InstantiateItem(GameObject parent, bool isHero, float delay = 0f, Action callBack = null)
    {
        // The full reveal time for ten ordinary items is 1.5 + 10 × 0.08 + 0.5 = 2.8 seconds
        // before CloseEffect runs. Each order-4 hero or order-6 item adds a 0.8 second pause
        // instead of 0.08.
        yield return new WaitForSeconds(delay);
        if (isHero)
        {
            foreach (msgHeroInfo hero in result.m_heroinfo)
            {
                CommonHeroItem heroItem = CommonHeroItem.Create(parent, 0.1f, null, true);
                heroItem.RefreshHeroItemProperty(hero);
                heroItem.ShowAni(new Vector3(0.95f, 0.95f, 1f), new Vector3(0.8f, 0.8f, 1f));
                HERO_INFO info = ExcelReadManager.Instance.GetHeroInfoByID(hero.u_heroid);
                if (info != null && info.order == 4)
                {
                    yield return new WaitForSeconds(0.8f);
                }
                else
                {
                    yield return new WaitForSeconds(0.08f);
                }
               
                // The grid is asked to reposition after each added reward, so the layout grows as
                // rewards appear. The single-reward slot has no grid and is skipped.
                if (parent.GetComponent<UIGrid>() != null)
                {
                    parent.GetComponent<UIGrid>().repositionNow = true;
                }
            }
        }
        else
        {
            foreach (msgItemInfo item in result.m_iteminfo)
            {
                CommonRewardItem rewardItem = CommonRewardItem.Create(parent, UnityEngine.Vector3.zero, 0.1f, true);
                ItemAward itemAward = new ItemAward(item.u_itemid, 0);
                rewardItem.Refresh(itemAward);
                rewardItem.ShowAni(new Vector3(1.7f, 1.7f, 1f), new Vector3(1.5f, 1.5f, 1f));
                GOODSITEM_INFO info = ExcelReadManager.Instance.GetItemInfoByID(item.u_itemid);
                if (info != null && info.order == 6)
                {
                    yield return new WaitForSeconds(0.8f);
                }
                else
                {
                    yield return new WaitForSeconds(0.08f);
                }
               
                if (parent.GetComponent<UIGrid>() != null)
                {
                    parent.GetComponent<UIGrid>().repositionNow = true;
                }
            }
        }
        // The extra 0.5 second wait happens only when a callback is given, which every call in
        // this class does.
        if (callBack != null)
        {
            yield return new WaitForSeconds(0.5f);
            callBack();
        }
    }
    /// <summary>
    /// 结束动画
    /// </summary>
    void CloseEffect()
    {
        // Both boxes are hidden, whichever one RefreshReward showed, before the buttons are
        // revealed.
        if (lowBox.activeSelf)
        {
            lowBox.SetActive(false);
        }
        if (hightBox.activeSelf)
        {
            hightBox.SetActive(false);
        }
        btnObj.SetActive(true);
        // Broadcasts RefreshSummonGuideInfo once the reveal has ended.
        EventManager.Instance.DispachEvent(EventId.RefreshSummonGuideInfo);
    }
    /// <summary>
    /// 确定按钮点击事件
    /// </summary>

    void ConfirmClick()
    {
        // Returns to the draw screen and passes the last pool, so that its OnPostLoadGUI selects
        // that pool again.
        GameUIManager.mInstance.ChangeSession<UIDrawCardsPanel>(null, false, result.u_pool);
    }
    /// <summary>
    /// 再来一次按钮点击事件
    /// </summary>

    void TicketAgainClick()
    {
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(ticketAgainBtn.gameObject, 0.5f);
        // The repeat ticket draw uses the same size and pool as the result on screen, and only
        // sends a request when enough tickets are owned in total.
        uint count = (uint)(result.m_iteminfo.Count + result.m_heroinfo.Count);
        if (TicketNum() >= count)
        {
            // The ticket stacks are split in the same way as UIDrawCardsPanel.GetTicketuid, and
            // are sent as parallel id and amount lists.
            Dictionary<ulong, uint> dic = GetTicketuid(count);
            List<ulong> uid = new List<ulong>();
            List<uint> num = new List<uint>();
            foreach (var key in dic)
            {
                uid.Add(key.Key);
                num.Add(key.Value);
            }

            MainCtroller._instance.bagManager.DrawCardsRequest(count, uid, num, 0, result.u_pool);
        }
        else
        {
            // With too few tickets, only an alert is shown. Unlike the diamond path, this does not
            // fall through to diamonds.
            AlertManager.Instance.DelayAlert("抽奖券不足", 1, 20);
        }
    }
    /// <summary>
    /// 再抽一次按钮点击事件
    /// </summary>

    void DiamondAgainClick()
    {
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(diamondAgainBtn.gameObject, 0.5f);
        uint count = (uint)(result.m_iteminfo.Count + result.m_heroinfo.Count);
        int index = 0;
        // The price index uses the same rule as RefreshDiamondAgain, so the label and the
        // affordability check agree.
        if (count == 10)
        {
            index = 1;
        }
        if (ExpendDiamond(index) <= MainCtroller._instance.m_UserInfo.u_diamond)
        {
            MainCtroller._instance.bagManager.DrawCardsRequest(count, new List<ulong>(), new List<uint>(), 0, result.u_pool);
        }
        else
        {
            AddDiamondClick();
        }
    }
    /// <summary>
    /// 添加钻石按钮点击事件
    /// </summary>

    void AddDiamondClick()
    {

        MainCtroller._instance.userManager.AddDiamondClick();
    }
    /// <summary>
    /// 单抽/十连抽所消费的钻石
    /// </summary>
    uint ExpendDiamond(int index)
    {
        if (index == 0)//单抽
        {
            string[] oneTexts = ExcelReadManager.Instance.GetSettingByID(56).value.Split(';');
            // The price comes from the pool of the shown result, not from a current selection:
            // settings 56 and 57, indexed by u_pool minus 1.
            return uint.Parse(oneTexts[result.u_pool - 1]);//Pool索引
        }
        else//十连抽
        {
            string[] tenTexts = ExcelReadManager.Instance.GetSettingByID(57).value.Split(';');
            return uint.Parse(tenTexts[result.u_pool - 1]);
        }
    }
    /// <summary>
    /// 拥有的抽卡券数量
    /// </summary>
    uint TicketNum()
    {
        List<msgItemInfo> cards = MainCtroller._instance.GetItemsInfoByid(FixationIDData.Instance.GetFixationID(FixationIDType.DrawCard_1));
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
        List<msgItemInfo> cards = MainCtroller._instance.GetItemsInfoByid(FixationIDData.Instance.GetFixationID(FixationIDType.DrawCard_1));
        Dictionary<ulong, uint> value = new Dictionary<ulong, uint>();
        if (cards != null)
        {
            foreach (var card in cards)
            {
                // Stacks are consumed in order until count is met. For example, stacks of 4 and 9
                // with count 10 give 4 and 6.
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

    protected override void OnPreDestroyGUI()
    {
        // Removes the two listeners added in StartInit, by event id.
        EventManager.Instance.RemoveEventListener(EventId.DrawCardsRefresh);
        EventManager.Instance.RemoveEventListener(EventId.UserDiamondRefresh);
    }

}

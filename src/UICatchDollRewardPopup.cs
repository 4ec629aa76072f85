/*
 * Shows the dolls won in a claw round as tiles, each revealing its reward when tapped, and offers
 * another round once all are revealed. OnInit takes the doll id list as its message, builds the
 * tiles and follows KursaalRefresh to keep the cost labels current. allDollImage tracks unrevealed
 * tiles by their index into dollIds, and emptying it shows the bottom buttons. Playing again
 * closes the popup and calls the parent UICatchDollPanel's insert handlers. PreClose raises
 * ResetBeginBtn so that panel restores its Begin button.
 */
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class UICatchDollRewardPopup : GUIPopupBase
{
    /// <summary>
    /// Signature that handler uses to wire a tile's click to its index.
    /// </summary>
    delegate void DollImageClick(GameObject obj, int index);

    private List<uint> dollIds = new List<uint>();
    //解放全部奖励
    private UIButton openAllBtn;
    //奖励全部解放后的按钮选择
    private GameObject bottomBtn;
    private UIButton backBtn;
    private UIButton catchAgainBtn;
    private UIButton catchTenBtn;
    private UILabel catchOnceExpend;
    private UILabel catchTenExpend;

    private UIScrollView rewardScroll;
    private UIGrid rewardGrid;
    //娃娃图预制
    private GameObject dollImageObj;
    //娃娃奖势预制
    private GameObject rewardPageObj;
    //金币奖励预制
    private GameObject coinRewardObj;
    /// <summary>
    /// Unrevealed tiles, each paired with its position in dollIds; entries leave as tiles are
    /// revealed, so the stored index differs from the list position.
    /// </summary>
    private List<KeyValuePair<int, GameObject>> allDollImage = new List<KeyValuePair<int, GameObject>>();

    private GameObject pointGrid;
    private GameObject point;

    private DollImageClick handler;
    /// <summary>
    /// Costs from setting 35 kept as strings, [0] single and [1] ten plays, and parsed wherever a
    /// number is compared.
    /// </summary>
    private string[] insertExpend;


    public override void OnInit(object message = null)
    {
        InitObject();

        EventBind();

        // Without a message the list stays empty and no tiles are built.
        if (message != null)
        {
            dollIds = message as List<uint>;
        }

        insertExpend = Singleton<ExcelReadManager>.Instance.GetSettingByID(35u).value.Split(';');

        Singleton<EventManager>.Instance.AddEventListener(EventId.KursaalRefresh, HandleRefresh);

        StartRefresh();
    }

    private void InitObject()
    {
        openAllBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "OpenAllBtn");
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        catchAgainBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CatchAgain");
        catchTenBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CatchTenAgain");
        bottomBtn = GameUtils.FindDeepChild(gameObject, "GoAhead").gameObject;

        catchOnceExpend = GameUtils.FindDeepChild<UILabel>(gameObject, "OnceExpend");
        catchTenExpend = GameUtils.FindDeepChild<UILabel>(gameObject, "TenExpend");

        rewardScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject, "RewardScroll");
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(rewardScroll.gameObject, "Grid");

        dollImageObj = ResourcesLoader.Load<GameObject>("Kursaal/DollRewardImage");
        rewardPageObj = ResourcesLoader.Load<GameObject>("Kursaal/DollRewardPages");
        coinRewardObj = ResourcesLoader.Load<GameObject>("Kursaal/DollReward");

        pointGrid = GameUtils.FindDeepChild(gameObject, "PointGrid").gameObject;

        point = ResourcesLoader.Load<GameObject>("Prefabs/Point");
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(catchAgainBtn.onClick, CatchAgainClick);
        EventDelegate.Add(catchTenBtn.onClick, CatchTenClick);
    }

    private void HandleRefresh()
    {
        RefreshExpend();
    }

    private void StartRefresh()
    {
        RefreshDollImage();
        bottomBtn.SetActive(false);
        RefreshExpend();
        // Open-all appears, and gets its click handler, only half a second after the tiles are
        // built.
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            openAllBtn.gameObject.SetActive(true);
            EventDelegate.Add(openAllBtn.onClick, OpenAllClick);
        }, 0.5f);
    }

    /// <summary>
    /// 刷新娃娃图片
    /// </summary>
    private void RefreshDollImage()
    {
        NGUITools.DestroyChildren(pointGrid.transform);
        // Up to ten dolls fit one 5-per-line grid of 200-unit cells. More are split into two
        // 1100-wide pages, the first holding ids 0-9 and the second all the rest, e.g. 14 ids give
        // pages of 10 and 4.
        if (dollIds.Count <= 10)
        {
            LessThanTen();
        }
        else
        {
            MoreThanTen();
        }
    }

    /// <summary>
    /// 小于十个
    /// </summary>
    private void LessThanTen()
    {
        rewardGrid.cellWidth = 200;
        rewardGrid.cellHeight = 200;
        rewardGrid.maxPerLine = 5;
        rewardGrid.pivot = UIWidget.Pivot.Center;
        InstantiateDollImage(rewardGrid.gameObject, dollIds);
    }

    /// <summary>
    /// 大于十个
    /// </summary>
    private void MoreThanTen()
    {
        rewardGrid.cellWidth = 1100;
        rewardGrid.pivot = UIWidget.Pivot.Left;
        for (int i = 0; i < 2; i++)
        {
            GameObject obj = NGUITools.AddChild(rewardGrid.gameObject, rewardPageObj);
            // DragOnCenter reports the centered page to DragCenterFinish.
            var drag = obj.AddComponent<DragOnCenter>();
            drag.onFininsh = DragCenterFinish;

            NGUITools.AddChild(pointGrid.gameObject, point);

            GameObject parent = obj.transform.Find("Grid").gameObject;
            List<uint> tmpIds = new List<uint>();
            if (i == 0)
            {
                tmpIds = dollIds.GetRange(0, 10);
                
            }
            else
            {
                tmpIds = dollIds.GetRange(10, dollIds.Count - 10);
            }
            InstantiateDollImage(parent, tmpIds);
        }
        pointGrid.GetComponent<UIGrid>().repositionNow = true;
        DragCenterFinish(0);
    }

    /// <summary>
    /// 拖拽中间位置改变
    /// </summary>
    private void DragCenterFinish(int centerIndex)
    {
        // Scales the dot at centerIndex to 1.5 and the others to 1; dot i belongs to page i
        // because both were added in the same loop.
        for (int i = 0; i < pointGrid.transform.childCount; i++)
        {
            if (i == centerIndex)
            {
                pointGrid.transform.GetChild(i).transform.localScale = new Vector3(1.5f, 1.5f);
            }
            else
            {
                pointGrid.transform.GetChild(i).transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// 实例化娃娃图
    /// </summary>
    private void InstantiateDollImage(GameObject parent, List<uint> dollId)
    {
        handler = HandleShowReward;
        for (int i = 0; i < dollId.Count; i++)
        {
            // index counts all tiles created so far rather than using i, so it matches the id's
            // position in dollIds across both pages; the first tile on page two gets 10, not 0.
            int index = allDollImage.Count;
            GameObject obj = NGUITools.AddChild(parent, dollImageObj);
            obj.name = i.ToString();
            allDollImage.Add(new KeyValuePair<int, GameObject>(index, obj));
            if (handler != null)
            {
                handler(obj, index);
            }
        }
        parent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void HandleShowReward(GameObject obj, int index)
    {
        EventDelegate.Add(obj.GetComponent<UIButton>().onClick, delegate { ShowRewardClick(obj, index); });
    }

    /// <summary>
    /// Type 3 and type 4 become MoneyReward with codes 7 and 0, and any other type becomes an
    /// ItemAward of doll.rewards. The reward item appears at the tile's spot at scale 1.5, then the
    /// tile is destroyed. isRemove false leaves list removal to OpenAllClick.
    /// </summary>
    private void ShowRewardClick(GameObject obj, int index, bool isRemove = true)
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        DOLL doll = Singleton<ExcelReadManager>.Instance.GetDollInfoById(dollIds[index]);
        if (doll.type == 3)
        {
            Goods goods = new MoneyReward(7u, doll.num);
            CommonRewardItem item = CommonRewardItem.Create(obj.transform.parent.gameObject, obj.transform.localPosition, 1.5f);
            item.Refresh(goods);
        }
        else if (doll.type == 4)
        {
            Goods goods = new MoneyReward(0u, doll.num);
            CommonRewardItem item = CommonRewardItem.Create(obj.transform.parent.gameObject, obj.transform.localPosition, 1.5f);
            item.Refresh(goods);
        }
        else
        {
            Goods goods = new ItemAward(doll.rewards, doll.num);
            CommonRewardItem item = CommonRewardItem.Create(obj.transform.parent.gameObject, obj.transform.localPosition, 1.5f);
            item.Refresh(goods);
        }
        if (isRemove)
        {
            // The tile is found by object reference, because list positions shift after earlier
            // removals.
            int itemIndex = allDollImage.FindIndex(item => {
                if (item.Value == obj)
                {
                    return true;
                }
                return false;
            });
            allDollImage.RemoveAt(itemIndex);
            CheckGoAhead();
        }
        NGUITools.Destroy(obj);
    }

    /// <summary>
    /// 检查是否全领完了
    /// </summary>
    private void CheckGoAhead()
    {
        if (allDollImage.Count <= 0)
        {
            bottomBtn.SetActive(true);
        }
    }

    private void OpenAllClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        if (allDollImage.Count > 0)
        {
            // Reveals with isRemove false and clears afterwards; removing inside the loop would
            // shift entries and skip every other tile.
            for (int i = 0; i < allDollImage.Count; i++)
            {
                ShowRewardClick(allDollImage[i].Value, allDollImage[i].Key, false);
            }
            allDollImage.Clear();
            CheckGoAhead();
        }
    }

    #region 刷新界面

    /// <summary>
    /// 免费剩余时间
    /// </summary>
    private long FreeCountdown()
    {
        // Same due-time formula as UICatchDollPanel.FreeCountdown, read from the manager because
        // this popup keeps no copy; a result <= 0 means a free play is due.
        var kursaalInfo = MainCtroller._instance.kursaalManager.kursaalInfo;
        uint freeInterval = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(34u).value);
        ulong time = kursaalInfo.u_freeclawtime + freeInterval * 60;
        return (long)(time - GameUtils.GetNowServerTime());
    }

    private void RefreshExpend()
    {
        // The single cost shows 免费 while a free play is due. Otherwise each label turns red when
        // coins fall short: 40 coins against 10 and 90 leaves single white and ten red.
        if (FreeCountdown() <= 0)
        {
            catchOnceExpend.text = "免费";
        }
        else
        {
            catchOnceExpend.text = insertExpend[0];
            if (MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin < int.Parse(insertExpend[0]))
            {
                catchOnceExpend.color = Color.red;
            }
            else
            {
                catchOnceExpend.color = Color.white;
            }
        }

        catchTenExpend.text = insertExpend[1];
        if (MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin < int.Parse(insertExpend[1]))
        {
            catchTenExpend.color = Color.red;
        }
        else
        {
            catchTenExpend.color = Color.white;
        }
    }


    #endregion

    #region 按钮点击
    private void CatchTenClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        // With enough coins the popup closes and the ten-play runs through the panel found two
        // levels up, so this popup must sit under that parent; a shortfall opens the buy popup for
        // the difference.
        if (MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin >= int.Parse(insertExpend[1]))
        {
            BackClick();
            transform.parent.parent.GetComponentInChildren<UICatchDollPanel>().InsertCoinTenClick();
        }
        else
        {
            uint num = uint.Parse(insertExpend[1]) - MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin;
            GUIPopupManager.Instance.CreatePopup<UIBuyCoinPopup>(null, num);
        }
    }

    private void CatchAgainClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        // A free play skips the coin check; only the panel's InsertCoinOnceClick sends the free
        // insertion.
        if (FreeCountdown() <= 0 || MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin >= int.Parse(insertExpend[0]))
        {
            BackClick();
            transform.parent.parent.GetComponentInChildren<UICatchDollPanel>().InsertCoinOnceClick();
        }
        else
        {
            uint num = uint.Parse(insertExpend[0]) - MainCtroller._instance.kursaalManager.kursaalInfo.u_gamecoin;
            GUIPopupManager.Instance.CreatePopup<UIBuyCoinPopup>(null, num);
        }
    }

    private void BackClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        DoClose();
    }

    #endregion

    public override void PreClose()
    {
        // Raising ResetBeginBtn lets UICatchDollPanel.HandleBeginBtn restore Begin and the action
        // buttons.
        Singleton<EventManager>.Instance.DispachEvent(EventId.ResetBeginBtn);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.KursaalRefresh, HandleRefresh);
    }

    /// <summary>
    /// Maps doll type 1-5 to a tint, half transparent for 1-4 and opaque for 5; any other type
    /// returns the zero Color, which is fully transparent black.
    /// </summary>
    private Color GetDollColor(int type)
    {
        Color color = new Color();
        switch (type)
        {
            case 1:
                color = new Color(1f, 0f, 0f, 0.5f);
                break;
            case 2:
                color = new Color(1f, 0f, 1f, 0.5f);
                break;
            case 3:
                color = new Color(0f, 0f, 1f, 0.5f);
                break;
            case 4:
                color = new Color(0f, 1f, 0f, 0.5f);
                break;
            case 5:
                color = new Color(1f, 0.3f, 0f, 1f);
                break;
            default:
                break;
        }
        return color;
    }
}

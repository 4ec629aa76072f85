/*
 * Drives the claw-machine screen: it mirrors the server's machine state into coin, diamond, cost
 * and countdown widgets, and turns button presses into server requests or calls on the
 * CatchDollCtroll scene object. Setup finds widgets, binds clicks, subscribes to three events and
 * asks the kursaal manager for state. Each KursaalRefresh then copies the manager's kursaalInfo,
 * which every click handler reads afterwards. A round runs: insert coin, the OpenDollMachi
 * callback opens the machine, then Begin, then Catch or Auto, and finally a ResetBeginBtn event
 * restores the buttons. OnPreDestroyGUI undoes the background hiding, the listeners and the
 * controller object.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICatchDollPanel : GameUISession
{
    //硬币数
    private UILabel haveCoinNum;
    //钻石数
    private UILabel haveDiamondNum;
    //增加硬币
    private UIButton addCoinBtn;
    //增加钻石
    private UIButton addDiamondBtn;

    //单次投币
    private UIButton insertCoinOnce;
    //十次投币
    private UIButton insertCoinTen;
    //单次花费
    private UILabel insertCoinOnceExpend;
    //十次花费
    private UILabel insertCoinTenExpend;
    //单次消耗物品
    private GameObject onceNeed;
    //免费次数
    private GameObject freeCountObj;
    //免费冷却
    private UILabel freeCountdown;
    //剩余次数
    private UILabel residueTimes;

    //抓取
    private UIButton catchBtn;
    //自动抓取
    private UIButton autoBtn;
    //开始游戏按钮
    private UIButton beginBtn; 
    //重置娃娃机
    private UIButton changeDollsBtn;
    //返回
    private UIButton backBtn;

    //娃娃机控制脚本物体
    private GameObject dollCtroObj;
    //娃娃机控制脚本
    private CatchDollCtroll dollCtroll;
    //游戏数据
    private CMD_GameServer.msgKursaalInfo kursaalInfo;
    //奖励预览
    private UIButton previewBtn;

    /// <summary>
    /// Costs parsed from setting 35: index 0 is the single insertion and index 1 the ten insertion,
    /// as RefreshNeedCoin and the insert handlers read them.
    /// </summary>
    private uint[] insertExpend = new uint[2];

    //娃娃机门是否打开
    private bool machiIsOpen = false;

    protected override void OnPostLoadGUI(object data = null)
    {
        InitObject();

        EventBind();

        Singleton<EventManager>.Instance.AddEventListener(EventId.KursaalRefresh, HandleKursaalRefresh);

        Singleton<EventManager>.Instance.AddEventListener(EventId.ResetBeginBtn, HandleBeginBtn);

        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.UserDiamondRefresh, RefreshHaveDiamond);

        MainCtroller._instance.kursaalManager.QueryKursaalRequest();

        // Setting 35 holds the costs separated by ';', e.g. "10;90" gives insertExpend {10, 90};
        // uint.Parse throws on a non-numeric entry.
        string[] expends = Singleton<ExcelReadManager>.Instance.GetSettingByID(35u).value.Split(';');
        for (int i = 0; i < expends.Length; i++)
        {
            insertExpend[i] = uint.Parse(expends[i]);
        }

        RefreshDollCtro();

        Globals.Instance.AudioMgr.PlayBackgroundMusic("WaWaBG", true);
    }

    private void InitObject()
    {
        haveCoinNum = GameUtils.FindDeepChild<UILabel>(gameObject, "HaveCoinNum");
        haveDiamondNum = GameUtils.FindDeepChild<UILabel>(gameObject, "HaveDiamondNum");

        insertCoinOnceExpend = GameUtils.FindDeepChild<UILabel>(gameObject, "OnceNeedCoin");
        insertCoinTenExpend = GameUtils.FindDeepChild<UILabel>(gameObject, "TenNeedCoin");

        freeCountObj = GameUtils.FindDeepChild(gameObject, "FreeCount").gameObject;
        freeCountdown = GameUtils.FindDeepChild<UILabel>(gameObject, "FreeCountdown");

        residueTimes = GameUtils.FindDeepChild<UILabel>(gameObject, "ResidueTimes");

        addCoinBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AddCoinBtn");
        addDiamondBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AddDiamondBtn");

        insertCoinOnce = GameUtils.FindDeepChild<UIButton>(gameObject, "InsertCoinOnce");
        insertCoinTen = GameUtils.FindDeepChild<UIButton>(gameObject, "InsertCoinTen");
        autoBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "AutoBtn");
        catchBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CatchBtn"); 
        beginBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BeginBtn"); 
        changeDollsBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ChangDolls");
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        previewBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Preview");

        onceNeed = GameUtils.FindDeepChild(gameObject, "OnceNeed").gameObject;

        // The shared background under UI Root is hidden while this panel is up; OnPreDestroyGUI
        // turns it back on.
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot.transform.Find("BG").gameObject.SetActive(false);
    }

    private void EventBind()
    {
        // AddCoinClick needs a lambda because its optional uint parameter keeps it from matching
        // the parameterless callback; the button therefore opens the buy popup with the default
        // amount 1.
        EventDelegate.Add(addCoinBtn.onClick, delegate { AddCoinClick(); });
        EventDelegate.Add(addDiamondBtn.onClick, AddDiamondClick);
        EventDelegate.Add(insertCoinOnce.onClick, InsertCoinOnceClick);
        EventDelegate.Add(insertCoinTen.onClick, InsertCoinTenClick);
        EventDelegate.Add(autoBtn.onClick, AutoClick);
        EventDelegate.Add(catchBtn.onClick, CatchClick);
        EventDelegate.Add(changeDollsBtn.onClick, ChangeDollsClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(previewBtn.onClick, PreviewClick);
        EventDelegate.Add(beginBtn.onClick, BeginClick);
    }

    /// <summary>
    /// Runs on each KursaalRefresh and redraws everything derived from the latest kursaalInfo. When
    /// claws remain, insertion is locked and auto-play and reset are unlocked; with none left the
    /// buttons are not touched here, and HandleBeginBtn restores them through RefreshBtnState.
    /// </summary>
    private void HandleKursaalRefresh()
    {
        kursaalInfo = MainCtroller._instance.kursaalManager.kursaalInfo;

        RefreshHaveCoin();
        RefreshHaveDiamond();
        RefreshFreeCountdown();
        RefreshResidueTimes();
        RefreshNeedCoin();

        if (kursaalInfo.u_clawcount <= 0)
        {
        }
        else
        {
            insertCoinOnce.enabled = false;
            insertCoinTen.enabled = false;
            autoBtn.enabled = true;
            changeDollsBtn.enabled = true;
        }
    }

    /// <summary>
    /// Handles ResetBeginBtn, which the reward popup raises on close: Begin is offered again and
    /// catch, auto and reset are re-enabled. With no claws left it switches to the insert-coin
    /// state and empties and closes the machine, clearing machiIsOpen so RefreshResidueTimes stops
    /// pushing counts.
    /// </summary>
    private void HandleBeginBtn()
    {
        beginBtn.gameObject.SetActive(true);
        catchBtn.enabled = true;
        autoBtn.enabled = true;
        changeDollsBtn.enabled = true;

        if (kursaalInfo.u_clawcount <= 0)
        {
            RefreshBtnState();

            if (dollCtroll != null)
            {
                machiIsOpen = false;
                dollCtroll.ClearDoll();
                dollCtroll.DollMachiState(false);
            }
        }
    }
    #region 娃娃机

    /// <summary>
    /// Reuses a scene object named DollCtroll or instantiates the Kursaal/DollCtroll prefab. The
    /// name is set again because Unity's Instantiate appends "(Clone)", and the lookup by name
    /// depends on it. CatchDollCtroll is added when missing, then Init is called.
    /// </summary>
    private void RefreshDollCtro()
    {
        dollCtroObj = GameObject.Find("DollCtroll");
        if (dollCtroObj == null)
        {
            dollCtroObj = GameObject.Instantiate(ResourcesLoader.Load<GameObject>("Kursaal/DollCtroll"));
        }
        dollCtroObj.name = "DollCtroll";
        dollCtroll = dollCtroObj.GetComponent<CatchDollCtroll>();
        if (dollCtroll == null)
        {
            dollCtroll = dollCtroObj.AddComponent<CatchDollCtroll>();
        }
        dollCtroll.Init();
    }

    #endregion

    #region 刷新界面
    /// <summary>
    /// 刷新硬币
    /// </summary>
    private void RefreshHaveCoin()
    {
        haveCoinNum.text = kursaalInfo.u_gamecoin.ToString();
    }

    /// <summary>
    /// 刷新钻石
    /// </summary>
    private void RefreshHaveDiamond(uint number = 0)
    {
        if (number == 0)
        {
            haveDiamondNum.text = MainCtroller._instance.m_UserInfo.u_diamond.ToString();
        }
        else
        {
            haveDiamondNum.text = number.ToString();
        }
    }

    /// <summary>
    /// 刷新免费倒计时
    /// </summary>
    private void RefreshFreeCountdown()
    {
        // Calls InvokeRefresh now and then every second by method name, so the string must match
        // that method's name.
        InvokeRepeating("InvokeRefresh", 0, 1f);
    }

    /// <summary>
    /// Once FreeCountdown reaches zero the timer is hidden and the single insertion is labelled 免费;
    /// otherwise the seconds left are shown through GameUtils.FormatTime.
    /// </summary>
    private void InvokeRefresh()
    {
        if (FreeCountdown() <= 0)
        {
            freeCountdown.gameObject.SetActive(false);
            insertCoinOnceExpend.text = "免费";
        }
        else
        {
            freeCountdown.gameObject.SetActive(true);
            freeCountdown.text = GameUtils.FormatTime(FreeCountdown());
        }
    }

    /// <summary>
    /// 刷新剩余次数
    /// </summary>
    private void RefreshResidueTimes()
    {
        // Counts reach the controller only while the door is open, which OpenDollMachi sets and
        // HandleBeginBtn clears.
        if (machiIsOpen)
        {
            if (dollCtroll != null)
            {
                dollCtroll.ChangeResidueCount(kursaalInfo.u_clawcount);
            }
        }
    }

    /// <summary>
    /// 刷新所需硬币
    /// </summary>
    private void RefreshNeedCoin()
    {
        // A due free play swaps the single-cost widget for the free marker. Otherwise a cost turns
        // red when coins fall short: 8 coins against costs 10 and 90 turn both labels red, while
        // 50 coins turn only the ten-play label red.
        if (FreeCountdown() <= 0)
        {
            freeCountObj.SetActive(true);
            onceNeed.SetActive(false);
        }
        else
        {
            freeCountObj.SetActive(false);
            onceNeed.SetActive(true);
            insertCoinOnceExpend.text = insertExpend[0].ToString();
            if (kursaalInfo.u_gamecoin < insertExpend[0])
            {
                insertCoinOnceExpend.color = Color.red;
            }
            else
            {
                insertCoinOnceExpend.color = Color.white;
            }
        }

        insertCoinTenExpend.text = insertExpend[1].ToString();
        if (kursaalInfo.u_gamecoin < insertExpend[1])
        {
            insertCoinTenExpend.color = Color.red;
        }
        else
        {
            insertCoinTenExpend.color = Color.white;
        }
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    private void RefreshBtnState()
    {
        // One group is usable at a time: insertion while no claws remain, auto-play and reset
        // while claws remain.
        if (kursaalInfo.u_clawcount <= 0)
        {
            insertCoinOnce.enabled = true;
            insertCoinTen.enabled = true;
            autoBtn.enabled = false;
            changeDollsBtn.enabled = false;
        }
        else
        {
            insertCoinOnce.enabled = false;
            insertCoinTen.enabled = false;
            autoBtn.enabled = true;
            changeDollsBtn.enabled = true;
        }
    }

    /// <summary>
    /// 免费剩余时间
    /// </summary>
    private long FreeCountdown()
    {
        // Setting 34 is read as minutes, so the free play falls due freeInterval*60 seconds after
        // u_freeclawtime. Example: free time 1000, interval 5 and server time 1250 give 1300-1250
        // = 50 seconds. At server time 1400 the unsigned difference wraps, and the cast to long in
        // C#'s default unchecked arithmetic yields -100, so callers test <= 0.
        uint freeInterval = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(34u).value);
        ulong time = kursaalInfo.u_freeclawtime + freeInterval * 60;
        return (long)(time - GameUtils.GetNowServerTime());
    }

    #endregion

    #region 点击事件

    private void AddCoinClick(uint coinNum = 1)
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        GUIPopupManager.Instance.CreatePopup<UIBuyCoinPopup>(null, coinNum);
    }

    private void AddDiamondClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        MainCtroller._instance.userManager.AddDiamondClick();
    }

    public void InsertCoinOnceClick()
    {
        Globals.Instance.AudioMgr.PlaySound("InsertDollCoin");
        // A due free play sends the insertion with second argument 1, and an affordable paid play
        // sends it with 0. A shortfall opens the buy popup for the difference: 3 coins against a
        // cost of 10 asks for 7. OpenDollMachi is handed over as the callback.
        if (FreeCountdown() <= 0)
        {
            MainCtroller._instance.kursaalManager.InsertClawCoinRequest(1, 1, OpenDollMachi);
        }
        else
        {
            if (kursaalInfo.u_gamecoin >= insertExpend[0])
            {
                MainCtroller._instance.kursaalManager.InsertClawCoinRequest(1, 0, OpenDollMachi);
            }
            else
            {
                // This branch only runs when coins are below the cost, so the unsigned difference
                // is positive.
                AddCoinClick(insertExpend[0] - kursaalInfo.u_gamecoin);
            }
        }
    }

    public void InsertCoinTenClick()
    {
        Globals.Instance.AudioMgr.PlaySound("InsertDollCoin");
        // Same as the single play but with no free path: ten claws for insertExpend[1], or the buy
        // popup for the shortfall.
        if (kursaalInfo.u_gamecoin >= insertExpend[1])
        {
            MainCtroller._instance.kursaalManager.InsertClawCoinRequest(10, 0, OpenDollMachi);
        }
        else
        {
            AddCoinClick(insertExpend[1] - kursaalInfo.u_gamecoin);
        }
    }

    private void ChangeDollsClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        // Reset needs a game in progress and a reset left, and asks for confirmation first;
        // ResetDollRequest gets RefreshDolls as its callback.
        if (kursaalInfo.u_clawcount > 0)
        {
            if (kursaalInfo.u_dollresetcount > 0)
            {
                CommonParameter parameter = new CommonParameter();
                parameter.mContent = Singleton<StringManager>.Instance.GetString("CatchDoll_0");
                parameter.mConfirmEvent = delegate ()
                {
                    Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
                    MainCtroller._instance.kursaalManager.ResetDollRequest(RefreshDolls);
                };
                GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
            }
            else
            {
                Singleton<AlertManager>.Instance.DelayAlert("重置次数不足", 1f);
            }
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert("请投币开始游戏", 1f);
        }
    }

    private void AutoClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        if (kursaalInfo.u_clawcount > 0)
        {
            MainCtroller._instance.kursaalManager.AutoClawDollRequest();
            autoBtn.enabled = false;
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert("请投币开始游戏", 1f);
        }
    }

    private void CatchClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        if (kursaalInfo.u_clawcount > 0)
        {
            // Catch stays disabled after one press until HandleBeginBtn enables it again.
            dollCtroll.Catch();
            catchBtn.enabled = false;
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert("请先开始游戏", 1f);
        }
    }

    private void BeginClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        // Starts a round: Catch is shown but held disabled for 0.8 seconds, auto and reset are
        // locked, and Begin stays hidden until ResetBeginBtn brings it back.
        if (kursaalInfo.u_clawcount > 0)
        {
            catchBtn.gameObject.SetActive(true);
            catchBtn.enabled = false;
            autoBtn.enabled = false;
            changeDollsBtn.enabled = false;
            dollCtroll.Begin();
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                catchBtn.enabled = true;
            }, 0.8f);

            beginBtn.gameObject.SetActive(false);
        }
        else
        {
            Singleton<AlertManager>.Instance.DelayAlert("请投币开始游戏", 1f);
        }
    }

    /// <summary>
    /// 打开娃娃机，然后刷新娃娃
    /// </summary>
    private void OpenDollMachi(object dollIds)
    {
        // Opens the door and marks it open so RefreshResidueTimes starts forwarding counts, then
        // fills the machine with the returned doll ids.
        dollCtroll.OpenMachi();
        machiIsOpen = true;
        RefreshDolls(dollIds);
    }

    private void RefreshDolls(object dollIds)
    {
        // A null payload leaves the dolls as they are; any other payload must be a List<uint>, or
        // the cast throws InvalidCastException.
        if (dollIds == null)
        {
            return;
        }
        List<uint> ids = (List<uint>)dollIds;
        dollCtroll.RefreshDolls(ids);
    }

    private void PreviewClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CatchDollBtn");
        GUIPopupManager.Instance.CreatePopup<UIRewardPreviewPopup>();
    }

    private void BackClick()
    {
        if (kursaalInfo.u_clawcount > 0)
        {
            CommonParameter parameter = new CommonParameter();
            parameter.mContent = Singleton<StringManager>.Instance.GetString("CatchDoll_1");
            parameter.mConfirmEvent = delegate ()
            {
                GameUIManager.mInstance.GoBackSession();
            };
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
        }
        else
        {
            GameUIManager.mInstance.GoBackSession();
        }
    }
    #endregion

    protected override void OnPreDestroyGUI()
    {
        // Undoes InitObject's background hiding, drops the three listeners and destroys the
        // controller, so the next visit builds a new one through RefreshDollCtro.
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot.transform.Find("BG").gameObject.SetActive(true);
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.KursaalRefresh, EventId.ResetBeginBtn, EventId.UserDiamondRefresh);
        GameObject.Destroy(dollCtroObj);
    }
}

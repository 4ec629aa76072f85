/*
 * Shows the idle hook stage: its name and difficulty, an eight-hour accumulation bar, and the exp
 * and gold gathered so far, all computed from the seconds since m_TreasureHookTime. StartInit
 * reads the current hook level, starts the repeating timers and parses the stage's per-minute exp
 * and gold rewards; it runs on load and again from OnLoadedFinished. Claiming is allowed after 60
 * seconds, and the MapExtraHookResponse event refreshes the display. The challenge button starts
 * an animation, and the public ChallengeFinish routes either to a pre-stage dialog or to combat
 * team selection.
 */
using UnityEngine;
using CMD_GameServer;
using cylemex;

public class UIMapHangPanel : GameUISession
{
    #region 按钮



    UIButton backBtn;

    UIButton receiveAwardBtn;

    //关卡名字
    UILabel levelNameLabel;

    //难度
    UILabel levelDiffculty;
    //进度条
    UIProgressBar progressBar;

    //挂机队伍Btn
    UIButton hangTeamBtn;

    UIButton heroListBtn;
    UIButton levelMapBtn;
    UIButton checkDropBtn;
    UIButton challengeBtn;
    UISprite challengeProgress;
    UILabel challengeExpend;
    //奖励显示
    UILabel expLabel;
    UILabel goldLabel;
    //进度条上的文本
    UILabel progressLabel;
    Animator animator;
    #endregion
    #region 数据部分
    /// <summary>
    /// Per-minute exp and gold taken from the stage's hang_reward; a zero value leaves the matching
    /// label unchanged.
    /// </summary>
    uint expRewardNum = 0;
    uint goldRewardNum = 0;
    //当前挂机地图信息
    MAP_INFO hookMap;

    #endregion
    #region 初始化
    protected override void OnPostLoadGUI(System.Object data = null)
    {
        MainCtroller._instance.userManager.DisplayUIUserInfo(null);
        InitObject();
        EventAdd();
        StartInit();
        Singleton<EventManager>.Instance.AddEventListener(EventId.MapExtraHookResponse, HandleResponse);
        // The combat show is set up here and started by CombatShow once loading finishes.
        LocalPlayer.mInstance.combatShowSystemNew.ShowCombatInit();
    }

    protected override void OnLoadedFinished()
    {
        QueryFinish();
    }

    //UI元素获取
    private void InitObject()
    {
        levelNameLabel = GameUtils.FindDeepChild(gameObject, "LevelName").GetComponent<UILabel>();
        levelDiffculty = GameUtils.FindDeepChild(gameObject, "LevelDifficulty").GetComponent<UILabel>();
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        receiveAwardBtn = GameUtils.FindDeepChild(gameObject, "GetAwardBtn").GetComponent<UIButton>();
        levelMapBtn = GameUtils.FindDeepChild(gameObject, "MapBtn").GetComponent<UIButton>();
        progressBar = GameUtils.FindDeepChild(gameObject, "ProgressBar").GetComponent<UIProgressBar>();
        hangTeamBtn = GameUtils.FindDeepChild(gameObject, "HangTeamBtn").GetComponent<UIButton>();
        heroListBtn = GameUtils.FindDeepChild(gameObject, "HeroBtn").GetComponent<UIButton>();
        checkDropBtn = GameUtils.FindDeepChild(gameObject, "DropListBtn").GetComponent<UIButton>();
        challengeBtn = GameUtils.FindDeepChild(gameObject, "ChallengeBtn").GetComponent<UIButton>();
        challengeProgress = GameUtils.FindDeepChild(gameObject, "ChallengeProgress").GetComponent<UISprite>();
        challengeExpend = GameUtils.FindDeepChild<UILabel>(gameObject, "ChallengeExpend", true);
        expLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ExpLabel", true);
        goldLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "GoldLabel", true);
        progressLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ProgressLabel", true);
        animator = challengeBtn.GetComponentInParent<Animator>();
    }
    //事件添加
    void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick , BackClick);
        EventDelegate.Add(heroListBtn.onClick , HeroBtnClick);
        EventDelegate.Add(hangTeamBtn.onClick , HangTeamClick);
        EventDelegate.Add(checkDropBtn.onClick, CheckDropClick);
        EventDelegate.Add(challengeBtn.onClick, ChallengeClick);
        
        EventDelegate.Add(levelMapBtn.onClick , LevelMapClick);
        EventDelegate.Add(receiveAwardBtn.onClick, ReceiveAwardClick);
    }

    void QueryFinish()
    {
        StartInit();
        CombatShow();
    }

    //界面初始化
    void StartInit()
    {
        hookMap = MainCtroller._instance.m_CurrentHookLevel;
        InitLevelInfo();
        InvokeRefresh();
        RefreshChallengeExpend();
        if (hookMap == null)
        {
            return;
        }
        // hang_reward is a ';'-separated list of reward IDs; reward type 4 gives exp and type 2
        // gives gold, with later entries of one type overwriting earlier ones. A non-numeric entry
        // makes uint.Parse throw.
        string[] awards = hookMap.hang_reward.Split(';');
        for (int i = 0; i < awards.Length; i++)
        {
            REWARD reward = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(awards[i]));
            if (reward.type == 4)
            {
                expRewardNum = uint.Parse(reward.reward_num);
            }
            else if (reward.type == 2)
            {
                goldRewardNum = uint.Parse(reward.reward_num);
            }
        }
    }


    /// <summary>
    /// Refreshes at once after the server replies; if the minute timer is running it is restarted,
    /// firing immediately and then every 60 seconds from now.
    /// </summary>
    void HandleResponse()
    {
        RefreshProgressBar();
        RefreshExpGoldLabel();
        if (IsInvoking("RefreshExpGoldLabel"))
        {
            CancelInvoke("RefreshExpGoldLabel");
            InvokeRepeating("RefreshExpGoldLabel", 0, 60);
        }
    }

    void CombatShow()
    {
        LocalPlayer.mInstance.combatShowSystemNew.ShowCombatTest();
    }
    #endregion


    #region 点击事件

    void HeroBtnClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>();
    }
    /// <summary>
    /// 挂机队伍
    /// </summary>
    void HangTeamClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.MapHang;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data, false, false);
    }

    void CheckDropClick()
    {
         Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<UIDropDetailsPopup>(null, null, false, false);
    }

    void ChallengeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CombatClick");
        // Sets the IsPlay parameter on the Animator above the challenge button.
        animator.SetBool("IsPlay", true);
    }

    public void ChallengeFinish()
    {
        if (hookMap == null)
        {
            return;
        }
        // When a pre-stage dialog is shown, with DialogCallBack as its callback, the level map
        // opens on the hook chapter. Otherwise the hook stage becomes m_ChallengeLevel and, if its
        // mapid is not 0, combat team selection opens.
        if (Globals.Instance.ActorMgr.ShowBeforeSceneStartDialog( hookMap.stage_dia,DialogCallBack))
        {
            MainCtroller._instance.mapManager.ShowLevelMapPanel(true, false, hookMap.chapterid,0,0);
        }
        else
        {
            MainCtroller._instance.m_ChallengeLevel = hookMap;
            if (MainCtroller._instance.m_ChallengeLevel != null && MainCtroller._instance.m_ChallengeLevel.mapid != 0)
            {
                SelectPanelData data = new SelectPanelData();
                data.type = SelectPanelType.Combat;
                GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data, false, false);
            }
        }
    }

    void DialogCallBack()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        msgUserMapInfo hookUserMapInfo = MainCtroller._instance.GetUserMapInfoById(hookMap.mapid);
        // With no user record for the hook map, a record carrying only the map id is created when
        // that map is the current unlocked map of its type_str, so the details popup still gets
        // map info.
        if (hookUserMapInfo == null && hookMap.mapid == MainCtroller._instance.GetCurUnlockMapInfo(hookMap.type_str).mapid)
        {
            hookUserMapInfo = new msgUserMapInfo();
            hookUserMapInfo.u_mapid = hookMap.mapid;
        }
        LevelDetailsData data = new LevelDetailsData(hookMap.mapid, hookUserMapInfo, true, true);
        MainCtroller._instance.mapManager.ShowLevelDetailsPopup(data);
    }

    void LevelMapClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Without a hook map, or with mapid 0, the level map opens with chapter 0.
        if (hookMap == null || hookMap.mapid == 0)
        {
            MainCtroller._instance.mapManager.ShowLevelMapPanel(true, false,0,0,0);
        }
        else
        {
            MainCtroller._instance.mapManager.ShowLevelMapPanel(true, false, (uint)hookMap.chapterid,0,0);
        }
    }

    void ReceiveAwardClick()
    {
        // Claims only after more than 60 seconds of hooking; earlier clicks are ignored without
        // feedback.
        if (HookTime() > 60)
        {
            Globals.Instance.AudioMgr.PlaySound("Reward");
            MainCtroller._instance.mapManager.MapHookAwardRequest(null);
        }
    }

    /// <summary>
    /// Re-enables the UIButton component of the claim button.
    /// </summary>
    void BtnEnable()
    {
        receiveAwardBtn.enabled = true;
    }
    void TimeNodeAwardClick()
    {

    }


    void BackClick()
    {
        GameUIManager.mInstance.GoBackSession();
    }

    #endregion

   
//刷新
    #region 创建函数


    void RefreshChallengeExpend()
    {
        if (hookMap == null)
        {
            return;
        }
        // Shows the stage's cost_day with a leading minus; e.g. 6 becomes -6.
        challengeExpend.text = string.Format("-{0}", hookMap.cost_day);
    }
    //Invoke定时刷新
    private void InvokeRefresh()
    {
        // Both timers start immediately: the labels refresh every 60 seconds and the bar every
        // second.
        InvokeRepeating("RefreshExpGoldLabel", 0, 60);
        InvokeRepeating("RefreshProgressBar", 0, 1);
    }

    void RefreshExpGoldLabel()
    {
        int num;
        // Counts whole minutes, capped at 480 (28800 seconds, eight hours); e.g. 9000 seconds give
        // 150 minutes, and 10 exp per minute shows 1500.
        if (HookTime() >= 28800)
        {
            num = 480;
        }
        else
        {
            num = (int)(HookTime() / 60);
        }
        if (expRewardNum != 0)
        {
            expLabel.text = (num * expRewardNum).ToString();
        }
        if (goldRewardNum != 0)
        {
            goldLabel.text = (num * goldRewardNum).ToString();
        }
    }

    void RefreshProgressBar()
    {
        // From eight hours on, the bar is full and shows the Level_10 text; before that it shows
        // the elapsed share, e.g. 14400 seconds fill half.
        if (HookTime() >= 28800)
        {
            progressBar.value = 1;
            progressLabel.gameObject.SetActive(true);
            progressLabel.text = Singleton<StringManager>.Instance.GetString("Level_10");
        }
        else
        {
            progressBar.value = HookTime() / 28800f;
            progressLabel.gameObject.SetActive(true);
            progressLabel.text = GameUtils.HoursMinuteTime(HookTime());
        }
        
    }

    long HookTime()
    { 
        // Seconds since m_TreasureHookTime by server time; 0 when server time is not later, so the
        // elapsed time never goes negative.
        ulong creatHookTime = MainCtroller._instance.m_TreasureHookTime;
        if (GameUtils.GetNowServerTime() > creatHookTime)
        {
            return (long)(GameUtils.GetNowServerTime() - creatHookTime);
        }
        return 0;
    }
    void InitLevelInfo()
    {
        // Without a hook map, or with mapid 0, the name and difficulty come from the fixed map id
        // 170001.
        if (hookMap == null || hookMap.mapid == 0)
        {
             MainCtroller._instance.mapManager.InitLevelInfo(levelNameLabel, levelDiffculty, 170001u);
        }
        else
        {
            MainCtroller._instance.mapManager.InitLevelInfo(levelNameLabel, levelDiffculty, hookMap);
        }
    }
    #endregion
    protected override void OnPreDestroyGUI()
    {
        // Undoes OnPostLoadGUI: hides the user info, drops the MapExtraHookResponse listener and
        // clears the combat show data.
        MainCtroller._instance.userManager.HideUIUserInfo(null);
        Singleton<EventManager>.Instance.RemoveEventListener(new EventId[] { EventId.MapExtraHookResponse});
        LocalPlayer.mInstance.combatShowSystemNew.ClearData();
    }


}

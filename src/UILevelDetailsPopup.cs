/***
 * 
 * 关卡详情
 * 
 * **/
using System;
using System.Collections.Generic;
using cylemex;
using UnityEngine;

/// <summary>
/// Level details popup. OnInit takes a LevelDetailsData message and looks up the map's table row.
/// StartRefresh reads curMapData, so OnInit expects a non-null message. The popup fills in the
/// name, difficulty, output and drop items, and shows a locked view or a passed view depending on
/// whether the user has a map record. The passed view works out remaining attempts and offers hook,
/// challenge, buying attempts and sweeping. Sweeping checks stamina and can warn before hero exp
/// overflows. A LevelDetailResponse listener reloads the user's record and the attempt count, and
/// PreClose removes it.
/// </summary>
public class UILevelDetailsPopup : GUIPopupBase
{
    UIButton backBtn;//返回按钮
    UILabel levelName;//关卡名称
    UILabel levelDifficulty;//关卡难度
    UILabel expOutputLabel;//经验产出
    UILabel goldOutputLabel;//金币产出
    UIGrid dropAwardGrid;//掉落奖励
    GameObject dropItem;//掉落预设
    GameObject passedCustom;//通关相关
    GameObject notUnlocked;//未解锁相关
    UIButton hookBtn;//挂机按钮
    UILabel residueDegree;//剩余疲劳
    UIButton addDegreeBtn;//添加疲劳按钮
    GameObject mopUp;//扫荡
    UIButton repeatMopUpBtn;//重复扫荡
    UILabel repeatMopUpLabel;
    UIButton mopUpOnceBtn;//扫荡一次
    UIButton challengeBtn;//挑战
    /// <summary>
    /// Its mapInfo is the user's server record for the map, and null marks the level as locked;
    /// mapId keys both the table lookup and every request.
    /// </summary>
    LevelDetailsData curMapData;

    /// <summary>
    /// Static table row for the map, giving type_str, cost_day, item_show and mapid to the refresh,
    /// buy and sweep code.
    /// </summary>
    MAP_INFO mapInfo;
    /// <summary>
    /// Remaining attempts, clamped at zero; MopUpClick uses it to size a repeated sweep.
    /// </summary>
    int residue;//剩挑战词数
    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            curMapData = (LevelDetailsData)message;
            mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(curMapData.mapId);
        }
        StartRefresh();
        // The listener is added after the first refresh, and each LevelDetailResponse then calls
        // HandleRefresh.
        Singleton<EventManager>.Instance.AddEventListener(EventId.LevelDetailResponse, HandleRefresh);
    }
    //*获取组件
    void InitObject()
    {
        backBtn = GameUtils.FindDeepChild(gameObject, "BackBtn").GetComponent<UIButton>();
        hookBtn = GameUtils.FindDeepChild(gameObject, "HookBtn").GetComponent<UIButton>();
        addDegreeBtn = GameUtils.FindDeepChild(gameObject, "AddDegreeBtn").GetComponent<UIButton>();
        repeatMopUpBtn = GameUtils.FindDeepChild(gameObject, "RepeatMopUp").GetComponent<UIButton>();
        mopUpOnceBtn = GameUtils.FindDeepChild(gameObject, "MopUpOnce").GetComponent<UIButton>();
        challengeBtn = GameUtils.FindDeepChild(gameObject, "ChallengeBtn").GetComponent<UIButton>();

        levelName = GameUtils.FindDeepChild(gameObject, "LevelName").GetComponent<UILabel>();
        levelDifficulty = GameUtils.FindDeepChild(gameObject, "DifficultyLabel").GetComponent<UILabel>();
        expOutputLabel = GameUtils.FindDeepChild(gameObject, "ExpNumLabel").GetComponent<UILabel>();
        goldOutputLabel = GameUtils.FindDeepChild(gameObject, "GoldNumLabel").GetComponent<UILabel>();
        repeatMopUpLabel = GameUtils.FindDeepChild(gameObject, "RepeatMopUpLabel").GetComponent<UILabel>();
        residueDegree = GameUtils.FindDeepChild(gameObject, "ResidueDegreeLabel").GetComponent<UILabel>();
        dropAwardGrid = GameUtils.FindDeepChild(gameObject, "DropAwardGrid").GetComponent<UIGrid>();
        passedCustom = GameUtils.FindDeepChild(gameObject, "PassedCustom").gameObject;
        notUnlocked = GameUtils.FindDeepChild(gameObject, "NotUnlocked").gameObject;
        mopUp = GameUtils.FindDeepChild(gameObject, "MopUp").gameObject;
        dropItem = ResourcesLoader.Load<GameObject>("MapPanel/DropItem");

        EventAdd();
    }


    void EventAdd()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(hookBtn.onClick, HookClick);
        // Argument 0 asks MopUpClick for a repeated sweep of up to ten; argument 1 asks for a
        // single sweep.
        EventDelegate.Add(addDegreeBtn.onClick, () => { AddDegreeClick(); });
        EventDelegate.Add(challengeBtn.onClick, ChallengeClick);
        EventDelegate.Add(repeatMopUpBtn.onClick, () => { MopUpClick(0); });
        EventDelegate.Add(mopUpOnceBtn.onClick, () => { MopUpClick(1); });
    }
    /// <summary>
    /// 开始逻辑
    /// </summary>
    private void StartRefresh()
    {
        InitObject();
        MainCtroller._instance.mapManager.InitLevelInfo(levelName, levelDifficulty, curMapData.mapId);
        MainCtroller._instance.mapManager.InitOutPutInfo(expOutputLabel, goldOutputLabel, curMapData.mapId);
        InitDropItem();
        RefeshIsPassed();
    }
    /// <summary>
    /// 掉落初始化
    /// </summary>
    private void InitDropItem()
    {
        // item_show is a semicolon-separated list of reward ids; only rewards of type 1 add cells,
        // one per id in their own semicolon-separated item list, each with count zero.
        string[] temp = mapInfo.item_show.Split(';');

        for (int i = 0; i < temp.Length; i++)
        {
            if (Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(temp[i])).type == 1)
            {
                string[] itemId = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(temp[i])).item.Split(';');
                for (int j = 0; j < itemId.Length; j++)
                {
                    ItemAward item = new ItemAward(0, 0);
                    item.itemId = uint.Parse(itemId[j]);
                    item.count = 0;
                    CommonRewardItem rewardItem = CommonRewardItem.Create(dropAwardGrid.gameObject, Vector3.zero, 1f, true);
                    rewardItem.Refresh(item);
                    rewardItem.gameObject.AddComponent<UIDragScrollView>();
                }
            }
        }
    }
    /// <summary>
    /// 刷新界面是否通关
    /// </summary>
    private void RefeshIsPassed()
    {
        // Without a server record the level is locked, so the attempt and sweep widgets in the
        // passed view are never computed.
        if (curMapData.mapInfo == null)
        {
            notUnlocked.SetActive(true);
            passedCustom.SetActive(false);
        }
        else
        {
            passedCustom.SetActive(true);
            notUnlocked.SetActive(false);
            RefreshResiduDegree();
        }
    }
    /// <summary>
    /// 处理关卡信息返回刷新
    /// </summary>
    private void HandleRefresh()
    {
        // Reloads this map's user record from MainCtroller before recomputing, so the attempt
        // count and sweep options use the updated counts.
        curMapData.mapInfo = MainCtroller._instance.GetUserMapInfoById(curMapData.mapId);
        RefreshResiduDegree();
    }
    /// <summary>
    /// 刷新剩余疲劳度
    /// </summary>
    private void RefreshResiduDegree()
    {
        string time = string.Empty;//每天最大挑战次数
        uint timeCode = 0u;
        // Maps type_str 1, 2 and 3 to settings 7, 8 and 9, whose value is used as the daily
        // attempt cap; any other type_str leaves setting id 0.
        switch (mapInfo.type_str)
        {
            case 1:
                timeCode = 7u;
                break;
            case 2:
                timeCode = 8u;
                break;
            case 3:
                timeCode = 9u;
                break;
        }
        time = Singleton<ExcelReadManager>.Instance.GetSettingByID(timeCode).value;
        // Remaining = cap + bought - fought. Example: cap 5, bought 2, fought 4 gives 3. Cap 5,
        // bought 0, fought 7 gives -2, which the check below raises to 0.
        residue = int.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(timeCode).value) + (int)curMapData.mapInfo.u_buycount - (int)curMapData.mapInfo.u_fightcount;

        if (residue <= 0)
        {
            residue = 0;
        }
        residueDegree.text = String.Format(Singleton<StringManager>.Instance.GetString("Level_0"), residue, time);
        // The buy button is hidden once remaining reaches the cap. Example: cap 5 with 5 left
        // hides it, and 3 left shows it.
        if (residue >= uint.Parse(time))
        {
            addDegreeBtn.gameObject.SetActive(false);
        }
        else
        {
            addDegreeBtn.gameObject.SetActive(true);
        }
        // Sweeping needs three stars and at least one attempt left; the repeat label shows the
        // smaller of remaining and ten, so 4 left shows 4 and 15 left shows 10.
        if (curMapData.mapInfo.u_star == 3 && residue > 0)
        {
            mopUp.SetActive(true);
            if (residue <= 10)
            {
                repeatMopUpLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("Level_2"), residue);
            }
            else
            {
                repeatMopUpLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("Level_2"), 10);
            }
        }
        else
        {
            mopUp.SetActive(false);
        }
    }

    /// <summary>
    /// 挂机
    /// </summary>
    void HookClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.mapManager.MapHookStartRequest(curMapData.mapId, true, true);
    }
    /// <summary>
    /// 挑战
    /// </summary>
    void ChallengeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("CombatClick");
        // Switches to combat selection only for a valid table row with a nonzero mapid; the popup
        // closes either way.
        if (mapInfo != null && mapInfo.mapid != 0)
        {
            MainCtroller._instance.m_ChallengeLevel = mapInfo;
            SelectPanelData selectPanelData = new SelectPanelData();
            selectPanelData.type = SelectPanelType.Combat;
            GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, selectPanelData);
        }
        this.DoClose();
    }

    /// <summary>
    /// 添加疲劳
    /// </summary>
    void AddDegreeClick()
    {

        Globals.Instance.AudioMgr.PlaySound("Click");
        string[] realPrice = Singleton<ExcelReadManager>.Instance.GetSettingByID(13).value.Split(';');
        // Setting 13 holds semicolon-separated prices indexed by type_str - 1, so type 1 takes the
        // first price; a type_str of zero would index -1 and throw.
        string price = realPrice[mapInfo.type_str - 1];
        BuyCountParameter parameter = new BuyCountParameter(int.Parse(price), mapInfo.mapid);
        GUIPopupManager.Instance.CreatePopup<GUIBuyWaterPopUp>(null, parameter, false, true);
    }
    /// <summary>
    /// 购买关卡次数
    /// </summary>
    void BuyMapFight()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.mapManager.BuyMapFightRequest(mapInfo.mapid, 1);
    }
    /// <summary>
    /// 扫荡
    /// </summary>
    void MopUpClick(uint once)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(mopUpOnceBtn.gameObject, 0.5f);
        MainCtroller._instance.TimeMgr.ButtonDelayEnable(repeatMopUpBtn.gameObject, 0.5f);
        uint count = 0;
        // A repeated sweep uses min(residue, 10), so 4 left gives 4 and 15 left gives 10; a single
        // sweep always uses 1.
        if (once == 0)
        {
            if (residue <= 10)
            {
                count = (uint)residue;
            }
            else
            {
                count = 10;
            }
        }
        else
        {
            count = 1;
        }
        // Stamina needed is cost_day times the count. Example: cost 6 with count 10 needs 60, and
        // less stamina shows an alert with no request sent.
        if (mapInfo.cost_day * count > MainCtroller._instance.m_UserInfo.u_physicalpower)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("Level_3"), 1.5f);
            return;
        }

        // Sweep exp is compared with each team hero's max exp before the request is sent.
        if (CheckCombatTeamExpIsOverflow(MainCtroller._instance.CombatTeam, SweepReceiveExp(mapInfo, count)))
        {
            // The request goes out at once only if the overflow alert setting is 0 and
            // CloseExpOverflowAlertTime falls today. Otherwise a confirm popup sends the same
            // request from its confirmEvent.
            if (GameSetting.LocalData.SweepExpOverflowAlert == 0 && GameUtils.TimeIsToday(GameSetting.LocalData.CloseExpOverflowAlertTime))
            {
                MainCtroller._instance.mapManager.MapSweepRequest(mapInfo.mapid, count);
            }
            else
            {
                var param = new SweepExpOverflowParameter() { confirmEvent = () => { MainCtroller._instance.mapManager.MapSweepRequest(mapInfo.mapid, count); } };
                GUIPopupManager.Instance.CreatePopup<UISweepExpOverflowPopup>(null, param, false, true);
            }
        }
        else
        {
            MainCtroller._instance.mapManager.MapSweepRequest(mapInfo.mapid, count);
        }
    }

    //检测英雄经验是否满了。
    private bool CheckCombatTeamExpIsOverflow(List<ulong> msgHeroes, uint getExp)
    {
        // Returns true at the first hero whose max exp is below getExp, and an empty team gives
        // false. An id missing from AllHeroInfoDic leaves combatHero at its default, null, which
        // is still passed to GetHeroMaxExp.
        for (int k = 0; k < msgHeroes.Count; k++)
        {
            PublicMessage.msgHeroInfo combatHero;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(msgHeroes[k], out combatHero);
            var max = MainCtroller._instance.GetHeroMaxExp(combatHero);
            if (getExp > max)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds up reward_num over the type 6 rewards in item_show and multiplies by count. Example:
    /// entries 120 and 80 with count 3 give 600.
    /// </summary>
    private uint SweepReceiveExp(MAP_INFO _mapinfo, uint count = 1)
    {
        uint exp = 0;
        string[] temp = _mapinfo.item_show.Split(';');//首战奖励
        for (int i = 0; i < temp.Length; i++)
        {
            if (Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(temp[i])).type == 6)
            {
                exp += uint.Parse(Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(temp[i])).reward_num);//扫荡战斗位置上的英雄都要增经验
            }
        }
        return exp * count;
    }
    /// <summary>
    /// 返回
    /// </summary>
    void BackClick()
    {
        // The popup closes first; when backClosePanel is set, the session behind it is also
        // popped.
        DoClose();
        if (curMapData.backClosePanel)
        {
            GameUIManager.mInstance.GoBackSession();
        }
    }

    public override void PreClose()
    {
        // Removes the LevelDetailResponse listener added in OnInit, so a closed popup no longer
        // refreshes.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.LevelDetailResponse);
    }
}
/// <summary>
/// 关卡详情数据
/// </summary>
public class LevelDetailsData
{
    /// <summary>
    /// User's server record for the map; null makes the popup show the locked view.
    /// </summary>
    public CMD_GameServer.msgUserMapInfo mapInfo;
    public uint mapId;
    public bool triggerEnter;
    /// <summary>
    /// When true, the back button also pops the current UI session after closing the popup.
    /// </summary>
    public bool backClosePanel;
    public LevelDetailsData(uint mapid, CMD_GameServer.msgUserMapInfo mapInfo = null,bool triggerEnter=true,bool backClosePanel=false)
    {
        this.mapId= mapid;
        this.mapInfo = mapInfo;
        this.triggerEnter = triggerEnter;
        this.backClosePanel = backClosePanel;
    }
}

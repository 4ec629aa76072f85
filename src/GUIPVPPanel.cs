using System.Collections.Generic;
using UnityEngine;
using CMD_PVPServer;

/// <summary>
/// 竞技场: the player's rank, the fights left today (setting 47 less the fights used, plus the
/// fights bought) and the wait before the next fight, with the opponents of mPVPInfo, one
/// PVPPlayerItem each. From here the defence team is set, new opponents are asked for, fights are
/// bought, the wait is cleared, and the ranking, the fight records and the rules are shown. The
/// screen redraws when PVPSubSystem raises PVPInfoRefresh.
/// </summary>
public class GUIPVPPanel : GameUISession
{
    private UILabel mRankLabel;
    private UILabel mBestRankLabel;
    private UILabel mFightCountLabel;
    private UILabel mCoolTimeLabel;
    private GameObject mClearTimeBtn;
    private UIGrid mPlayerGrid;
    private GameObject mRankList;
    private UIGrid mRankGrid;
    private GameObject mPlayerItemPrefab;

    private PVPSubSystem mPVPSubSystem { get { return LocalPlayer.mInstance.mPVPSubSystem; } }

    protected override void OnPostLoadGUI(object data = null)
    {
        MainCtroller._instance.userManager.DisplayUIUserInfo(null);
        mRankLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "RankLabel", true);
        mBestRankLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "BestRankLabel", true);
        mFightCountLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "FightCountLabel", true);
        mCoolTimeLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "CoolTimeLabel", true);
        mClearTimeBtn = GameUtils.FindDeepChild(gameObject, "ClearTimeBtn").gameObject;
        mPlayerGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "PlayerGrid", true);
        mRankList = GameUtils.FindDeepChild(gameObject, "RankList").gameObject;
        mRankGrid = GameUtils.FindDeepChild<UIGrid>(mRankList, "RankGrid", true);
        mPlayerItemPrefab = ResourcesLoader.Load<GameObject>("PVPPanel/PVPPlayerItem");

        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true).onClick, OnBackClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "RuleBtn", true).onClick, OnRuleClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "DefenceBtn", true).onClick, OnDefenceClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "RefreshBtn", true).onClick, OnRefreshClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "BuyBtn", true).onClick, OnBuyClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "RankBtn", true).onClick, OnRankClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "RecordBtn", true).onClick, OnRecordClick);
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(mRankList, "CloseRankBtn", true).onClick, OnCloseRankClick);
        EventDelegate.Add(mClearTimeBtn.GetComponent<UIButton>().onClick, OnClearTimeClick);

        mRankList.SetActive(false);
        mPVPSubSystem.PVPInfoRefresh += RefreshInfo;
        mPVPSubSystem.ArenaRankRefresh += RefreshRank;
        RefreshInfo();
        InvokeRepeating("RefreshCoolTime", 0f, 1f);
    }

    /// <summary>
    /// Rank, fights left and the opponents, each opponent on a row of its own.
    /// </summary>
    private void RefreshInfo()
    {
        msgArenaInfo info = mPVPSubSystem.mPVPInfo;
        if (info == null)
        {
            return;
        }
        mRankLabel.text = info.u_rank.ToString();
        mBestRankLabel.text = info.u_bestrank.ToString();
        int limit = int.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(47u).value);
        int left = limit - (int)info.u_fightcount + (int)info.u_buycount;
        mFightCountLabel.text = string.Format("{0}/{1}", Mathf.Max(left, 0), limit);
        FillPlayers(mPlayerGrid, info.m_arenauserinfo, true);
        RefreshCoolTime();
    }

    /// <summary>
    /// The wait before the next fight, counting down; the button that clears it shows only while
    /// there is one.
    /// </summary>
    private void RefreshCoolTime()
    {
        msgArenaInfo info = mPVPSubSystem.mPVPInfo;
        long left = info == null ? 0 : (long)info.u_fighttime - (long)GameUtils.GetNowServerTime();
        mCoolTimeLabel.gameObject.SetActive(left > 0);
        mClearTimeBtn.SetActive(left > 0);
        if (left > 0)
        {
            mCoolTimeLabel.text = GameUtils.FormatTime(left);
        }
    }

    private void RefreshRank()
    {
        mRankList.SetActive(true);
        FillPlayers(mRankGrid, mPVPSubSystem.mRankList, false);
    }

    /// <summary>
    /// One PVPPlayerItem a player; the ranking's rows have no challenge button.
    /// </summary>
    private void FillPlayers(UIGrid grid, List<msgArenaUserInfo> players, bool canChallenge)
    {
        NGUITools.DestroyChildren(grid.transform);
        for (int i = 0; i < players.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, mPlayerItemPrefab);
            PVPPlayerItem item = go.AddComponent<PVPPlayerItem>();
            item.Init();
            item.Refresh(players[i]);
            go.transform.Find("Combat").gameObject.SetActive(canChallenge);
        }
        grid.repositionNow = true;
    }

    private void OnBackClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GameUIManager.mInstance.GoBackSession();
    }

    private void OnRuleClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        GUIPopupManager.Instance.CreatePopup<GUIPVPRuleInfoPopUp>();
    }

    /// <summary>
    /// The team picker in its defence mode; its start button sends the new defence team.
    /// </summary>
    private void OnDefenceClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        SelectPanelData data = new SelectPanelData();
        data.type = SelectPanelType.PVPDef;
        GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(null, true, data);
    }

    private void OnRefreshClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mPVPSubSystem.RequestRefreshArenaUser();
    }

    private void OnBuyClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter parameter = new CommonParameter();
        parameter.mContent = Singleton<StringManager>.Instance.GetString("PVP_BuyFight");
        parameter.mConfirmEvent = delegate
        {
            mPVPSubSystem.RequestBuyArenaFight(1);
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
    }

    private void OnClearTimeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        CommonParameter parameter = new CommonParameter();
        parameter.mContent = Singleton<StringManager>.Instance.GetString("PVP_ClearTime");
        parameter.mConfirmEvent = delegate
        {
            mPVPSubSystem.RequestRefreshAttackTime();
        };
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, parameter);
    }

    private void OnRankClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mPVPSubSystem.RequestQueryArenaRank();
    }

    private void OnCloseRankClick()
    {
        mRankList.SetActive(false);
    }

    private void OnRecordClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mPVPSubSystem.RequestQueryFightRecord();
    }

    protected override void OnPreDestroyGUI()
    {
        mPVPSubSystem.PVPInfoRefresh -= RefreshInfo;
        mPVPSubSystem.ArenaRankRefresh -= RefreshRank;
        MainCtroller._instance.userManager.HideUIUserInfo(null);
    }
}

/*
 * Shows a PVP info popup with two tabs, reward and rule, switched by a MonsterLove state machine.
 * OnInit finds the child widgets by path, wires the click handlers and fills the reward grid with
 * one row per arena rank entry from the Excel data. It then hides both tabs and enters Reward.
 * Each state's Enter method shows that tab's highlight sprite and panel, and its Exit method hides
 * them again.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJson;
using MonsterLove.StateMachine;
using cylemex;

public class GUIPVPRuleInfoPopUp : GUIPopupBase
{


    public enum States
    {
        Reward,
        Rule
    }


    private UISprite mClose = null;

    private UISprite mReward = null;
    private UISprite mRule = null;
    private UISprite mRuleEmpty = null;
    private UISprite mRewardEmpty = null;
    private GameObject mRewardPanel = null;
    private GameObject mRulePanel = null;

    //preward
    private GUIPVPRuleInfoGrid mGrid = null;


    //prule
    private UILabel mPVPRule = null;

    private StateMachine<States> fsm;



    public override void OnInit(object message = null)
    {
        // Initialize binds the methods named Rule_Enter, Reward_Exit and so on by their names, so
        // it must run before any ChangeState call.
        fsm = StateMachine<States>.Initialize(this);

        mClose = transform.Find("Close").GetComponent<UISprite>();
        Transform bg = transform.Find("BG");
        mReward = bg.Find("Reward").GetComponent<UISprite>();
        mRule = bg.Find("Rule").GetComponent<UISprite>();
        mRewardEmpty = bg.Find("RewardEmpty").GetComponent<UISprite>();
        mRuleEmpty = bg.Find("RuleEmpty").GetComponent<UISprite>();
        UIEventListener.Get(mClose.gameObject).onClick = this.OnCloseBtnClicked;
        // Clicks go to the unselected tab sprites, while mReward and mRule are highlights that are
        // shown only in their own state.
        UIEventListener.Get(mRewardEmpty.gameObject).onClick = this.OnRewardBtnClicked;
        UIEventListener.Get(mRuleEmpty.gameObject).onClick = this.OnRuleBtnClicked;

        mRewardPanel = bg.Find("RewardPanel").gameObject;
        mRulePanel = bg.Find("RulePanel").gameObject;

        mPVPRule = mRulePanel.transform.Find("Label").GetComponent<UILabel>();



        // Adds the grid at runtime as a single column of 919 by 121 cells with no vertical gap.
        mGrid = bg.Find("RewardPanel/Item").gameObject.AddComponent<GUIPVPRuleInfoGrid>();
        mGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mGrid.maxPerLine = 1;
        mGrid.cellWidth = 919f;
        mGrid.cellHeight = 121f;
        mGrid.gapHeight = 0f;
        //creat data
        Singleton<ExcelReadManager>.Instance.LoadArenaRankInfo();
        Dictionary<uint, ARENARANK> allArenaInfo = Singleton<ExcelReadManager>.Instance.ArenaDic;
        foreach (var arenaRank in allArenaInfo.Values)
        {
            GUIPVPRuleInfoGridData data = new GUIPVPRuleInfoGridData(arenaRank);
            mGrid.AddData(data);
        }


        // Hides everything so that only the active state's Enter turns its tab back on.
        mReward.gameObject.SetActive(false);
        mRule.gameObject.SetActive(false);
        mRulePanel.gameObject.SetActive(false);
        mRewardPanel.gameObject.SetActive(false);

        fsm.ChangeState(States.Reward);

    }


    private void OnRuleBtnClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        fsm.ChangeState(States.Rule);
    }

    private void OnRewardBtnClicked(GameObject go)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        fsm.ChangeState(States.Reward);
    }


    void Rule_Enter()
    {
        mRule.gameObject.SetActive(true);
        mRulePanel.gameObject.SetActive(true);
        UILabel label = mRulePanel.transform.Find("Label").GetComponent<UILabel>();
        // Reads the setting with ID 70, uses its value as a text key and shows the resulting
        // string on every entry to the tab.
        label.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetSettingByID(70).value);
    }


    void Rule_Exit()
    {
        mRule.gameObject.SetActive(false);
        mRulePanel.gameObject.SetActive(false);
    }


    void Reward_Enter()
    {
        mReward.gameObject.SetActive(true); ;
        mRewardPanel.gameObject.SetActive(true);

    }

    void Reward_Exit()
    {
        mReward.gameObject.SetActive(false);
        mRewardPanel.gameObject.SetActive(false);
    }

    private void OnCloseBtnClicked(GameObject go)
    {
        // Closes this popup by its type and its registered name.
        GUIPopupManager.Instance.ClosePopUp<GUIPVPRuleInfoPopUp>("GUIPVPRuleInfoPopUp");
    }

}

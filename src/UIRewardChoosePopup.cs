using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖励选择: shows the rewards of one sign-in entry (RewardChooseData.reward after its flag) and
/// claims the one the player picks. The award request carries the entry as main index and the
/// picked reward's place in the entry (1 for the first after the flag) as sub index; after the
/// reply the caller's callBack gets 1 and the popup closes.
/// </summary>
public class UIRewardChoosePopup : GUIPopupBase
{
    private UILabel mTitleLabel;
    private UIGrid mRewardGrid;
    private UIButton mConfirmBtn;
    private UIButton mCloseBtn;

    private RewardChooseData mData;
    //每个选项的奖励图标, by place in the entry
    private Dictionary<uint, List<CommonRewardItem>> mChoiceDic = new Dictionary<uint, List<CommonRewardItem>>();
    //选中的选项, 0 none
    private uint mChooseIndex;

    /// <summary>
    /// Without a RewardChooseData nothing is shown but the close button works.
    /// </summary>
    public override void OnInit(object message = null)
    {
        mData = message as RewardChooseData;
        InitObject();
        if (mData != null)
        {
            InitData();
        }
    }

    private void InitObject()
    {
        mTitleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");
        mRewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        mConfirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ConfirmBtn");
        mCloseBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn");

        EventDelegate.Add(mConfirmBtn.onClick, OnConfirmClick);
        EventDelegate.Add(mCloseBtn.onClick, OnClosePopup);
    }

    private void InitData()
    {
        mTitleLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mData.activity.name);

        NGUITools.DestroyChildren(mRewardGrid.transform);
        string[] rewards = mData.reward.Split('|');
        // Field 0 is the choose flag; each later field is one reward to choose.
        for (int i = 1; i < rewards.Length; i++)
        {
            uint rewardId;
            if (!uint.TryParse(rewards[i], out rewardId))
            {
                continue;
            }
            uint choice = (uint)i;
            List<CommonRewardItem> items = GameUtils.CreatReward(mRewardGrid.gameObject, rewardId, 1f, false);
            for (int j = 0; j < items.Count; j++)
            {
                items[j].OnItemClickEvent = delegate { Choose(choice); };
            }
            mChoiceDic[choice] = items;
        }
        mRewardGrid.repositionNow = true;
        ShowChoice();
    }

    private void Choose(uint choice)
    {
        mChooseIndex = choice;
        ShowChoice();
    }

    /// <summary>
    /// The picked reward's icons show their select frame.
    /// </summary>
    private void ShowChoice()
    {
        foreach (var item in mChoiceDic)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                Transform select = GameUtils.FindDeepChild(item.Value[i].gameObject, "Select");
                if (select != null)
                {
                    select.gameObject.SetActive(item.Key == mChooseIndex);
                }
            }
        }
    }

    private void OnConfirmClick()
    {
        if (mData == null)
        {
            return;
        }
        if (mChooseIndex == 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert("请选择一个奖励");
            return;
        }
        Globals.Instance.AudioMgr.PlaySound("Reward");
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mData.activity.id, (uint)mData.index, mChooseIndex, OnReceived);
    }

    /// <summary>
    /// Runs on the award reply (ActivityManager runs it whatever the reply's code).
    /// </summary>
    private void OnReceived()
    {
        if (mData.callBack != null)
        {
            mData.callBack(1);
        }
        if (this != null)
        {
            DoClose();
        }
    }

    private void OnClosePopup()
    {
        DoClose();
    }

    public override void PreClose()
    {
    }
}

/*
 * Displays one growth-fund tier as a custom grid row. The row's index (GetID) picks its level from
 * the activity's ';'-separated condition string and its reward id from the reward string. The
 * button reflects activation, the player's level and whether the tier was already claimed.
 * StartInit must run before Refresh, because it looks up the labels that every later write uses.
 * After a successful claim request, the callback marks the shared GrowthFundData as received and
 * redraws only the button.
 */
using System;
using UnityEngine;

public class GrowthFundItem : UICustomGridItem
{
    UILabel fundDes;
    UILabel fundNum;
    GameObject receiveBtn;
    UILabel receiveLabel;

    public GrowthFundData curData;

    public void StartInit()
    {
        fundDes = GameUtils.FindDeepChild<UILabel>(gameObject, "FundDes");
        fundNum = GameUtils.FindDeepChild<UILabel>(gameObject, "FundNum");
        receiveBtn = GameUtils.FindDeepChild(gameObject, "ReceiveBtn").gameObject;
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveLabel");
    }

    public override void Refresh(object data)
    {
        if (data == null)
        {
            return;
        }
        // If the passed data is the object already shown, the row is left as it is, so repeated
        // Refresh calls do no relabeling.
        if ((GrowthFundData)data == curData)
        {
            return;
        }
        curData = (GrowthFundData)data;

        RefreshData();
    }

    void RefreshData()
    {
        // Example: condition "10;20;30" with GetID 1 gives level "20". The reward string needs an
        // entry at the same index, and that entry must parse as a uint.
        string[] level = curData.activity.condition.Split(';');
        string[] rewardId = curData.activity.reward.Split(';');

        fundDes.text = string.Format(Singleton<StringManager>.Instance.GetString("Attribute_Level_0"), level[curData.GetID()]);
        fundNum.text = Singleton<ExcelReadManager>.Instance.GetRewardByID(System.UInt32.Parse(rewardId[curData.GetID()])).reward_num;

        // An unactivated tier still shows its level and reward, but it gets a disabled button and
        // skips the claim checks.
        if (curData.isActivate == 0)
        {
            GameUtils.SomeBtnState(receiveBtn, false, "未激活", null);
            return;
        }

        SetReceiveBtn();
    }

    void SetReceiveBtn()
    {
        string[] level = curData.activity.condition.Split(';');
        if (curData.received == 0)
        {
            // The tier can be claimed only when it is unclaimed and the player's u_level has
            // reached this tier's level.
            if (MainCtroller._instance.m_UserInfo.u_level >= System.UInt32.Parse(level[curData.GetID()]))
            {
                GameUtils.SomeBtnState(receiveBtn, true, "领取", ReceiveClick);
            }
            else
            {
                GameUtils.SomeBtnState(receiveBtn, false, "领取", null);
            }
        }
        else
        {
            GameUtils.SomeBtnState(receiveBtn, false, "已领取", null);
        }
    }

    void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.activity.id, (uint)curData.GetID(), 0, ReceiveCallBack);
    }

    void ReceiveCallBack()
    {
        // The shared data is updated first so that SetReceiveBtn shows the claimed state without
        // fetching anything.
        curData.received = 1;
        SetReceiveBtn();
    }
}

public class GrowthFundData : BaseData
{
    uint index;

    public cylemex.ACTIVITY activity;

    /// <summary>
    /// The code treats 0 as not activated and 1 in received as claimed.
    /// </summary>
    public uint isActivate;

    public uint received;

    public GrowthFundData(uint index, cylemex.ACTIVITY activity)
    {
        this.index = index;
        this.activity = activity;
    }

    public override ulong GetID()
    {
        return index;
    }
}

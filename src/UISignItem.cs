using System;
using UnityEngine;

/// <summary>
/// One day of the daily sign-in: the day number, the day's rewards and its claim button. A day
/// can be claimed by the rule of the activity red dot (ActivityManager): not yet claimed and
/// reached by the login days (attribute 5003, 90 a cycle).
/// </summary>
public class UISignItem : UICustomGridItem
{
    private UILabel numOfDays;
    private UIButton receiveBtn;
    private GameObject canotReceive;
    private UIGrid rewardGrid;

    private UISignItemData curData;

    public void StartInit()
    {
        numOfDays = GameUtils.FindDeepChild<UILabel>(gameObject, "NumOfDays");
        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ReceiveBtn");
        canotReceive = GameUtils.FindDeepChild(gameObject, "CanotReceive").gameObject;
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RewardGrid");
    }

    public override void Refresh(object data)
    {
        // The same data object bound again is not rebuilt.
        if (data != null && curData != (UISignItemData)data)
        {
            curData = (UISignItemData)data;
            RefreshData();
        }
    }

    private void RefreshData()
    {
        numOfDays.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Signin"), curData.GetID() + 1);

        // The day's reward entry holds reward ids separated by '|'.
        NGUITools.DestroyChildren(rewardGrid.transform);
        string[] rewards = curData.act_Info.reward.Split(';');
        GameUtils.CreatReward(rewardGrid.gameObject, rewards[curData.GetID()].Split('|'));
        rewardGrid.repositionNow = true;

        ReceiveState();
    }

    private void ReceiveState()
    {
        if (curData.received == 0 && CanSignIn())
        {
            receiveBtn.gameObject.SetActive(true);
            receiveBtn.onClick.Clear();
            receiveBtn.onClick.Add(new EventDelegate(ReceiveClick));
            canotReceive.SetActive(false);
        }
        else
        {
            receiveBtn.gameObject.SetActive(false);
            canotReceive.SetActive(true);
            canotReceive.GetComponentInChildren<UILabel>().text = curData.received == 0 ? "领取" : "已领取";
        }
    }

    /// <summary>
    /// Day i opens once the login days in the current 90-day cycle pass i, and stays open after a
    /// full cycle.
    /// </summary>
    private bool CanSignIn()
    {
        return (curData.loginDays % 90 > curData.GetID()) || (curData.loginDays / 90 > 0);
    }

    private void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.act_Info.id, (uint)curData.GetID(), 0, ReceiveCallBack);
    }

    /// <summary>
    /// After the reply the day shows as claimed and the grid sorts it below the open days.
    /// </summary>
    private void ReceiveCallBack()
    {
        // The page may have closed while the request was out.
        if (this == null)
        {
            return;
        }
        curData.received = 1;
        ReceiveState();
        UISignItemGrid grid = transform.parent.GetComponent<UISignItemGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }
}

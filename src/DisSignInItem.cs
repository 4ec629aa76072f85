/*
 * Renders one sign-in row: a 1-based day label, the reward icons for its entry, and either a claim
 * button or a disabled label, chosen from the claim flag and login days. Entries whose reward data
 * starts with a nonzero value open a choice popup that reports back through ReceiveState; the
 * other entries claim directly. After a claim, the row writes its updated data back to the parent
 * grid.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class DisSignInItem : UICustomGridItem
{
    private UILabel numOfDays;
    private UIButton receiveBtn;
    private GameObject canotReceive;
    private UIGrid rewardGrid;

    private DisSignInItemData curData;
    private uint canChoose = 1;

    /// <summary>
    /// Must run before Refresh, because RefreshData uses these references; the grid calls it right
    /// after adding the component.
    /// </summary>
    public void StartInit()
    {
        numOfDays = GameUtils.FindDeepChild<UILabel>(gameObject, "NumOfDays");
        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ReceiveBtn");

        canotReceive = GameUtils.FindDeepChild(gameObject, "CanotReceive").gameObject;
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RewardGrid");
    }


    public override void Refresh(object data)
    {
        // Skips null and the same data object, so a grid refresh with unchanged data does not
        // rebuild the reward icons.
        if(data != null && this.curData != (DisSignInItemData)data)
        {
            curData = (DisSignInItemData)data;
            RefreshData();
        }
    }
    private void RefreshData()
    {
        numOfDays.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Signin"),
            curData.GetID()+1);

        NGUITools.DestroyChildren(rewardGrid.transform);
        string[] conditions = curData.act_Info.reward.Split(';');
        string[] condition = conditions[curData.GetID()].Split('|');
        // The first '|' field is read as the choose flag; the whole array, flag included, still
        // goes to CreatReward.
        canChoose = uint.Parse(condition[0]);
        GameUtils.CreatReward(rewardGrid.gameObject, condition);
        rewardGrid.repositionNow = true;

        ReceiveState(curData.received);
    }
    private void ReceiveState(uint state)
    {
        // 0未领取 1已领取
        switch (state)
        {
            // Day index i unlocks once login days exceed i: with 3 login days, indices 0 to 2 are
            // claimable.
            case 0:
                // 未领取
                if(curData.loginDays > curData.GetID())
                {
                    receiveBtn.gameObject.SetActive(true);
                    // Cleared first so repeated refreshes do not stack click handlers.
                    receiveBtn.onClick.Clear();
                    receiveBtn.onClick.Add(new EventDelegate(() =>
                    {
                       ReceiveClick(Convert.ToBoolean(canChoose));
                    }));
                    canotReceive.SetActive(false);
                }
                else
                {
                    receiveBtn.gameObject.SetActive(false);
                    canotReceive.SetActive(true);
                    canotReceive.GetComponentInChildren<UILabel>().text = "领取";
                }
                break;

            case 1:
                receiveBtn.gameObject.SetActive(false);
                canotReceive.SetActive(true);
                canotReceive.GetComponentInChildren<UILabel>().text = "已领取";
                curData.received = 1;
                // The flag is set on the shared data object and handed back to the grid under this
                // row's id, so the grid's stored data shows the claim.
                base.transform.parent.GetComponent<DisSignInItemGrid>().RefreshData(curData.GetID(), curData, true);

                break;
        }

    }

    private void ReceiveClick(bool isChoose)
    {
        if (isChoose)
        {
            RewardChooseData data = new RewardChooseData();
            data.activity = curData.act_Info;
            data.index = (int) curData.GetID();

            string[] conditions = curData.act_Info.reward.Split(';');
            data.reward = conditions[curData.GetID()];

            // The popup reports the outcome through this callback, so the row updates from within
            // the popup flow.
            data.callBack += ReceiveState;

            GUIPopupManager.Instance.CreatePopup<UIRewardChoosePopup>(null, data);
        }
        else
        {
            Globals.Instance.AudioMgr.PlaySound("Reward");
            // No callback is passed, and the row is shown as claimed at once, without waiting for
            // the reply.
            Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.act_Info.id, (uint)curData.GetID(), 0, null);
            ReceiveState(1);
        }
   

    }


}

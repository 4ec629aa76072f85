/*
 * Shows a daily recharge reward that has two tiers, chosen by whether the user counts as VIP.
 * Index 0 of the condition and reward strings is used for non-VIP users and index 1 for VIP users.
 * InitContent reads the VIP flags and the recharge total once, and RefreshContent reuses those
 * values without reading them again. The same index selects the claimed bit and is sent with the
 * award request.
 */
using System;
using UnityEngine;

public class RechargePerDayActivity : BaseActivity
{
    UISprite titleImage;
    GameObject receiveBtn;
    UILabel receiveLabel;
    UIGrid grid;
    UILabel receiveDes;
    UILabel rechargeNum;

    /// <summary>
    /// Set to 1 when attribute 5020 (month) or 5021 (life) is nonzero. Otherwise it stays 0, and it
    /// then serves as the tier index.
    /// </summary>
    ulong isVip;
    /// <summary>
    /// Taken from user attribute 1001 and compared against the tier's condition value.
    /// </summary>
    ulong recharge;

    public override void InitContent()
    {
        titleImage = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleImage");
        receiveBtn = GameUtils.FindDeepChild(gameObject, "ReceiveBtn").gameObject;
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveLabel");
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        receiveDes = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveDes");
        rechargeNum = GameUtils.FindDeepChild<UILabel>(gameObject, "RechargeNum");

        ulong month = MainCtroller._instance.GetUserAttr(5020);
        ulong life = MainCtroller._instance.GetUserAttr(5021);
        if (month != 0 || life != 0)
        {
            isVip = 1;
        }
        recharge = MainCtroller._instance.GetUserAttr(1001);

        RefreshContent();
    }

    public override void RefreshContent()
    {
        string[] condition = mActivity.condition.Split(';');
        string[] rewardid = mActivity.reward.Split(';');
        if (isVip == 0)
        {
            RefreshReceiveDes(condition[0]);
            RefreshRechargeNum(condition[0]);
            // The reward entry is split on '|', so one tier can grant several rewards.
            RefreshReward(rewardid[0].Split('|'));
            RefreshReceiveBtn(condition[0]);
        }
        else
        {
            RefreshReceiveDes(condition[1]);
            RefreshRechargeNum(condition[1]);
            RefreshReward(rewardid[1].Split('|'));
            RefreshReceiveBtn(condition[1]);
        }
    }

    void RefreshReceiveDes(string condition)
    {
        receiveDes.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Recharge_0"), condition);
    }

    void RefreshRechargeNum(string condition)
    {
        // Example: recharge 45 and condition "30" show "45/30".
        rechargeNum.text = string.Format("{0}/{1}", recharge, condition);
    }

    void RefreshReward(params string[] rewardid)
    {
        GameUtils.CreatReward(grid.gameObject, rewardid, true, 1);
        grid.repositionNow = true;
    }

    void RefreshReceiveBtn(string condition)
    {
        // BitValue is checked at the tier's index: bit 0 for non-VIP users and bit 1 for VIP
        // users.
        if (BitValue((int)isVip) == 1)
        {
            receiveLabel.text = "已领取";
            GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
        }
        else
        {
            receiveLabel.text = "领取";
            // With recharge 45 against a condition of 30, the button is enabled. The condition
            // must parse as a uint.
            if (recharge >= uint.Parse(condition))
            {
                GameUtils.HighLightShow(receiveBtn, "Common1_2", ReceiveClick);
            }
            else
            {
                GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
            }
        }
    }

    void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        // The tier index is sent as the award index. On success, the callback only updates the
        // button and does not re-read any attributes.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivity.id, (uint)isVip, 0, () =>
        {
            receiveLabel.text = "已领取";
            GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
        });
    }

    public override void DestroyContent()
    {
    }
}

/*
 * Shows a first-recharge reward with a single claim button. Its look and action depend on whether
 * the cumulative recharge attribute 5002 has reached the amount in the activity condition and on
 * claim bit 0. A claim goes through ActivityManager. On the callback, the button turns to claimed
 * and the activity gets a cache expiration entry for this user.
 */
using UnityEngine;
using DG.Tweening;

public class FirstRechargeActivity : BaseActivity
{
    private UIGrid grid;
    private UIButton receiveBtn;
    private UILabel receiveLabel;

    public override void InitContent()
    {
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ReceiveBtn");
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveLabel");


        RefreshContent();

    }
    public override void RefreshContent()
    {
        RefreshGrid();
        RefreshBtn();
    }
    private void RefreshGrid()
    {
        // The reward is one entry split on '|' into its fields, not a ';' list.
        string[] conditions = mActivity.reward.Split('|');
        GameUtils.CreatReward(grid.gameObject, conditions);
        grid.repositionNow = true;
    }
    /// <summary>
    /// The condition must parse as an unsigned integer. Below it, the button offers recharging; at
    /// or above it, bit 0 chooses between claimable (0) and claimed (1).
    /// </summary>
    private void RefreshBtn()
    {
        //领取状态 0可领取 1已领取 2未达成
        // 累充金额未达到
        if (MainCtroller._instance.GetUserAttr(5002) < ulong.Parse(mActivity.condition))
        {
            SetReceiveBtn(2);
        }
        else
        {
            SetReceiveBtn(BitValue((0)));
        }

    }

    private void SetReceiveBtn(int type)
    {
        // 领取
        if (type == 0)
        {
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_2", ReceiveClick);
            receiveLabel.text = "领取";
        }
        // 已领取
        else if (type == 1)
        {
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_6", null);
            receiveLabel.text = "已领取";
        }
        // 无法领取
        else if (type == 2)
        {
            // The label shows the required amount from the condition.
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_2", RechargeClick);

            receiveLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Recharge_3"), mActivity.condition);
        }
    }
    private void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");

        // Index 0 because this activity has a single reward.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivity.id, 0, 0,ReceiveCallBack);
    }
    private void ReceiveCallBack()
    {
        SetReceiveBtn(1);
        ActivityCache.AddExpirationDate(Globals.Instance.CliSession.userid, mActivity.id);
    }

    private void RechargeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.userManager.AddDiamondClick();
    }

    public override void DestroyContent()
    {
    }
}

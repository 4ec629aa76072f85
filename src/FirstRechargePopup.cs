/*
 * Popup form of the first-recharge panel, bound to one fixed activity that it looks up from the
 * Excel tables. It follows the panel's claim logic but has its own BitValue, which reads claim
 * flags from the user attribute keyed by the activity id. It closes itself when the player presses
 * back or goes to recharge.
 */
using UnityEngine;
using cylemex;

public class FirstRechargePopup : GUIPopupBase
{
    private UIGrid grid;
    private UIButton receiveBtn;
    private UILabel receiveLabel;
    private UIButton backBtn;

    private ACTIVITY mActivity;
    public override void OnInit(object message = null)
    {
        // Fetched once here; every later method reads mActivity, so OnInit must run first.
        mActivity = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(180907065);

        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ReceiveBtn");
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveLabel");

        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        backBtn.onClick.Add(new EventDelegate(() =>
        {
            DoClose();
        }));

        RefreshContent();
    }

    public void RefreshContent()
    {
        RefreshGrid();
        RefreshBtn();
    }
    private void RefreshGrid()
    {
        string[] conditions = mActivity.reward.Split('|');
        GameUtils.CreatReward(grid.gameObject, conditions);
        grid.repositionNow = true;
    }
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
    /// <summary>
    /// Returns the flag at zero-based position index of the user attribute whose key is the
    /// activity id; RefreshBtn treats 0 as unclaimed and 1 as claimed.
    /// </summary>
    public int BitValue(int index)
    {
        // index从0开始 
        ulong QueryValue = MainCtroller._instance.GetUserAttr((int)mActivity.id);
        int receiveTag = GameUtils.GetPositionNValue(QueryValue, index);

        return receiveTag;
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
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_2", RechargeClick);

            receiveLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Recharge_3"), mActivity.condition);
        }
    }
    private void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");

        // On the callback, the button turns to claimed and the activity gets a cache expiration
        // entry for the current user.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivity.id, 0, 0,()=> {

            SetReceiveBtn(1);
            ActivityCache.AddExpirationDate(Globals.Instance.CliSession.userid, mActivity.id);
        });
    }

    private void RechargeClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        MainCtroller._instance.userManager.AddDiamondClick();
        // Closes after starting the recharge flow, so the popup does not stay open over it.
        DoClose();
    }

    public override void PreClose()
    {
    }
}

/*
 * Shows a consecutive-recharge activity as a progress bar and a strip of claim buttons, with one
 * button per ';'-separated condition entry, each styled by its claim state. InitContent wires the
 * UI and then calls RefreshContent. RefreshContent reads three user attributes into fields before
 * it builds the buttons, because GetBtnState and RefreshProgressBar depend on them. Click handlers
 * recover the entry index from the button clone's name and claim through ActivityManager, then
 * restyle the button as claimed. Buttons that can't be claimed open a reward preview instead.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ContinuePayActivity : BaseActivity
{
    private UILabel payLabel;
    private UIProgressBar progressBar;
    private UIButton payBtn;
    private GameObject receiveBtn;
    private GameObject btnParent;

    ulong continualRechargeDay;
    ulong continualUnix;

    /// <summary>
    /// Upper bound on how many entries can show as claimable or claimed; GetBtnState gives every
    /// index at or past it state 1.
    /// </summary>
    ulong continueMaxDay;

    public override void InitContent()
    {
        payLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "PayLabel");
        progressBar = GameUtils.FindDeepChild<UIProgressBar>(gameObject, "Progress");

        payBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "PayBtn");
        btnParent = GameUtils.FindDeepChild(gameObject, "BtnParent").gameObject;

        // Prefab loaded once here and cloned per condition entry by InstantiateReceiveBtn.
        receiveBtn = ResourcesLoader.Load<GameObject>("ActivityPanel/ReceiveBtn");

        EventDelegate.Add(payBtn.onClick, PayClick);

        // The pay label and pay button are shown only when TapTest returns true; the rest of the
        // panel is unaffected.
        bool tap = MainCtroller._instance.TapTest();
        payLabel.gameObject.SetActive(tap);
        payBtn.gameObject.SetActive(tap);

        RefreshContent();
    }
    public override void RefreshContent()
    {
        // 连续充值任务倒计时 5005 连续充值持续天数 5006
        continueMaxDay = MainCtroller._instance.GetUserAttr(5056);
        continualRechargeDay = MainCtroller._instance.GetUserAttr(5006);
        continualUnix = MainCtroller._instance.GetUserAttr(5005); 

        // The attribute reads above must come first: InstantiateReceiveBtn uses continueMaxDay
        // through GetBtnState, and RefreshProgressBar uses continualRechargeDay.
        RefreshPayLabel();
        InstantiateReceiveBtn();
        RefreshProgressBar();
    }
    private void InstantiateReceiveBtn()
    {
        string[] conditions = mActivity.condition.Split(';');
        // Clearing the old buttons first keeps repeated refreshes from stacking duplicate buttons.
        NGUITools.DestroyChildren(btnParent.transform);
        float cellWidth = btnParent.GetComponent<UIWidget>().width;
        for (int i = 0; i < conditions.Length; i++)
        {

            float scale = ((float)i + 1) / conditions.Length;
            float xOffset = -(cellWidth / 2);

            // Buttons are spaced evenly with the last one on the strip's right edge and none on
            // the left edge: for 4 entries and width 400, x runs -100, 0, 100, 200.
            Vector3 vector = new Vector3(xOffset + scale * cellWidth, 0, 0);

            GameObject go = NGUITools.AddChild(btnParent, receiveBtn);
            go.transform.localPosition = vector;
            // The name is the entry index; ReceiveClick and ShowRewardClick parse it back from the
            // clicked child's parent.
            go.name = i.ToString();

            uint state = GetBtnState((uint)i);
            // 最后一个为大颗粒
            if (i == conditions.Length - 1)
                SetBtnState(go, state, false);
            else
                SetBtnState(go, state);

        }

    }


    private void RefreshPayLabel()
    {
        payLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_Continue")
            , mActivity.param);
    }

    /// <summary>
    /// Maps the per-index claim bit to a SetBtnState state. Within the first continueMaxDay
    /// entries, bit 0 gives 0 (claimable), bit 1 gives 2 (claimed), and any other value gives 1. An
    /// index at or past continueMaxDay always gives 1: with continueMaxDay 2, index 2 is state 1
    /// whatever its bit.
    /// </summary>
    private uint GetBtnState(uint index)
    {
        // 根据 连续充值最大天数

        if (index < continueMaxDay)
        {
            if (BitValue((int)index) == 0)
                return 0;
            else if (BitValue((int)index) == 1)
                return 2;
            else
                return 1;
        }
        else
        {
            return 1;
        }
    }
    /// <summary>
    /// A zero timestamp counts as no recharge and returns false. Otherwise only the calendar dates
    /// are compared, so a recharge at 23:59 yesterday gives a one-day gap and false. A date later
    /// than today gives a negative gap and true.
    /// </summary>
    private bool ContinualIsToday()
    {
        if (continualUnix == 0)
            return false;

        DateTime timeStamp = GameUtils.GetDateTime(continualUnix);
        TimeSpan ts = GameUtils.GetServerTime().Date - timeStamp.Date;
        if (ts.Days < 1)
            return true;

        return false;
    }
    private void RefreshProgressBar()
    {

        string[] conditions = mActivity.condition.Split(';');

        // Fraction of entries covered by the recharge day count, capped at 1: 2 days over 5
        // entries gives 0.4, and 7 days gives 1. An empty condition string still splits into one
        // entry, so the divisor is never zero.
        if ((int)continualRechargeDay > conditions.Length)
            progressBar.value = 1;
        else
            progressBar.value = (float)continualRechargeDay / conditions.Length;
    }

    /// <summary>
    /// state: 0 可领取 1 未领取 2 已领取
    /// isNormal: true 默认 false 大颗粒  
    /// </summary>
    private void SetBtnState(GameObject go, uint state = 0, bool isNormal = true)
    {
        var big1 = go.transform.Find("BigReceive").gameObject;
        var normal1 = go.transform.Find("NormalReceive").gameObject;
        var normal2 = go.transform.Find("NormalReceiveOver").gameObject;
        var big2 = go.transform.Find("BigReceiveOver").gameObject;
        // 普通
        if (isNormal)
        {
            big1.gameObject.SetActive(false);
            big2.gameObject.SetActive(false);

            // Disabled up front so that only state 0 ends with a running animator.
            normal1.GetComponent<Animator>().enabled = false;
            if (state == 0)
            {
                normal1.gameObject.SetActive(true);
                normal1.GetComponent<Animator>().enabled = true;
                UIEventListener.Get(normal1.gameObject).onClick = ReceiveClick;
                normal2.gameObject.SetActive(false);
            }
            else if (state == 1)
            {
                normal1.gameObject.SetActive(true);
                // The grey tint marks state 1; buttons are recreated on every refresh, so the tint
                // does not carry over to other states.
                normal1.transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                UIEventListener.Get(normal1.gameObject).onClick = ShowRewardClick;
                normal2.gameObject.SetActive(false);
            }
            else if (state == 2)
            {
                normal1.gameObject.SetActive(false);
                normal2.gameObject.SetActive(true);
                UIEventListener.Get(normal2.gameObject).onClick = ShowRewardClick;
            }
        }
        else
        {

            normal1.gameObject.SetActive(false);
            normal2.gameObject.SetActive(false);
            // Same pattern as the normal style: only state 0 leaves the big animator running.
            big1.GetComponent<Animator>().enabled = false;
            if (state == 0)
            {
                big1.gameObject.SetActive(true);
                big1.GetComponent<Animator>().enabled = true;
                UIEventListener.Get(big1.gameObject).onClick = ReceiveClick;
                big2.gameObject.SetActive(false);
            }
            else if (state == 1)
            {
                big1.gameObject.SetActive(true);
                big1.transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                UIEventListener.Get(big1.gameObject).onClick = ShowRewardClick;
                big2.gameObject.SetActive(false);
            }
            else if (state == 2)
            {
                big1.gameObject.SetActive(false);
                big2.gameObject.SetActive(true);

                UIEventListener.Get(big2.gameObject).onClick = ShowRewardClick;
            }

        }


    }

    private void ReceiveClick(GameObject go)
    {
        // go is the clicked child (NormalReceive or BigReceive), so its parent is the button clone
        // whose name holds the entry index.
        uint index = uint.Parse(go.transform.parent.name);

        Globals.Instance.AudioMgr.PlaySound("Reward");
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivity.id, index, 0, () =>
        {
            // The style is recovered from which child is showing: BigReceive is active in state 0
            // only on the big last button, so the claimed style matches the original size.
            if (go.transform.parent.Find("BigReceive").gameObject.activeSelf)
            {
                SetBtnState(go.transform.parent.gameObject, 2, false);
            }
            else
            {
                SetBtnState(go.transform.parent.gameObject, 2);
            }

        });
    }
    private void ShowRewardClick(GameObject go)
    {
        var popup = ShowRewardPopup.CreatPopup(go.transform,true,10);

        // Reward entries are ';'-separated and indexed like the conditions, so there must be at
        // least as many rewards as buttons; the chosen entry is split on '|' for the popup.
        string[] conditions = mActivity.reward.Split(';');
        uint index = uint.Parse(go.transform.parent.name);
        string[] condition = conditions[index].Split('|');

        popup.OnShow(condition);
    }

    private bool IsContinuePay()
    {
        ulong current = GameUtils.GetNowServerTime();
        // Each timestamp goes through its short date string and back to keep only its calendar
        // date. The method returns false once the gap reaches two days: a recharge today or
        // yesterday gives true, one two days ago gives false.
        DateTime dt1 = Convert.ToDateTime(GameUtils.GetDateTime(continualUnix).ToShortDateString());
        DateTime dt2 = Convert.ToDateTime(GameUtils.GetDateTime(current).ToShortDateString());

        TimeSpan ts = dt2.Subtract(dt1);
        int day = ts.Days;

        if (day >= 2)
            return false;

        return true;
    }

    private void PayClick()
    {
        GUIPopupManager.Instance.CreatePopup<UIRMBShopPopup>();
    }

    public override void DestroyContent()
    {
    }
}

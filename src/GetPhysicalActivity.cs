/*
 * Runs a once-per-second countdown over claim windows parsed from the activity condition. Each
 * tick scans the windows in order. It either makes the claim button live for an open, unclaimed
 * window or shows the time until the next window opens. A claim requests the window's reward,
 * shows the stamina amount looked up from the reward table, and ticks once more right away.
 */
using UnityEngine;
using System.Collections.Generic;
using cylemex;

public class GetPhysicalActivity : BaseActivity
{

    private UILabel activityDes;
   
    private UILabel countDown;
    private GameObject receiveBtn;
    private UILabel receiveLabel;

    private GameObject countDownBg;

    // 领取状态 Key start time;Value  end time 
    private Dictionary<uint, KeyValuePair<ulong, ulong>> timeDic = new Dictionary<uint, KeyValuePair<ulong, ulong>>();

    /// <summary>
    /// Windows in condition order as (start, end) Unix times; InvokeCountDown reads this list by
    /// index.
    /// </summary>
    private List<KeyValuePair<ulong, ulong>> timeList = new List<KeyValuePair<ulong, ulong>>();

    public override void InitContent()
    {
        activityDes = GameUtils.FindDeepChild<UILabel>(gameObject, "ActivityDes");
        countDown = GameUtils.FindDeepChild<UILabel>(gameObject, "CountDown");
        countDownBg = GameUtils.FindDeepChild(gameObject, "CountDownBg").gameObject;

        receiveBtn = GameUtils.FindDeepChild(gameObject, "ReceiveBtn").gameObject;
        receiveLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ReceiveLabel");

        RefreshContent();
    }
    public override void RefreshContent()
    {
        RefreshActivityDes();
        RefreshCountDown();
    }

    private void RefreshActivityDes()
    {
        string desc = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(mActivity.deckey);
        activityDes.text = desc;
    }
    private void RefreshCountDown()
    {
        // 活动开始结束时间转化
        string[] conditions = mActivity.condition.Split(';');
        timeDic.Clear();
        timeList.Clear();
        for(int i = 0;i< conditions.Length;i++)
        {
            // Each ';' entry must split on '-' into a start and an end that DateTime.Parse
            // accepts; the lists are cleared first so a refresh rebuilds them.
            string[] condition = conditions[i].Split('-');  
            ulong start = GameUtils.GetUnixTime(System.DateTime.Parse(condition[0]));
            ulong end = GameUtils.GetUnixTime(System.DateTime.Parse(condition[1]));

            timeDic.Add((uint)i, new KeyValuePair<ulong, ulong>(start, end));
            timeList.Add(new KeyValuePair<ulong, ulong>(start, end));
        }

        // Ticks every second starting immediately; each RefreshContent call restarts the repeat.
        CancelInvoke("InvokeCountDown");
        InvokeRepeating("InvokeCountDown", 0, 1);
    }

    private void InvokeCountDown()
    {
        ulong current = GameUtils.GetNowServerTime();

        int nextIndex = -1;
        // 可领取
        bool isCanReceive = false;
        // Picks the first window that has not started, or the first open window whose claim bit is
        // 0; windows that have ended or are already claimed are skipped.
        for (int i = 0; i < timeList.Count; i++)
        {
            if(current < timeList[i].Key)
            {
                nextIndex = i;
                break;
            }
            // 领取
            else if(current < timeList[i].Value && BitValue(i) == 0)
            {
                nextIndex = i;

                isCanReceive = true;
                break;
            }
        }

        ulong nextStartTime = 0;
        ulong nextEndTime = 0;

        // No window matched, so the target is the first window's start plus one day. With windows
        // 12:00-14:00 and 18:00-20:00, at 19:00 with the second claimed, the countdown aims at
        // 12:00 the next day, 17 hours away.
        if (nextIndex < 0)
        {
            nextStartTime = GameUtils.GetUnixTime(GameUtils.GetDateTime(timeList[0].Key).AddDays(1));
        }
        else
        {
            nextStartTime = timeList[nextIndex].Key;
        }

        if (isCanReceive)
        {
            GameUtils.HighLightShow(receiveBtn, "Common1_0",()=> {
                // The captured index is the open window's position, sent as the award index.
                ReceiveClick((uint)nextIndex);
            });
            receiveLabel.text = "领取";
            countDown.gameObject.SetActive(false);
            countDownBg.SetActive(false);
        }
        else
        {
            GameUtils.HighLightShow(receiveBtn, "Common1_6", null);
                receiveLabel.text = "领取";
                countDownBg.SetActive(true);
            countDown.gameObject.SetActive(true);
            // Counts down from the current server time to nextStartTime.
            countDown.text = string.Format(Singleton<StringManager>.Instance.GetString("Activity_GetPhysical"), GameUtils.FormatTime((long)(nextStartTime - current)));
        }
    }

    private void ReceiveClick(uint index)
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");

        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(mActivity.id, index, 0, () =>
        {
            // The reward entry at the window index is a reward table id; its reward_num is parsed
            // as the stamina amount shown.
            string rewards = Singleton<ExcelReadManager>.Instance.GetRewardByID(uint.Parse(mActivity.reward.Split(';')[index])).reward_num;

            var data = new FurnaceShowData((int)FURNACETYPE.Synthesis, new List<uint> { (uint)ItemType.Stamina },new List<uint>() {uint.Parse(rewards) },CommonType.Common, new UnityEngine.Vector3(), 0, 0);
            GUIPopupManager.Instance.CreatePopup<UIComposeShowPopup>(null, data, false, true);
            // Ticking at once updates the button instead of waiting up to a second for the next
            // repeat.
            InvokeCountDown();
        });




    }

    public override void DestroyContent()
    {
    }
}

/*
 * Builds and drives one row of the dispatch task list. CreateTask copies the row prefab under a
 * parent and runs StartInit, which caches the child widgets, stores the server record and looks up
 * the static task row by task id; Refresh must follow to fill in the name, stars, reward, panels
 * and lock button. RefreshTaskState switches on exactly one of the standby, in-progress or
 * finished panels according to u_state. While a task is in progress, InvokeRefresh runs once a
 * second to update the countdown, diamond cost and progress bar; when time runs out it sets the
 * state to 3 and redraws. Click handlers send finish, cancel, accelerate and lock-toggle requests
 * through the dispatch manager.
 */
using UnityEngine;
using CMD_GameServer;
using PublicMessage;

public class DispatchTaskItem : MonoBehaviour
{
    #region 静态生成函数

    public static DispatchTaskItem CreateTask(GameObject parent, msgDispatchTaskInfo taskInfo)
    {
        // The component is added at runtime with AddComponent rather than taken from the prefab,
        // and StartInit then wires it up.
        GameObject prefab = ResourcesLoader.Load<GameObject>("DispatchNovice/DispatchTaskItem");
        GameObject myObj = NGUITools.AddChild(parent, prefab);
        DispatchTaskItem item = myObj.AddComponent<DispatchTaskItem>();
        // StartInit only caches references and binds the row click, so callers still need to call
        // Refresh before the row shows any data.
        item.StartInit(taskInfo);
        return item;
    }

    #endregion
    #region 参数声明
    private UIButton        lockBtn;
    private UILabel         taskName;
    private GameObject      taskStar;
    private GameObject      awardParent;    

    private GameObject      standByObj;
    private GameObject      inProgressObj;

    private GameObject      onFinishObj;

    private UILabel         timeProgressLabel;
    private UILabel         needDiamondLabel;

    /// <summary>
    /// Server record for this task. InvokeRefresh changes its u_state locally to 3 when the
    /// countdown expires.
    /// </summary>
    public msgDispatchTaskInfo          msgDispatch;
    /// <summary>
    /// Static config row looked up from u_taskid in Init. It supplies the name key, star count,
    /// reward id and duration in seconds.
    /// </summary>
    public cylemex.SEND              dispatchTaskInfo;
    /// <summary>
    /// Copy of u_state that only RefreshLockState sets. LockBtnClick and the panel's GridSort read
    /// this copy, so the local switch to 3 in InvokeRefresh does not reach it until the next
    /// Refresh.
    /// </summary>
    public uint                         state;
    #endregion
    #region 开始初始化
    public void StartInit(msgDispatchTaskInfo taskInfo)
    {
        Init(taskInfo);
        EventBind();
    }

    private void Init(msgDispatchTaskInfo taskInfo)
    {
        lockBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "LockBtn");
        taskName = GameUtils.FindDeepChild<UILabel>(gameObject, "TaskName");
        taskStar = GameUtils.FindDeepChild(gameObject, "TaskStar").gameObject;
        awardParent = GameUtils.FindDeepChild(gameObject, "AwardParent").gameObject;

        standByObj = GameUtils.FindDeepChild(gameObject, "OnStandBy").gameObject;
        inProgressObj = GameUtils.FindDeepChild(gameObject, "InProgress").gameObject;

        onFinishObj = GameUtils.FindDeepChild(gameObject, "OnFinish").gameObject;
        
        // Both labels are searched only under inProgressObj, so the InProgress child must already
        // be found above.
        timeProgressLabel = GameUtils.FindDeepChild<UILabel>(inProgressObj, "TimeLabel");
        needDiamondLabel = GameUtils.FindDeepChild<UILabel>(inProgressObj, "DiamondNum");

        msgDispatch = taskInfo;
        dispatchTaskInfo = Singleton<ExcelReadManager>.Instance.GetDispatchInfoByID(taskInfo.u_taskid);
    }

    private void EventBind()
    {
        // This uses +=, so each call to StartInit adds one more handler for the row click.
        UIEventListener.Get(gameObject).onClick += TaskItemClick;
    }
    #endregion
    #region 刷新显示
    /// <summary>
    /// 对外接口刷新
    /// </summary>
    public void Refresh()
    {
        // RefreshLockState runs last and copies u_state into state, which the lock button and the
        // panel sort read.
        RefreshTaskName();
        RefreshTaskStar();
        RefreshTaskReward();
        RefreshTaskState();
        RefreshLockState();
    }
    
    //刷新任务名字
    private void RefreshTaskName()
    {
        taskName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(dispatchTaskInfo.namekey);
    }

    //刷新任务星级
    private void RefreshTaskStar()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("Prefabs/TaskStar");
        GameObject grid = taskStar.transform.Find("StarGrid").gameObject;
        // The old stars are destroyed before star copies are added, so repeated refreshes do not
        // pile up icons. Reposition then lays out the grid again.
        NGUITools.DestroyChildren(grid.transform);
        for (int i = 0; i < dispatchTaskInfo.star; i++)
        {
            NGUITools.AddChild(grid, prefab);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    //刷新任务奖励
    private void RefreshTaskReward()
    {
        cylemex.REWARD info = Singleton<ExcelReadManager>.Instance.GetRewardByID(dispatchTaskInfo.rewards);
        // The reward area is cleared first, so a type outside 1–4 leaves it empty. Types 2, 3 and
        // 4 map to MoneyReward kinds 0, 1 and 2, and type 1 builds an ItemAward from the item id.
        // uint.Parse throws on non-numeric text.
        NGUITools.DestroyChildren(awardParent.transform);
        if (info.type == 2)//经验奖励
        {
            MoneyReward mr = new MoneyReward(0u, uint.Parse(info.reward_num));
            CommonRewardItem item = CommonRewardItem.Create(awardParent, Vector3.zero, 0.75f, true);
            item.Refresh(mr);
        }
        else if (info.type == 3)//泰罗勋章奖励
        {
            MoneyReward mr = new MoneyReward(1u, uint.Parse(info.reward_num));
            CommonRewardItem item = CommonRewardItem.Create(awardParent, Vector3.zero, 0.75f, true);
            item.Refresh(mr);
        }
        else if (info.type == 1)//物品奖励
        {
            ItemAward item = new ItemAward(uint.Parse(info.item), uint.Parse(info.reward_num));
            CommonRewardItem obj = CommonRewardItem.Create(awardParent, Vector3.zero, 0.75f, true);
            obj.Refresh(item);
        }
        else if(info.type == 4)//限定点数
        {
            MoneyReward mr = new MoneyReward(2u, uint.Parse(info.reward_num));
            CommonRewardItem item = CommonRewardItem.Create(awardParent, Vector3.zero, 0.75f, true);
            item.Refresh(mr);
        }
    }

    //刷新解锁状态
    private void RefreshLockState()
    {
        // State 0 shows the unlock look and state 1 the lock look, and both are clickable through
        // LockBtnClick. State 2 shows the lock look with no callback. Any other value leaves the
        // button as it was.
        state = msgDispatch.u_state;

        //解锁状态
        if (msgDispatch.u_state == 0)
        {
            GameUtils.HighLightShow(lockBtn.gameObject, "DS_UnLock", LockBtnClick);
        }
        //屏蔽
        else if (msgDispatch.u_state == 1)
        {
            GameUtils.HighLightShow(lockBtn.gameObject, "DS_Lock", LockBtnClick);
        }
        //未解锁
        else if(msgDispatch.u_state == 2)
        {
            GameUtils.HighLightShow(lockBtn.gameObject, "DS_Lock");
        }
    }


    /// <summary>
    /// 刷新派遣进行中任务状态
    /// </summary>
    private void RefreshTaskState()
    {
        // The running countdown is cancelled first, so repeated refreshes or a state change never
        // leave a second InvokeRepeating ticking.
        if (IsInvoking("InvokeRefresh"))
        {
            CancelInvoke("InvokeRefresh");
        }
        standByObj.SetActive(false);
        inProgressObj.SetActive(false);
        onFinishObj.SetActive(false);

        //待派遣状态
        if (msgDispatch.u_state == (uint)EDispatchTaskState.Empty || msgDispatch.u_state == 1)
        {
            // Either EDispatchTaskState.Empty or 1 shows the standby panel.
            standByObj.SetActive(true);
            RefreshTaskStandBy();
        }
        //进行中状态
        else if (msgDispatch.u_state == 2)
        {
            RefreshTaskProgress();
            // This is checked again because RefreshTaskProgress calls InvokeRefresh at once. If
            // the time has already run out, that call sets u_state to 3 and re-enters
            // RefreshTaskState to show the finished panel, and this check stops the in-progress
            // panel from being switched back on.
            if (msgDispatch.u_state == 2)
            {
                inProgressObj.SetActive(true);
            }
        }
        //已完成状态
        else if (msgDispatch.u_state == (uint)EDispatchTaskState.CompleteDispatch)
        {
            onFinishObj.SetActive(true);
            RefreshTaskFinish();
        }
    }

    //刷新待派遣状态
    private void RefreshTaskStandBy()
    {
        UILabel timeLabel = GameUtils.FindDeepChild<UILabel>(standByObj , "Time");
        // The duration is shown in whole hours by integer division, e.g. 5400 seconds shows 1.
        uint hour = dispatchTaskInfo.time / 3600;
        timeLabel.text = Singleton<StringBuilderManager>.Instance.Require(hour , "小时").ToString();
    }
    
    //刷新已完成状态
    private void RefreshTaskFinish()
    {
        GameObject finishBtn = GameUtils.FindDeepChild(onFinishObj , "FinishBtn").gameObject;
        // This uses = rather than +=, so entering this state again replaces the handler instead of
        // stacking it. The same holds for the cancel and accelerate buttons.
        UIEventListener.Get(finishBtn).onClick = FinishClick;
    }

    //刷新进行中状态
    private void RefreshTaskProgress()
    {
        GameObject cancelBtn = GameUtils.FindDeepChild(inProgressObj, "CancelBtn").gameObject;
        GameObject expedite = GameUtils.FindDeepChild(inProgressObj, "Expedite").gameObject;
        UIEventListener.Get(cancelBtn).onClick = CancelClick;
        UIEventListener.Get(expedite).onClick = OnAccelerateClick;
        // The direct call fills in the values at once, and InvokeRepeating then repeats the
        // refresh every second.
        InvokeRefresh();
        InvokeRepeating("InvokeRefresh", 0f, 1f);
    }

    //invoke刷新函数
    void InvokeRefresh()
    {
        uint countdown = 0;
        // Elapsed time stays 0 while the server clock is still before u_starttime, so a start time
        // in the future shows the full duration.
        if (GameUtils.GetNowServerTime() < msgDispatch.u_starttime)
        {
            countdown = 0;
        }
        else
        {
            countdown = (uint)(GameUtils.GetNowServerTime() - msgDispatch.u_starttime);
        }
        // leftTime is only read in the branch where the duration is at least the elapsed time.
        // Example: a duration of 3600 with 600 elapsed leaves 3000 seconds.
        uint leftTime = dispatchTaskInfo.time - countdown;

        if (dispatchTaskInfo.time >= countdown)
        {
            RefreshNeedDiamond(leftTime);
            CountDown(leftTime);
            TimeProgress(leftTime);
        }
        else
        {            
            // Once the elapsed time passes the duration, the local record is marked 3 and the
            // timer is stopped before RefreshTaskState redraws for the new state.
            msgDispatch.u_state = 3;
            if (IsInvoking("InvokeRefresh"))
            {
                CancelInvoke("InvokeRefresh");
            }
            RefreshTaskState();
        }
    }

    //刷新显示需要的钻石
    private void RefreshNeedDiamond(uint timer)
    {
        needDiamondLabel.text = AccelerateNeedDia(timer).ToString();
    }

    //刷新加速卷扣除数量
    private uint AccelerateNeedDia(uint timer)
    {
        // Seconds become whole minutes by integer division before the float cast. That value is
        // divided by setting 18 and any fraction rounds up. Example: 3725 s gives 62 min, and with
        // a setting of 30, 62/30 ≈ 2.07 becomes 3.
        float tempTimer = (float)(timer / 60);
        float needTicketNum = tempTimer / (float)uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(18).value);
        uint num = 0;
        if (needTicketNum - (int)needTicketNum > 0)
        {
            num = (uint)needTicketNum + 1;
        }
        else
        {
            num = (uint)needTicketNum;
        }
        return num;
    }

    //刷新倒计时
    private void CountDown(uint timer)
    {
        timeProgressLabel.text = GameUtils.FormatTime(timer);
    }

    //刷新进度
    private void TimeProgress(uint timer)
    {
        UIProgressBar progress = GameUtils.FindDeepChild<UIProgressBar>(inProgressObj , "TimeProgress");
        // The bar shows the fraction of time remaining, so it drains from 1 toward 0. Example:
        // 1800 of 7200 seconds left gives 0.25.
        progress.value = (float)timer / (float)(dispatchTaskInfo.time);
    }
    #endregion
    #region 点击回调
    //点击领取
    private void FinishClick(GameObject obj)
    {
        MainCtroller._instance.disPatchMgr.DispatchFinishRequest(msgDispatch.u_uniqueid);
        // Turning off the button's collider stops further taps from sending another finish
        // request.
        obj.GetComponent<Collider>().enabled = false;
    }

    //点击取消
    private void CancelClick(GameObject obj)
    {
        CommonParameter commonParam = new CommonParameter();
        commonParam.mContent = Singleton<StringManager>.Instance.GetString("DispatchCancel");
        // The cancel request is sent only from the confirmation popup's confirm callback.
        commonParam.mConfirmEvent = (() =>
        {
            MainCtroller._instance.disPatchMgr.DispatchCancelRequest(msgDispatch.u_uniqueid);
        });
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, commonParam);
    }

    //点击打开相应派遣Pop
    private void TaskItemClick(GameObject obj)
    {
        // The row click opens the description popup with the current server record.
        GUIPopupManager.Instance.CreatePopup<UIDispatchTaskDesPopup>(null , msgDispatch);
    }

    //锁定按钮绑定
    private void LockBtnClick()
    {
        // This toggles between 0 and 1 based on the cached state and sends the target state. The
        // state field itself is not changed here.
        if (state == 0)
        {
            MainCtroller._instance.disPatchMgr.ModifyDispatchStateRequest(msgDispatch.u_uniqueid, 1);
        }
        else if (state == 1)
        {
            MainCtroller._instance.disPatchMgr.ModifyDispatchStateRequest(msgDispatch.u_uniqueid, 0);
        }
    }

    //加速按钮被点击时执行
    private void OnAccelerateClick(GameObject obj)
    {
        uint countdown = 0;
        if (GameUtils.GetNowServerTime() < msgDispatch.u_starttime)
        {
            countdown = 0;
        }
        else
        {
            countdown = (uint)(GameUtils.GetNowServerTime() - msgDispatch.u_starttime);
        }
        // The remaining time is worked out again at click time, so the cost shown in the popup
        // matches the current countdown.
        uint leftTime = dispatchTaskInfo.time - countdown;

        // 弹出扣钻石购买加速
        string content = string.Format(Singleton<StringManager>.Instance.GetString("DisPatchAccelerate_1"), AccelerateNeedDia(leftTime));
        CommonParameter param = new CommonParameter(content);

        param.mConfirmEvent = (() =>
        {   //加速当前任务
            // The confirm callback sends only the task's unique id. The diamond cost shown is not
            // part of the request.
            MainCtroller._instance.disPatchMgr.AccelerateDipatchRequest(msgDispatch.u_uniqueid);
        });
        GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, param);
    }
    #endregion
    #region 删除接口
    public void DestorySelf()
    {
        // Destroying the row's GameObject also removes this component along with its repeating
        // refresh.
        Destroy(gameObject);
    }
    #endregion
}

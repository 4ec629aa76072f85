/*
 * Shows one guild task row: its description, reward icons, progress and a receive button whose
 * look and click depend on the task's lock code. StartInit caches the child widgets and hooks the
 * choose toggle, so it must run before Refresh. Refresh stores the GuildTaskData and redraws the
 * row. Clicking the toggle flips the isSelect flag on that shared data at once, then sends the
 * choice to the guild manager with a callback that unticks the row.
 */
using System;
using CMD_PVPServer;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using cylemex;

public class GuildTaskItem : UICustomGridItem
{
    private UIButton chooseTgl;
    private UILabel taskDes;
    private UIGrid rewardGrid;
    private UIButton receiveBtn;
    private UILabel progressLabel;
    private GameObject mask;

    private GuildTaskData taskData;

    public void StartInit()
    {
        chooseTgl = GameUtils.FindDeepChild<UIButton>(gameObject, "ChooseToggle");
        taskDes = GameUtils.FindDeepChild<UILabel>(gameObject, "TaskDes");
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");
        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "ReceiveBtn");
        progressLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ProgressLabel");
        mask = GameUtils.FindDeepChild(gameObject, "Mask").gameObject;
        EventDelegate.Add(chooseTgl.onClick, ToggleClick);
    }

    public override void Refresh(object data)
    {
        // Passing the same data object again skips the redraw.
        if (data == taskData) return;
        taskData = (GuildTaskData) data;
        RefreshData();
    }

    private void RefreshData()
    {
        // The text template from dec_key gets the required count as {0}, and item_show is a
        // ';'-separated reward list.
        taskDes.text = string.Format(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(taskData.taskInfo.dec_key), taskData.taskInfo.times);
        GameUtils.CreatReward(rewardGrid.gameObject, taskData.taskInfo.item_show.Split(';'));
        rewardGrid.repositionNow = true;

        // Progress stays 0 unless the lock code is 2, so codes 0 and 1 show, for example, 0/5.
        uint progress = 0;
        //不锁
        chooseTgl.enabled = true;

        // Codes 0 and 1 differ only in the mask. Any other code except 2 leaves the mask and
        // button as they were.
        if (taskData.isLocked == 0)
        {
            mask.SetActive(true);
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_6");
        }
        else if (taskData.isLocked == 1)
        {
            mask.SetActive(false);
            GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_6");
        }
        else if (taskData.isLocked == 2)
        {
            mask.SetActive(false);
            // At code 2 the task can no longer be chosen, and the server's progress is shown.
            chooseTgl.enabled = false;
            progress = taskData.msgTaskInfo.u_progress;
            if (taskData.msgTaskInfo.u_isaward == 0)
            {
                // Receive gets a click handler only when unclaimed and progress reaches the
                // target: 5/5 or 6/5 does, 4/5 does not.
                if (progress >= taskData.taskInfo.times)
                {
                    GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_2", ReceiveClick);
                }
                else
                {
                    GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_6");
                }
            }
            else
            {
                GameUtils.HighLightShow(receiveBtn.gameObject, "Common1_6");
                // A claimed task also relabels the button with the AlreadyReward string.
                receiveBtn.GetComponentInChildren<UILabel>().text = Singleton<StringManager>.Instance.GetString("AlreadyReward");
            }
        }

        // Reapplies the stored selection so the tick matches isSelect after each redraw.
        SetToggleState(taskData.isSelect);
        progressLabel.text = string.Format("{0}/{1}", progress, taskData.taskInfo.times);
    }

    private void ReceiveClick()
    {
        MainCtroller._instance.guildManager.RequestGuildTaskAward(taskData.taskInfo.taskid);
    }

    private void ToggleClick()
    {
        bool currState = taskData.isSelect;
        // The new state shows before the request is sent, and the callback passed below resets it
        // to unselected.
        SetToggleState(!currState);
        MainCtroller._instance.guildManager.SelectGuildTask(taskData.taskInfo.taskid, !currState,
            () =>
            {
                SetToggleState(false);
            }
        );
    }

    private void SetToggleState(bool select)
    {
        // The child named Sprite is the visible tick. The flag goes onto the shared data, so a
        // later redraw keeps it.
        chooseTgl.transform.Find("Sprite").gameObject.SetActive(select);
        taskData.isSelect = select;
    }
}

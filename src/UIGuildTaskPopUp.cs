using System.Collections.Generic;
using CMD_PVPServer;
using cylemex;
using UnityEngine;

/// <summary>
/// The guild's tasks: every GUILDTASK row in a GuildTaskGrid, each locked (the guild's level is
/// below the task's), open to choose, or, once the guild works on it and the server reports its
/// progress, with that progress and its reward to claim. Opened with the server's tasks
/// (List&lt;msgUnionTask&gt;); EventId.RefreshGuildTask brings them again after a choice or a
/// claim.
/// </summary>
public class UIGuildTaskPopUp : GUIPopupBase
{
    private UIButton backBtn;
    private GuildTaskGrid taskGrid;

    public override void OnInit(object message = null)
    {
        List<msgUnionTask> taskList = message as List<msgUnionTask>;
        InitObject();
        Singleton<EventManager>.Instance.AddEventListener<List<msgUnionTask>>(EventId.RefreshGuildTask, RefreshTaskGrid);
        RefreshTaskGrid(taskList ?? new List<msgUnionTask>());
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        EventDelegate.Add(backBtn.onClick, DoClose);

        taskGrid = transform.Find("TaskScroll/Grid").gameObject.AddComponent<GuildTaskGrid>();
        NGUITools.DestroyChildren(taskGrid.transform);
        // One task a row.
        taskGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        taskGrid.maxPerLine = 1;
        taskGrid.cellWidth = 900;
        taskGrid.cellHeight = 140;
        taskGrid.gapHeight = 6;
        taskGrid.yOffset = 70;
    }

    /// <summary>
    /// Builds the rows anew, in the table's order: an item adds its task's rewards each time it
    /// shows a task, so items are not reused.
    /// </summary>
    private void RefreshTaskGrid(List<msgUnionTask> taskList)
    {
        msgUnionInfo guildInfo = MainCtroller._instance.guildManager.guildInfo;
        uint guildLevel = guildInfo != null ? guildInfo.u_unionlevel : 0;

        taskGrid.ClearData();
        taskGrid.ClearGridItem();
        foreach (GUILDTASK task in Singleton<ExcelReadManager>.Instance.GetGuildTasks().Values)
        {
            GuildTaskData data = new GuildTaskData();
            data.taskInfo = task;
            data.isSelect = guildInfo != null && guildInfo.u_taskid.Contains(task.taskid);
            data.msgTaskInfo = taskList.Find(t => t.u_taskid == task.taskid);
            if (task.level > guildLevel)
            {
                data.isLocked = 0;
            }
            else if (data.isSelect && data.msgTaskInfo != null)
            {
                data.isLocked = 2;
            }
            else
            {
                data.isLocked = 1;
            }
            taskGrid.AddData(data);
        }
        taskGrid.Reposition();
    }

    public override void PreClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener<List<msgUnionTask>>(EventId.RefreshGuildTask, RefreshTaskGrid);
    }
}

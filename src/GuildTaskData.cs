/*
 * Wraps one guild task's config row, server record, lock code and selection flag.
 */
using CMD_PVPServer;
using cylemex;
using UnityEngine;

public class GuildTaskData : BaseData
{
    public GUILDTASK taskInfo;
    public msgUnionTask msgTaskInfo;
    public uint isLocked = 0;
    public bool isSelect = false;

    public override ulong GetID()
    {
        return taskInfo.taskid;
    }
}

/*
 * Row data for one guild buff, identified by the buff's own ID.
 */
using cylemex;
using UnityEngine;

public class GuildBuffInfoData : BaseData
{
    public GUILDBUFF buffInfo;
    public bool isLocked = false;
    public bool isOpen = false;

    public override ulong GetID()
    {
        return buffInfo.ID;
    }
}

/*
 * Per-row sign-in data: the activity, the claim flag and the login days; the row index given to
 * the constructor is returned as the id used for sorting and reward lookup.
 */
using UnityEngine;


public class DisSignInItemData : BaseData
{
    public cylemex.ACTIVITY act_Info;
    public uint received;
    private int index;
    public ulong loginDays;

    public DisSignInItemData(cylemex.ACTIVITY info, int days)
    {
        act_Info = info;
        index = days;
    }

    public override ulong GetID()
    {
        return (ulong)index;
    }


}

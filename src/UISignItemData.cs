using UnityEngine;

/// <summary>
/// One day of the daily sign-in (SignInActivity). GetID is the day's position in the activity's
/// ';' lists, counted over every 30-day block.
/// </summary>
public class UISignItemData : BaseData
{
    public cylemex.ACTIVITY act_Info;
    //已签到天数 (attribute 5007)
    public ulong signDays;
    //登录天数 (attribute 5003)
    public ulong loginDays;
    //0未领取 1已领取
    public uint received;
    private uint index;

    public UISignItemData(cylemex.ACTIVITY info, uint index)
    {
        act_Info = info;
        this.index = index;
    }

    public override ulong GetID()
    {
        return index;
    }
}

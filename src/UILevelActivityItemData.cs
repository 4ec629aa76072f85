using UnityEngine;

/// <summary>
/// One level tier of the level activity (LevelActivity): the level to reach, the tier's reward
/// ids and its position in the activity's ';' lists, which is also its GetID and its claimed bit.
/// </summary>
public class UILevelActivityItemData : BaseData
{
    public cylemex.ACTIVITY act_Info;
    public int level;
    public string[] rewardIds;
    //0未领取 1已领取
    public uint received;
    private int index;

    public UILevelActivityItemData(cylemex.ACTIVITY info, int level, string[] rewardIds, int index)
    {
        act_Info = info;
        this.level = level;
        this.rewardIds = rewardIds;
        this.index = index;
    }

    public override ulong GetID()
    {
        return (ulong)index;
    }
}

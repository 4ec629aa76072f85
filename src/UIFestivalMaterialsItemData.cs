using UnityEngine;
using cylemex;
public class UIFestivalMaterialsItemData : BaseData
{
    /// <summary>
    /// A row's state as UIFestivalMaterialsItem shows it: 0 can be claimed, 1 not reached yet (go
    /// and get it), 2 claimed.
    /// </summary>
    public enum FestivalMaterialsBuyType
    {
        Refinement = 0,
        Go = 1,
        Complete = 2,
    }

    //活动信息
    public ACTIVITY act_Info;
    //领取状态
    public uint received;
    private uint index;
    //标题
    public string titleInfo;

    public UIFestivalMaterialsItemData(ACTIVITY info, uint index, uint received, string titleInfo)
    {
        this.act_Info = info;
        this.index = index;
        this.received = received;
        this.titleInfo = titleInfo;
    }

    /// <summary>
    /// GetID returns the position within the activity's condition and reward lists, not an activity
    /// id.
    /// </summary>
    public override ulong GetID()
    {
        return index;
    }
}

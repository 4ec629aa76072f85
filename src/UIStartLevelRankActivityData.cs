/// <summary>
/// One row of the level race (StartLevelRankActivity). GetID returns the 1-based rank; 0 is an
/// unranked player.
/// </summary>
public class UIStartLevelRankActivityData : BaseData
{
    uint index;

    public cylemex.ACTIVITY activity;

    public CMD_GameServer.msgRankInfo rankInfo;

    public UIStartLevelRankActivityData(int index, CMD_GameServer.msgRankInfo rankInfo, cylemex.ACTIVITY activity)
    {
        this.index = (uint)index;
        this.rankInfo = rankInfo;
        this.activity = activity;
    }

    public override ulong GetID()
    {
        return index;
    }
}

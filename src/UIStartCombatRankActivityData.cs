/// <summary>
/// Holds one ranking row: a rank converted to uint and returned by GetID, the row's rank info, and
/// the activity whose condition and reward strings select its prize.
/// </summary>
public class UIStartCombatRankActivityData : BaseData
{
    uint index;

    public cylemex.ACTIVITY activity;

    public CMD_GameServer.msgRankInfo rankInfo;

    public UIStartCombatRankActivityData(int index, CMD_GameServer.msgRankInfo rankInfo, cylemex.ACTIVITY activity)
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

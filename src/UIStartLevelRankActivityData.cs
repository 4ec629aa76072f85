/// <summary>
/// One row of the level race (StartLevelRankActivity), as a row of the combat race. GetID returns
/// the 1-based rank; 0 is an unranked player.
/// </summary>
public class UIStartLevelRankActivityData : UIStartCombatRankActivityData
{
    public UIStartLevelRankActivityData(int index, CMD_GameServer.msgRankInfo rankInfo, cylemex.ACTIVITY activity) : base(index, rankInfo, activity)
    {
    }
}

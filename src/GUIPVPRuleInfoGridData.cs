using cylemex;

/// <summary>
/// One row of the arena's reward list: a band of ranks of the ARENARANK table and the rewards it
/// gives.
/// </summary>
public class GUIPVPRuleInfoGridData : BaseData
{
    public ARENARANK arenaRankInfo;
    /// <summary>
    /// "3" for a band of one rank, "4-10" for a band of several.
    /// </summary>
    public string rankText;
    /// <summary>
    /// Reward ids of the band's ';'-separated award, as GameUtils.CreatReward takes them.
    /// </summary>
    public string[] rewardIds;

    public GUIPVPRuleInfoGridData(ARENARANK info)
    {
        arenaRankInfo = info;
        if (info.rank_min == info.rank_max)
        {
            rankText = info.rank_min.ToString();
        }
        else
        {
            rankText = string.Format("{0}-{1}", info.rank_min, info.rank_max);
        }
        rewardIds = info.award.Split(';');
    }

    public override ulong GetID()
    {
        return arenaRankInfo.rankid;
    }
}

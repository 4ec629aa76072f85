using UnityEngine;

/// <summary>
/// A row of the arena's reward list: a band of ranks and the rewards it gives
/// (GUIPVPRuleInfoGridData).
/// </summary>
public class GUIPVPRuleInfoItem : UICustomGridItem
{
    public override void Refresh(object data)
    {
        GUIPVPRuleInfoGridData rowData = data as GUIPVPRuleInfoGridData;
        if (rowData == null)
        {
            return;
        }
        transform.Find("RankLabel").GetComponent<UILabel>().text = rowData.rankText;
        GameObject rewards = transform.Find("RewardGrid").gameObject;
        NGUITools.DestroyChildren(rewards.transform);
        GameUtils.CreatReward(rewards, rowData.rewardIds, true, 0.8f);
        rewards.GetComponent<UIGrid>().repositionNow = true;
    }
}

using System;
using UnityEngine;

/// <summary>
/// One row of the level race: rank, name, level and the reward of the rank's tier. The player's
/// own row (StartInit(true)) has its own background, shows OverRank when unranked or past the last
/// tier, and its Stronger button goes back to the previous screen.
/// </summary>
public class UIStartLevelRankActivityItem : UICustomGridItem
{
    UILabel mRank;
    UILabel mLevelValue;
    UILabel mName;
    UIGrid mRewardGrid;
    UISprite mStronger;

    GameObject overRank;

    bool isPlayer = false;
    UIStartLevelRankActivityData itemData;

    public void StartInit(bool isPlayer = false)
    {
        overRank = GameUtils.FindDeepChild(gameObject, "OverRank").gameObject;
        mRank = transform.Find("Rank").GetComponent<UILabel>();
        mLevelValue = transform.Find("LevelValue").GetComponent<UILabel>();
        mName = transform.Find("Name").GetComponent<UILabel>();
        mRewardGrid = transform.Find("Grid").GetComponent<UIGrid>();
        mStronger = transform.Find("Stronger").GetComponent<UISprite>();
        this.isPlayer = isPlayer;

        if (isPlayer)
        {
            UIEventListener.Get(mStronger.gameObject).onClick = OnAddBtnClicked;
            gameObject.GetComponent<UISprite>().spriteName = "RA_Bg1";
        }
        else
        {
            mStronger.gameObject.SetActive(false);
            gameObject.GetComponent<UISprite>().spriteName = "RA_Bg4";
        }
    }

    public override void Refresh(object data)
    {
        if ((UIStartLevelRankActivityData)data == itemData)
        {
            return;
        }
        itemData = (UIStartLevelRankActivityData)data;
        RefreshData();
    }

    void RefreshData()
    {
        string[] conditionValue = itemData.activity.condition.Split(';');
        string[] rewardID = itemData.activity.reward.Split(';');

        // condition holds the last rank of each reward tier, e.g. "3;10;50".
        if (isPlayer && (itemData.GetID() <= 0 || itemData.GetID() > ulong.Parse(conditionValue[conditionValue.Length - 1])))
        {
            overRank.SetActive(true);
            mRank.gameObject.SetActive(false);
        }
        else
        {
            overRank.SetActive(false);
            mRank.gameObject.SetActive(true);
            mRank.text = itemData.GetID().ToString();
        }

        mName.text = itemData.rankInfo.s_nickname;
        // On the level board the ranking value is the level.
        mLevelValue.text = itemData.rankInfo.u_rank_val.ToString();

        // The reward of the first tier whose last rank is at least this rank; past every tier
        // there is none.
        NGUITools.DestroyChildren(mRewardGrid.transform);
        for (int i = 0; i < conditionValue.Length; i++)
        {
            if (itemData.GetID() > 0 && itemData.GetID() <= ulong.Parse(conditionValue[i]))
            {
                GameUtils.CreatReward(mRewardGrid.gameObject, uint.Parse(rewardID[i]), 0.88f);
                break;
            }
        }
        mRewardGrid.repositionNow = true;
    }

    void OnAddBtnClicked(GameObject go)
    {
        GameUIManager.mInstance.GoBackSession();
    }
}

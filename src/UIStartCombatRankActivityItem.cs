/*
 * Draws one row of the fight-power ranking, either as the player's own row or as a regular row.
 * StartInit must run first because it finds the widgets and sets the background and the strengthen
 * button according to isPlayer. Refresh skips data that is already shown. RefreshData sets the
 * rank text, name and combat value, and adds the reward of the first tier whose condition value is
 * at least the rank.
 */
using System;
using UnityEngine;

public class UIStartCombatRankActivityItem : UICustomGridItem
{
    UILabel mRank;
    UILabel mCombatValue;
    UILabel mName;
    UIGrid mRewardGrid;
    UISprite mStronger;

    GameObject overRank;

    bool isPlayer = false;
    UIStartCombatRankActivityData itemData;

    internal void StartInit(bool isPlayer = false)
    {
        overRank = GameUtils.FindDeepChild(gameObject, "OverRank").gameObject;
        mRank = transform.Find("Rank").GetComponent<UILabel>();
        mCombatValue = transform.Find("CombatValue").GetComponent<UILabel>();
        mName = transform.Find("Name").GetComponent<UILabel>();
        mRewardGrid = transform.Find("Grid").GetComponent<UIGrid>();
        mStronger = transform.Find("Stronger").GetComponent<UISprite>();
        this.isPlayer = isPlayer;
        
        if (isPlayer)
        {
            // Only the player's own row keeps the strengthen button. Clicking it calls
            // GoBackSession, and regular rows hide the button.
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
        if ((UIStartCombatRankActivityData)data == itemData)
        {
            return;
        }
        itemData = (UIStartCombatRankActivityData)data;
        RefreshData();
    }

    void RefreshData()
    {
        string[] conditionValue = itemData.activity.condition.Split(';');
        string[] rewardID = itemData.activity.reward.Split(';');

        // The last condition value is treated as the lowest rank that earns a prize. Example: with
        // "1;3;10", a player rank of 0 or 12 shows the out-of-rank marker instead of a number.
        if (isPlayer && (itemData.GetID() <= 0 || itemData.GetID() > ulong.Parse(conditionValue[conditionValue.Length - 1])))
        {
            overRank.SetActive(true);
            mRank.gameObject.SetActive(false);
        }
        else
        {
            overRank.SetActive(false);
            string rank = string.Empty;
            rank = itemData.GetID().ToString();
            mRank.text = rank;
        }

        mName.text = itemData.rankInfo.s_nickname;
        mCombatValue.text = itemData.rankInfo.u_rank_val.ToString();
        for (int i = 0; i < conditionValue.Length; i++)
        {
            // Example: with condition "1;3;10", rank 2 fails at index 0 and matches at index 1, so
            // it adds rewardID[1] at scale 0.88. Rank 0 never matches, so it gets no reward.
            if (itemData.GetID() > 0 && itemData.GetID() <= ulong.Parse(conditionValue[i]))
            {
                GameUtils.CreatReward(mRewardGrid.gameObject, uint.Parse(rewardID[i]), 0.88f);
                break;
            }
        }
        // repositionNow makes the grid lay out again whether or not a reward was added.
        mRewardGrid.repositionNow = true;
    }

    void OnAddBtnClicked(GameObject go)
    {
        GameUIManager.mInstance.GoBackSession();
    }
}

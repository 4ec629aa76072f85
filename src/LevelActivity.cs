/*
 * Builds the level activity's vertical list with one row per ';' entry in mActivity.condition.
 * Each row pairs its level with the '|'-separated reward ids at the same position in
 * mActivity.reward, and takes its received flag from BitValue(i). When no row has a zero bit, an
 * expiration is recorded in ActivityCache for this user and activity.
 */
using System;
using UnityEngine;

public class LevelActivity : BaseActivity
{
    UISprite titleSprite;
    UILevelActivityItemGrid mLevelGrid;

    public override void InitContent()
    {
        InitObject();
        InitSignInGrid();
    }

    void InitObject()
    {
        titleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
    }

    void InitSignInGrid()
    {
        mLevelGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<UILevelActivityItemGrid>();
        mLevelGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        mLevelGrid.maxPerLine = 1;
        mLevelGrid.cellHeight = 130;
        InitBtnData(0);
    }

    void InitBtnData(ulong focus)
    {
        string[] index = mActivity.condition.Split(';');
        string[] rewardId = mActivity.reward.Split(';');
        bool allReceived = true;
        for (int i = 0; i < index.Length; i++)
        {
            // Example: condition "5;10" with reward "101|102;103" gives row 0 level 5 with rewards
            // [101,102], and row 1 level 10 with [103]. The reward string needs at least as many
            // ';' entries as the condition string.
            UILevelActivityItemData data = new UILevelActivityItemData(mActivity, int.Parse(index[i]), rewardId[i].Split('|'), i);
            if (BitValue(i) == 0)
            {
                allReceived = false;
            }
            data.received = (uint)BitValue(i);
            mLevelGrid.AddData(data);
        }

        if (allReceived)
        {
            ActivityCache.AddExpirationDate(Globals.Instance.CliSession.userid, mActivity.id);
        }
        mLevelGrid.SetFocus(focus);
    }

    public override void RefreshContent()
    {
    }

    public override void DestroyContent()
    {
    }
}

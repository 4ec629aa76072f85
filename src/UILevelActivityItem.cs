using System;
using UnityEngine;

/// <summary>
/// One tier of the level activity: the level to reach, the tier's rewards and a claim button that
/// is live once the player's level reaches the tier and the tier is unclaimed.
/// </summary>
public class UILevelActivityItem : UICustomGridItem
{
    private UILabel levelDes;
    private UIGrid rewardGrid;
    private GameObject receiveBtn;

    private UILevelActivityItemData curData;

    public void StartInit()
    {
        levelDes = GameUtils.FindDeepChild<UILabel>(gameObject, "LevelDes");
        rewardGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "RewardGrid");
        receiveBtn = GameUtils.FindDeepChild(gameObject, "ReceiveBtn").gameObject;
    }

    public override void Refresh(object data)
    {
        if (data != null && curData != (UILevelActivityItemData)data)
        {
            curData = (UILevelActivityItemData)data;
            RefreshData();
        }
    }

    private void RefreshData()
    {
        levelDes.text = string.Format(Singleton<StringManager>.Instance.GetString("Attribute_Level_0"), curData.level);

        NGUITools.DestroyChildren(rewardGrid.transform);
        GameUtils.CreatReward(rewardGrid.gameObject, curData.rewardIds);
        rewardGrid.repositionNow = true;

        SetReceiveBtn();
    }

    private void SetReceiveBtn()
    {
        if (curData.received != 0)
        {
            GameUtils.SomeBtnState(receiveBtn, false, "已领取", null);
        }
        else if (MainCtroller._instance.m_UserInfo.u_level >= curData.level)
        {
            GameUtils.SomeBtnState(receiveBtn, true, "领取", ReceiveClick);
        }
        else
        {
            GameUtils.SomeBtnState(receiveBtn, false, "领取", null);
        }
    }

    private void ReceiveClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Reward");
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.act_Info.id, (uint)curData.GetID(), 0, ReceiveCallBack);
    }

    /// <summary>
    /// After the reply the tier shows as claimed and the grid sorts it below the open tiers.
    /// </summary>
    private void ReceiveCallBack()
    {
        // The page may have closed while the request was out.
        if (this == null)
        {
            return;
        }
        curData.received = 1;
        SetReceiveBtn();
        UILevelActivityItemGrid grid = transform.parent.GetComponent<UILevelActivityItemGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }
}

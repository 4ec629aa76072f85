/*
 * Shows one reward row of the festival materials tab: its title, the reward entry at the row's
 * index, and a claim button whose look and click depend on the received state. The owning grid
 * calls StartInit once to find the widgets, then calls Refresh with each row's data.
 */
using System;
using UnityEngine;
using cylemex;

public class UIFestivalMaterialsItem : UICustomGridItem
{
    //领取按钮
    private UIButton receiveBtn;
    //标题文字
    private UILabel titleLabel;
    //按钮文字
    private UILabel receiveLabel;

    private UITable rewardGrid;

    private UIScrollView rewardScroll;

    private UIFestivalMaterialsItemData curData;

    public void StartInit()
    {
        titleLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TitleLabel");

        receiveBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GetBtn");

        receiveLabel = GameUtils.FindDeepChild<UILabel>(receiveBtn.gameObject, "Label");

        rewardGrid = GameUtils.FindDeepChild<UITable>(gameObject, "Grid");

        rewardScroll = GameUtils.FindDeepChild<UIScrollView>(gameObject,"Scroll View");


    }

    public override void Refresh(object data)
    {
        // Null data leaves the row unchanged, and being handed the same data as last time skips
        // the rebuild.
        if (data != null)
        {
            if (curData == (UIFestivalMaterialsItemData)data)
            {
                return;
            }
            curData = (UIFestivalMaterialsItemData)data;
            RefreshData();
        }
    }

    private void RefreshData()
    {
        NGUITools.DestroyChildren(rewardGrid.transform);

        string[] allReward = curData.act_Info.reward.Split(';');

        // The row index picks one ';'-separated entry of the activity's reward string; for example
        // index 1 of "r0;r1;r2" gives "r1".
        string curReward = allReward[(int)curData.GetID()];

        Singleton<SevenDayActivityMgr>.Instance.CreateRewardItem(rewardGrid.gameObject, curReward, 0.8f, true);
        titleLabel.text = curData.titleInfo;
      
        rewardGrid.repositionNow = true;

        ReceiveState(curData.received);
    }

    //显示领取状态
    private void ReceiveState(uint state)
    {
        // State 0 is claimable and wired to CreateAffirmPopup. State 1 shows the same label
        // greyed, with no click handler. State 2 shows the claimed label. Any other value leaves
        // the button as it was.
        switch (state)
        {
           
            case 0:
                receiveLabel.text = "领取";
                GameUtils.HighLightShow(receiveBtn.gameObject, true, "Common1_2", new EventDelegate(CreateAffirmPopup));
                break;

            case 1:
                receiveLabel.text = "领取";
                GameUtils.HighLightShow(receiveBtn.gameObject, true, "Common1_6", null);
                receiveBtn.pressedSprite = "Common1_6";
                break;
            case 2:
                GameUtils.HighLightShow(receiveBtn.gameObject, true, "Common1_6", null);
                receiveBtn.pressedSprite = "Common1_6";
                receiveLabel.text = "已领取";
                break;
        }
    }

    //领取
    private void CreateAffirmPopup()
    {
        // Claims this row's index with count 0 and passes the panel's red-dot delegate as the
        // callback.
        Singleton<ActivityManager>.Instance.QueryGetActivityAwardRequest(curData.act_Info.id, (uint)curData.GetID(), 0, Singleton<SevenDayActivityMgr>.Instance.RefreshFestivalRedDot);
    }
}

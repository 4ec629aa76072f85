/*
 * Shows a grid of item awards, received as the OnInit message, with a confirm button that closes
 * the popup.
 */
using UnityEngine;

public class UIReturnItemPopup : GUIPopupBase
{
    private UILabel titleLabel;
    private UIButton confirmBtn;
    private UIGrid goodsGrid;

    private System.Collections.Generic.List<ItemAward> itemAwards;

    public override void OnInit(object message = null)
    {
        // A null message leaves itemAwards as it was, so with no earlier list RefreshItemAward
        // returns without touching the grid. A non-null message of another type throws
        // InvalidCastException.
        if (message != null)
        {
            itemAwards = (System.Collections.Generic.List<ItemAward>)message;
        }
        InitObject();
        RefreshItemAward();
    }

    /// <summary>
    /// 初始化对象
    /// </summary>
    private void InitObject()
    {
        titleLabel = GameUtils.FindDeepChild<UILabel>(this.gameObject, "TitleLabel", true);
        confirmBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "ConfirmBtn", true);
        goodsGrid = GameUtils.FindDeepChild<UIGrid>(this.gameObject, "ItemGrid", true);
        EventDelegate.Add(confirmBtn.onClick, ()=>DoClose());
    }

    private void RefreshItemAward()
    {
        if (itemAwards == null)
        {
            return;
        }

        // The old reward items are destroyed first so they do not stack. The new ones are all
        // created at the origin, and repositionNow then lays them out.
        NGUITools.DestroyChildren(goodsGrid.transform);


        for (int i = 0; i < itemAwards.Count; i++)
        {
            CommonRewardItem rewardItem = CommonRewardItem.Create(goodsGrid.gameObject, Vector3.zero,
            1.2f, true);
            rewardItem.Refresh(itemAwards[i]);
        }
        goodsGrid.repositionNow = true;
    }

    public override void PreClose()
    { 

    }
}

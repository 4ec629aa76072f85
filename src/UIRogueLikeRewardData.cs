/*
 * Holds what one reward grid cell shows, either a goods row or a MoneyReward, along with a display
 * scale and an optional click callback; UIRogueLikeRewardItem.Refresh reads it through the
 * getters.
 */
using System;
using cylemex;

public class UIRogueLikeRewardData : BaseData
{
    private int index;
    private GOODSITEM_INFO goodsItem;
    private Action<UIRogueLikeRewardItem> action;
    private MoneyReward moneyReward;
    /// <summary>
    /// Used for the x, y and z scale of the cell alike.
    /// </summary>
    public float scale;

    public UIRogueLikeRewardData(int index, float scale = 1, Action<UIRogueLikeRewardItem> action = null,
        GOODSITEM_INFO goodsItem = null, MoneyReward moneyReward = null)
    {
        this.index = index;
        this.goodsItem = goodsItem;
        this.action = action;
        this.moneyReward = moneyReward;
        this.scale = scale;
    }

    public Action<UIRogueLikeRewardItem> GetAction()
    {
        return action;
    }

    public int GetIndex()
    {
        return index;
    }

    public GOODSITEM_INFO GetGoodsInfo()
    {
        return goodsItem;
    }

    public MoneyReward GetMoneyReward()
    {
        return moneyReward;
    }
}

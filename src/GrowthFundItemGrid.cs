/*
 * Creates growth fund rows from a prefab, each with drag-to-scroll support, and orders row data
 * with unclaimed rows first, then by index.
 */
using System.Collections.Generic;
using UnityEngine;
using cylemex;

public class GrowthFundItemGrid : UICustomGrid
{

    protected override UICustomGridItem CreateGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/FundItem");

        GameObject go = GameObject.Instantiate<GameObject>(itemPrefab, transform);

        GrowthFundItem item = go.AddComponent<GrowthFundItem>();
        item.StartInit();
        go.AddComponent<UIDragScrollView>();
        return item;
    }
    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortByState);
    }

    /// <summary>
    /// Sorts by claim flag ascending, then by index: flags {1,0} on indices {0,1} sort to 1, 0.
    /// </summary>
    int SortByState(BaseData x, BaseData y)
    {
        GrowthFundData dataX = (GrowthFundData)x;
        GrowthFundData dataY = (GrowthFundData)y;

        //比较领取状态
        if (dataX.received.CompareTo(dataY.received) != 0)
        {
            return dataX.received.CompareTo(dataY.received);
        }

        return dataX.GetID().CompareTo(dataY.GetID());
    }
}

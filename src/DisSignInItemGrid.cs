/*
 * Creates sign-in rows from a prefab, each with drag-to-scroll support, and orders row data with
 * unclaimed rows first, then by index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DisSignInItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }
    private DisSignInItem AddGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/SignInItem");
        // A missing prefab is only logged; instantiation still follows.
        if (itemPrefab == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'SignInItem'");
        }

        GameObject go = GameObject.Instantiate<GameObject>(itemPrefab, transform);

        DisSignInItem item = go.AddComponent<DisSignInItem>();
        item.StartInit();

        go.AddComponent<UIDragScrollView>();

        return item;
    }

    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortByState);
    }

    /// <summary>
    /// Sorts by claim flag ascending, then by index: flags {1,0,0} on indices {0,1,2} sort to 1, 2,
    /// 0.
    /// </summary>
    int SortByState(BaseData x, BaseData y)
    {
        DisSignInItemData dataX = (DisSignInItemData)x;
        DisSignInItemData dataY = (DisSignInItemData)y;

        //比较领取状态
        if (dataX.received.CompareTo(dataY.received) != 0)
        {
            return dataX.received.CompareTo(dataY.received);
        }

        return dataX.GetID().CompareTo(dataY.GetID());
    }
}

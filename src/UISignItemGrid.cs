using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of the daily sign-in days; each row is the SignInItem prefab with a UISignItem.
/// </summary>
public class UISignItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }

    private UISignItem AddGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/SignInItem");
        if (itemPrefab == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'SignInItem'");
            return null;
        }

        GameObject go = GameObject.Instantiate<GameObject>(itemPrefab, transform);

        UISignItem item = go.AddComponent<UISignItem>();
        item.StartInit();

        go.AddComponent<UIDragScrollView>();

        return item;
    }

    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortByState);
    }

    /// <summary>
    /// Unclaimed days (0) come before claimed ones (1), each group in day order.
    /// </summary>
    int SortByState(BaseData x, BaseData y)
    {
        UISignItemData dataX = (UISignItemData)x;
        UISignItemData dataY = (UISignItemData)y;

        if (dataX.received.CompareTo(dataY.received) != 0)
        {
            return dataX.received.CompareTo(dataY.received);
        }

        return dataX.GetID().CompareTo(dataY.GetID());
    }
}

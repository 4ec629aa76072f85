using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of the level activity's tiers; each row is the LevelActivityItem prefab with a
/// UILevelActivityItem.
/// </summary>
public class UILevelActivityItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }

    private UILevelActivityItem AddGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/LevelActivityItem");
        if (itemPrefab == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'LevelActivityItem'");
            return null;
        }

        GameObject go = GameObject.Instantiate<GameObject>(itemPrefab, transform);

        UILevelActivityItem item = go.AddComponent<UILevelActivityItem>();
        item.StartInit();

        go.AddComponent<UIDragScrollView>();

        return item;
    }

    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortByState);
    }

    /// <summary>
    /// Unclaimed tiers (0) come before claimed ones (1), each group in tier order.
    /// </summary>
    int SortByState(BaseData x, BaseData y)
    {
        UILevelActivityItemData dataX = (UILevelActivityItemData)x;
        UILevelActivityItemData dataY = (UILevelActivityItemData)y;

        if (dataX.received.CompareTo(dataY.received) != 0)
        {
            return dataX.received.CompareTo(dataY.received);
        }

        return dataX.GetID().CompareTo(dataY.GetID());
    }
}

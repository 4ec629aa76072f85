/*
 * Creates rows for the level ranking grid. Each time the grid asks for an item, the row prefab is
 * loaded, instantiated under the grid, and given a level-rank item component that is then
 * initialized.
 */
using System;
using UnityEngine;

public class StartLevelRankActivityGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }

    UIStartLevelRankActivityItem AddGridItem()
    {
        GameObject popupObj = ResourcesLoader.Load<GameObject>("ActivityPanel/StartLevelRankActivityItem");
        if (popupObj == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'StartLevelRankActivityItem'");
        }

        // Parenting to the grid transform keeps the new row inside the grid.
        GameObject curPopup = UnityEngine.Object.Instantiate<GameObject>(popupObj, transform);
        UIStartLevelRankActivityItem gridItem = curPopup.AddComponent<UIStartLevelRankActivityItem>();
        gridItem.StartInit();
        return gridItem;
    }
}

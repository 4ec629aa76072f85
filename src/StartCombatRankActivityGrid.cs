/*
 * Creates the fight-rank grid's rows. When the grid asks for a new item, this loads the row
 * prefab, instantiates it under the grid and attaches an item component that is initialized as a
 * regular row, not the player's own row.
 */
using System;
using UnityEngine;

public class StartCombatRankActivityGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }

    UIStartCombatRankActivityItem AddGridItem()
    {
        GameObject popupObj = ResourcesLoader.Load<GameObject>("ActivityPanel/StartCombatRankActivityItem");
        if (popupObj == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'LevelActivityItem'");
        }

        // Instantiating with the grid transform as parent places the row inside the grid.
        GameObject curPopup = UnityEngine.Object.Instantiate<GameObject>(popupObj, transform);
        UIStartCombatRankActivityItem gridItem = curPopup.AddComponent<UIStartCombatRankActivityItem>();
        gridItem.StartInit();
        return gridItem;
    }

}

/*
 * Supplies the grid with its items by loading the activity button prefab, instantiating it under
 * this grid's transform, attaching an ActivityBtnItem and running its StartInit before returning
 * it.
 */
using UnityEngine;

public class ActivityBtnGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }


    ActivityBtnItem AddGridItem()
    {
        GameObject itemPrefab = ResourcesLoader.Load<GameObject>("ActivityPanel/ActivityItemBtn");
        if (itemPrefab == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'ActivityItemBtn'");
        }

        GameObject itemObj = GameObject.Instantiate<GameObject>(itemPrefab, transform);
        ActivityBtnItem gridItem = itemObj.AddComponent<ActivityBtnItem>();
        gridItem.StartInit();
        return gridItem;
    }
}

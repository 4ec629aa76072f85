/*
 * Builds grid cells by loading the RunePanel/UIRuneShowItem prefab, instantiating it under this
 * grid, attaching UIRuneInfoItem and a UIDragScrollView when missing, then calling Init.
 */
using UnityEngine;

/// <summary>
/// 动态表格
/// </summary>
public class UIRuneInfoItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject go = ResourcesLoader.Load<GameObject>("RunePanel/UIRuneShowItem");
       
        if (go == null)
        {
            // A prefab that fails to load yields no cell.
            return null;
        }

        GameObject _gridItem = GameObject.Instantiate(go, transform);
        UIRuneInfoItem startLevelGridItem = _gridItem.AddComponent<UIRuneInfoItem>();

        if (!_gridItem.GetComponent<UIDragScrollView>())
        {
            _gridItem.AddComponent<UIDragScrollView>();
        }

        startLevelGridItem.Init(_gridItem);
     
        return startLevelGridItem;
    }
}

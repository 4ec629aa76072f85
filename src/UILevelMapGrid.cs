/*
 * Custom grid whose items are LevelMapItem prefab instances parented to the grid, each with an
 * initialised UILevelMapItem. The prefab is loaded once and cached, and if it cannot be loaded no
 * item is made.
 */
using UnityEngine;

/// <summary>
/// 关卡icon网格
/// </summary>

    public class UILevelMapGrid : UICustomGrid
    {
    GameObject prefabs;
    protected override UICustomGridItem CreateGridItem()
    {
        if (prefabs == null)
        {
            prefabs = ResourcesLoader.Load<GameObject>("MapPanel/LevelMapItem");
        }
        if (prefabs == null)
        {
            return null;
        }
        GameObject go = GameObject.Instantiate(prefabs, transform);
        UILevelMapItem item = go.AddComponent<UILevelMapItem>();
        // StartInit must run here, before the grid calls Refresh, because Refresh uses the widgets
        // and dictionaries that StartInit sets up.
        item.StartInit();
        return item;
    }
}

/*
 * Grid that builds each cell by loading the DrawCard/NBCardDes prefab, adding it as a child,
 * attaching NBCardDesItem and initialising it. If the prefab fails to load, it returns null.
 */
using UnityEngine;

public class NBCardDesGrid : UICustomGrid
{

    protected override UICustomGridItem CreateGridItem()
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("DrawCard/NBCardDes");
        if (obj == null)
        {
            return null;
        }
        GameObject obj2 = NGUITools.AddChild(gameObject, obj);
        NBCardDesItem item = obj2.AddComponent<NBCardDesItem>();
        item.StartInit();
        return item;
    }
}

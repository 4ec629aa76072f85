using UnityEngine;

/// <summary>
/// A grid of hero cards: each CommonHeroData is drawn by a CommonHeroItem made from
/// Prefabs/CommonHeroItem; a drag that starts on a card scrolls the list behind it.
/// </summary>
public class CommonHeroGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("Prefabs/CommonHeroItem");
        if (prefab == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/CommonHeroItem error");
            return null;
        }
        GameObject itemObj = NGUITools.AddChild(gameObject, prefab);
        itemObj.name = "CommonHeroItem";
        CommonHeroItem item = itemObj.AddComponent<CommonHeroItem>();
        item.InitObject();
        UIDragScrollView drag = itemObj.AddComponent<UIDragScrollView>();
        if (bgScrollView != null)
        {
            drag.scrollView = bgScrollView.scrollView;
        }
        return item;
    }
}

using UnityEngine;

/// <summary>
/// A row of hero detail pages (UIHeroDetailsItem, prefab HeroPanel/UIHeroDetailsItem), one per
/// UIHeroDetailsItemData; HeroBagManager refreshes the page of a hero whose data changed.
/// </summary>
public class UIHeroDetailsItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroDetailsItem");
        if (prefab == null)
        {
            return null;
        }
        GameObject itemObj = NGUITools.AddChild(gameObject, prefab);
        UIHeroDetailsItem item = itemObj.GetComponent<UIHeroDetailsItem>();
        if (item == null)
        {
            item = itemObj.AddComponent<UIHeroDetailsItem>();
        }
        return item;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero list of the hero bag, the devour screen and its material pick: UICommonHeroData drawn
/// by UICommonHeroItem cards made from Prefabs/UICommonHeroItem, kept in the order the screen built
/// them (their index). A drag that starts on a card scrolls the list behind it.
/// </summary>
public class UICommonHeroItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("Prefabs/UICommonHeroItem");
        if (prefab == null)
        {
            Debug.LogError("ResourcesLoader.Load Prefabs/UICommonHeroItem error");
            return null;
        }
        GameObject itemObj = NGUITools.AddChild(gameObject, prefab);
        UICommonHeroItem item = itemObj.AddComponent<UICommonHeroItem>();
        item.InitObject();
        UIDragScrollView drag = itemObj.AddComponent<UIDragScrollView>();
        if (bgScrollView != null)
        {
            drag.scrollView = bgScrollView.scrollView;
        }
        return item;
    }

    protected override void Sort(List<BaseData> list)
    {
        list.Sort((x, y) => ((UICommonHeroData)x).index.CompareTo(((UICommonHeroData)y).index));
    }
}

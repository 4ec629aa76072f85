/*
 * Creates grid rows by cloning the buff item prefab under this grid.
 */
using UnityEngine;

public class GuildBuffInfoGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject item = ResourcesLoader.Load<GameObject>("GuildPanel/GuildBuffInfoItem");
        GameObject go = Instantiate(item, transform);
        GuildBuffInfoItem tab = go.AddComponent<GuildBuffInfoItem>();
        // Caches child widgets, which Refresh needs before it runs.
        tab.StartInit();
        return tab;
    }
}

/*
 * Builds each row from the GuildPanel/GuildTaskItem prefab with drag-scrolling added. The Sort
 * override is empty, so this grid does no reordering of its own.
 */
using System;
using System.Collections.Generic;
using CMD_PVPServer;
using UnityEngine;

public class GuildTaskGrid : UICustomGrid
{
	protected override UICustomGridItem CreateGridItem()
	{
		GameObject itemPrefab = ResourcesLoader.Load<GameObject>("GuildPanel/GuildTaskItem");
		GameObject item = UnityEngine.Object.Instantiate(itemPrefab, transform);
	    item.AddComponent<UIDragScrollView>();
		GuildTaskItem scrollItem = item.AddComponent<GuildTaskItem>();
		// Widgets must be bound before the grid calls Refresh.
		scrollItem.StartInit();
		return scrollItem;
	}

    protected override void Sort(List<BaseData> list)
    {
    }
}

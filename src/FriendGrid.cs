/*
 * Grid of friend rows that builds each row from the FriendItem prefab and makes it draggable and
 * ready before use.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject goRescObj = ResourcesLoader.Load<GameObject>("FriendChatPanel/FriendItem");
        if (goRescObj == null)
        {
            return null;
        }
        GameObject item = Instantiate(goRescObj, transform);
        UIDragScrollView uiDrag = item.AddComponent<UIDragScrollView>();
        FriendItem logic = item.AddComponent<FriendItem>();
        // Runs here so the row's child references are set before any Refresh.
        logic.StartInit();
        return logic;
    }
    protected override void Sort(List<BaseData> list)
    {
    }
}

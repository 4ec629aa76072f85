/*
 * Fills the festival materials list. Each new cell instantiates the FestivalMaterialsGetItem
 * prefab under the grid and gets a UIFestivalMaterialsItem, set up through StartInit, plus
 * drag-to-scroll; rows are ordered by received state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cylemex;

public class UIFestivalMaterialsItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }
    private UIFestivalMaterialsItem AddGridItem()
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalMaterialsGetItem");

        if (obj == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'FestivalMaterialsGetItem'");
        }
        obj = GameObject.Instantiate<GameObject>(obj, transform);

        UIFestivalMaterialsItem item = obj.AddComponent<UIFestivalMaterialsItem>();
        item.StartInit();
        obj.AddComponent<UIDragScrollView>();

        return item;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="list"></param>
    protected override void Sort(List<BaseData> list)
    {
        list.Sort(SortInfo);
    }
    private int SortInfo(BaseData x, BaseData y)
    {
        UIFestivalMaterialsItemData xx = (UIFestivalMaterialsItemData)x;
        UIFestivalMaterialsItemData yy = (UIFestivalMaterialsItemData)y;

        // Sorted ascending by received, so claimable rows (0) come first, then 1, then claimed
        // rows (2).
        return xx.received.CompareTo(yy.received);
    }
}

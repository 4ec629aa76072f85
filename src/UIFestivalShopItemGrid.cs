/*
 * Fills the festival shop list with UIFestivalShopItem cells built from the FestivalShopBuyItem
 * prefab, and orders the data so rows whose received value is 10 sit below all others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cylemex;

public class UIFestivalShopItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        return AddGridItem();
    }
    private UICustomGridItem AddGridItem()
    {

        GameObject obj = ResourcesLoader.Load<GameObject>("ActivityPanel/FestivalShopBuyItem");

        if (obj == null)
        {
            Debug.LogErrorFormat("Load Prefabs Error ...'FestivalShopBuyItem'");
        }
        obj = GameObject.Instantiate<GameObject>(obj, transform);

        UIFestivalShopItem item = obj.AddComponent<UIFestivalShopItem>();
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
        UIFestivalShopItemData xx = (UIFestivalShopItemData)x;
        UIFestivalShopItemData yy = (UIFestivalShopItemData)y;

        if (RefreshInfo(xx.received).CompareTo(RefreshInfo(yy.received)) != 0)
        {
            return RefreshInfo(xx.received).CompareTo(RefreshInfo(yy.received));
        }

         // Ties, which include all rows not at 10, fall back to GetID ascending; for example (id
         // 1, 10), (id 4, 3) and (id 2, 0) sort as 2, 4, 1.
         return xx.GetID().CompareTo(yy.GetID());

    }


   /// <summary>
   /// Maps received to a two-level sort key: 10 becomes 1 and any other value becomes 0.
   /// </summary>
   private int RefreshInfo(uint count)
    {
        int _count = 0;

        if(count == 10)
        {
            _count=1;
        }
        else
        {
            _count=0;
        }
        return _count;
    }
}

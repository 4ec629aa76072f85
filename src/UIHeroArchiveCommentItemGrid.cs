/*
 * Grid for the comment list. It creates one comment item from its prefab for each visible row and
 * can reorder its data so the first three entries stay in place while the rest are sorted newest
 * first by comment timestamp.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIHeroArchiveCommentItemGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject prefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroArchiveCommentItem");
        if (prefab == null)
        {
            return null;
        }

        GameObject go = GameObject.Instantiate<GameObject>(prefab, transform);
        UIHeroArchiveCommentItem item = go.AddComponent<UIHeroArchiveCommentItem>();
        // A row gets a drag forwarder if the prefab has none, so dragging on a row still scrolls
        // the list.
        if (!go.GetComponent<UIDragScrollView>())
        {
            go.AddComponent<UIDragScrollView>();
        }
        item.Init(go);

        return item;
    }

    public void SortInfo(List<BaseData> list)
    {
        // Sorts only when there are five or more entries. For example, with six entries, entries 3
        // to 5 are sorted by comment_ts in descending order and written back into the same slots.
        if (list.Count > 4)
        {
            List<BaseData> retlist = new List<BaseData>();
            for (int i = 3; i < list.Count; i++)
            {
                retlist.Add(list[i]);
            }
            retlist.Sort(delegate (BaseData x, BaseData y)
            {
                UIHeroArchiveCommentItemData xp = (UIHeroArchiveCommentItemData)x;
                UIHeroArchiveCommentItemData yp = (UIHeroArchiveCommentItemData)y;

                return -xp.GetData.comment_ts.CompareTo(yp.GetData.comment_ts);
            });

            for (int i = 0; i < retlist.Count; i++)
            {
                list[i + 3] = (BaseData)retlist[i];
            }
        }
    }
}

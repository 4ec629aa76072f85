/*
 * Grid of hero chip compose cells. CreateGridItem adds each cell from the prefab with drag-scroll
 * support, and GroupActivite marks one record as selected by its id.
 */
using UnityEngine;

public class HeroChipComposeGrid : UICustomGrid
{
    protected override UICustomGridItem CreateGridItem()
    {
        GameObject obj = ResourcesLoader.Load<GameObject>("ItemBag/HeroCompose");
        GameObject gridItemObj = NGUITools.AddChild(gameObject, obj);
        HeroChipComposeItem gridItem = gridItemObj.AddComponent<HeroChipComposeItem>();
        gridItem.StartInit();
        gridItemObj.AddComponent<UIDragScrollView>();
        return gridItem;
    }
    public void GroupActivite(ulong id)
    {
        // Marks only the record whose GetID matches as selected, then reapplies each live cell's
        // highlight from its bound heroData. Records without a live cell keep the right state for
        // when a cell is reused.
        for (int i = 0; i < mDatas.Count; i++)
        {
            HeroChipComposeData item = (HeroChipComposeData)mDatas[i];
            if (mDatas[i].GetID() == id)
            {
                item.isSelect = true;
            }
            else 
            {
                item.isSelect = false;
            }
        }
        HeroChipComposeItem[] items = transform.GetComponentsInChildren<HeroChipComposeItem>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetHighLight(items[i].heroData.isSelect);
        }
    }

}

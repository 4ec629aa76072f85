using System.Collections.Generic;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The hero list of GUICombatSelectPanel: one GUICombatSelectItem (prefab
/// CombatPanel/GUICombatSelectItem) per owned hero. The panel's tabs set type (0 level, 1 quality,
/// 2 career, 3 race) and subType (the quality, career or race shown); ConstraintSort moves the
/// heroes that do not match into mDeletData and sorts the rest the way the hero bag sorts that
/// tab, and ReAddDelete brings the moved ones back before the next filter. A tap on an item is
/// handed to OnIconClickEvent.
/// </summary>
public class GUICombatSelectGrid : UICustomGrid
{
    public delegate void IconClickEvent(GUICombatSelectItem item);

    public IconClickEvent OnIconClickEvent;

    /// <summary>
    /// The tab: 0 level, 1 quality, 2 career, 3 race.
    /// </summary>
    public int type = 0;
    /// <summary>
    /// The quality (HERO_INFO.order), career or race the tab shows; the level tab shows all.
    /// </summary>
    public int subType = 1;
    /// <summary>
    /// The heroes the current tab hides. The select panel keeps their marks up to date too, so
    /// they come back right.
    /// </summary>
    public List<CombatSelectItemData> mDeletData = new List<CombatSelectItemData>();

    private GameObject itemPrefab;

    /// <summary>
    /// Puts the heroes the last filter hid back into the list.
    /// </summary>
    public void ReAddDelete()
    {
        for (int i = 0; i < mDeletData.Count; i++)
        {
            mDatas.Add(mDeletData[i]);
        }
        mDeletData.Clear();
    }

    /// <summary>
    /// Hides the heroes that do not match type and subType (moved to mDeletData) and sorts the
    /// rest. Example: type 2, subType 3 keeps the heroes of career 3.
    /// </summary>
    public void ConstraintSort()
    {
        if (type != 0)
        {
            for (int i = mDatas.Count - 1; i >= 0; i--)
            {
                CombatSelectItemData data = (CombatSelectItemData)mDatas[i];
                if (!IsMatch(data))
                {
                    mDeletData.Add(data);
                    mDatas.RemoveAt(i);
                }
            }
        }
        Sort(mDatas);
    }

    protected override UICustomGridItem CreateGridItem()
    {
        if (itemPrefab == null)
        {
            itemPrefab = ResourcesLoader.Load<GameObject>("CombatPanel/GUICombatSelectItem");
            if (itemPrefab == null)
            {
                Debug.LogError("ResourcesLoader.Load CombatPanel/GUICombatSelectItem error");
                return null;
            }
        }
        GameObject itemObj = NGUITools.AddChild(gameObject, itemPrefab);
        GUICombatSelectItem item = itemObj.GetComponent<GUICombatSelectItem>();
        if (item == null)
        {
            item = itemObj.AddComponent<GUICombatSelectItem>();
        }
        // Drags that start on an item move the list, as they do on the background.
        if (bgScrollView != null)
        {
            UIDragScrollView drag = itemObj.GetComponent<UIDragScrollView>();
            if (drag == null)
            {
                drag = itemObj.AddComponent<UIDragScrollView>();
            }
            drag.scrollView = bgScrollView.scrollView;
        }
        UIEventListener.Get(itemObj).onClick = (GameObject go) =>
        {
            if (OnIconClickEvent != null)
            {
                OnIconClickEvent(item);
            }
        };
        return item;
    }

    private bool IsMatch(CombatSelectItemData data)
    {
        if (data.heroInfo == null)
        {
            return false;
        }
        switch (type)
        {
            case 1:
                return data.heroInfo.order == subType;
            case 2:
                return data.heroInfo.career == subType;
            case 3:
                return data.heroInfo.race == subType;
            default:
                return true;
        }
    }

    /// <summary>
    /// Orders the shown heroes as the hero bag orders the same tab (HeroBagManager.SortHeroList):
    /// level first on the level and race tabs, quality first on the others.
    /// </summary>
    protected override void Sort(List<BaseData> list)
    {
        HeroSelectType selectType;
        switch (type)
        {
            case 1:
                selectType = HeroSelectType.Quality;
                break;
            case 2:
                selectType = HeroSelectType.Profession;
                break;
            case 3:
                selectType = HeroSelectType.Function;
                break;
            default:
                selectType = HeroSelectType.Level;
                break;
        }
        List<msgHeroInfo> heroList = new List<msgHeroInfo>();
        Dictionary<msgHeroInfo, BaseData> dataDic = new Dictionary<msgHeroInfo, BaseData>();
        for (int i = 0; i < mDatas.Count; i++)
        {
            CombatSelectItemData data = (CombatSelectItemData)mDatas[i];
            // Heroes missing from the table cannot be compared; they keep to the end.
            if (data.heroInfo == null || dataDic.ContainsKey(data.heroHeadInfo))
            {
                continue;
            }
            heroList.Add(data.heroHeadInfo);
            dataDic.Add(data.heroHeadInfo, data);
        }
        MainCtroller._instance.heroBagManager.SortHeroList(heroList, selectType);

        List<BaseData> sorted = new List<BaseData>();
        for (int i = 0; i < heroList.Count; i++)
        {
            sorted.Add(dataDic[heroList[i]]);
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (!sorted.Contains(mDatas[i]))
            {
                sorted.Add(mDatas[i]);
            }
        }
        mDatas.Clear();
        mDatas.AddRange(sorted);
    }
}

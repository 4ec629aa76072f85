using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list widget of most screens. The screen adds its data (BaseData) and the grid shows each
/// in an item that its subclass creates (CreateGridItem), laid out in cells along the scroll
/// direction: Vertical fills rows of maxPerLine items downwards, Horizontal fills columns of
/// maxPerLine items to the right (0: one line), starting at xOffset/yOffset.
/// Reposition sorts the data (Sort), gives each data an item, and refreshes the items; items left
/// over are hidden and kept for reuse.
/// </summary>
public class UICustomGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public float xOffset = 0f;
    public float yOffset = 0f;
    public float gapWidth = 0f;
    public float gapHeight = 0f;
    public UIDragScrollView bgScrollView;
    public UIScrollView.DragEffect mDragEffect = UIScrollView.DragEffect.MomentumAndSpring;
    public bool repositionNow = false;

    public List<BaseData> mDatas = new List<BaseData>();
    protected List<UICustomGridItem> mItems = new List<UICustomGridItem>();

    protected virtual UICustomGridItem CreateGridItem()
    {
        return null;
    }

    protected virtual void Sort(List<BaseData> list)
    {
    }

    public void AddData(BaseData data)
    {
        mDatas.Add(data);
        ShowData(mDatas.Count - 1);
    }

    public void RemoveData(ulong id)
    {
        mDatas.RemoveAll(d => d.GetID() == id);
        Reposition();
    }

    public void ClearData()
    {
        mDatas.Clear();
        for (int i = 0; i < mItems.Count; i++)
        {
            if (mItems[i] != null)
            {
                mItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the items, so the next data get new ones.
    /// </summary>
    public void ClearGridItem()
    {
        for (int i = 0; i < mItems.Count; i++)
        {
            if (mItems[i] != null)
            {
                NGUITools.Destroy(mItems[i].gameObject);
            }
        }
        mItems.Clear();
    }

    public BaseData GetData(ulong id)
    {
        return mDatas.Find(d => d.GetID() == id);
    }

    /// <summary>
    /// Puts data in the place of the data with that id and shows it again.
    /// </summary>
    public void RefreshData(ulong id, BaseData data, bool refresh = true)
    {
        int index = mDatas.FindIndex(d => d.GetID() == id);
        if (index < 0)
        {
            return;
        }
        mDatas[index] = data;
        if (refresh)
        {
            ShowData(index);
        }
    }

    /// <summary>
    /// With resetPosition the scroll view goes back to the start.
    /// </summary>
    public void Reposition(bool isSort = true, bool resetPosition = false)
    {
        repositionNow = false;
        if (isSort)
        {
            Sort(mDatas);
        }
        if (resetPosition)
        {
            SetDragAmount(0f, 0f);
        }
        for (int i = 0; i < mDatas.Count; i++)
        {
            ShowData(i);
        }
        for (int i = mDatas.Count; i < mItems.Count; i++)
        {
            if (mItems[i] != null)
            {
                mItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Lays the items out again and brings the data with that id into view.
    /// </summary>
    public void SetFocus(ulong id, float time = 0f)
    {
        Reposition();
        int index = mDatas.FindIndex(d => d.GetID() == id);
        UIScrollView scrollView = GetComponentInParent<UIScrollView>();
        if (index < 0 || scrollView == null)
        {
            return;
        }
        Vector3 cell = CellPosition(index);
        scrollView.transform.localPosition = new Vector3(-cell.x + xOffset, -cell.y - yOffset, 0f);
    }

    public void SetFocus()
    {
        SetFocusFirst();
    }

    public void SetFocusFirst()
    {
        if (mDatas.Count > 0)
        {
            SetFocus(mDatas[0].GetID());
        }
    }

    public void SetDragAmount(float x, float y = 0f, bool updateScrollbars = false)
    {
        UIScrollView scrollView = GetComponentInParent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.SetDragAmount(x, y, updateScrollbars);
        }
    }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    private void ShowData(int index)
    {
        while (mItems.Count <= index)
        {
            mItems.Add(null);
        }
        UICustomGridItem item = mItems[index];
        if (item == null)
        {
            item = CreateGridItem();
            mItems[index] = item;
            if (item == null)
            {
                return;
            }
        }
        item.gameObject.SetActive(true);
        item.transform.localPosition = CellPosition(index);
        mDatas[index].go = item.gameObject;
        item.Refresh(mDatas[index]);
    }

    private Vector3 CellPosition(int index)
    {
        int line = maxPerLine > 0 ? index / maxPerLine : 0;
        int place = maxPerLine > 0 ? index % maxPerLine : index;
        int column = arrangement == Arrangement.Vertical ? place : line;
        int row = arrangement == Arrangement.Vertical ? line : place;
        return new Vector3(xOffset + column * (cellWidth + gapWidth), -(yOffset + row * (cellHeight + gapHeight)), 0f);
    }
}

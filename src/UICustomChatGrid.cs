using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list widget of the chat window: like UICustomGrid, but its rows differ in height. The
/// screen adds its data (BaseData) and the grid shows each in a row that its subclass creates
/// (CreateGridItem). A row is cellHeight high plus what the row reports for its data
/// (UICustomChatGridItem.CalculateSize), and rows are gapHeight apart.
/// Vertical fills lines of maxPerLine rows downwards, a line as high as its highest row;
/// Horizontal fills columns of maxPerLine rows (0: one line), each column cellWidth wide.
/// A row's position is its top left corner. Rows left over are hidden and kept for reuse.
/// </summary>
public class UICustomChatGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Vertical;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public float gapHeight = 0f;
    /// <summary>
    /// The drag area behind the list; Reposition points it at the list's scroll view, so a drag
    /// on the background scrolls the rows.
    /// </summary>
    public UIDragScrollView bgScrollView;

    protected List<BaseData> mDatas = new List<BaseData>();
    protected List<UICustomChatGridItem> mItems = new List<UICustomChatGridItem>();
    /// <summary>
    /// Height of the row of each data, filled when the row is shown.
    /// </summary>
    private List<float> mHeights = new List<float>();

    protected virtual UICustomChatGridItem CreateGridItem()
    {
        return null;
    }

    /// <summary>
    /// Adds data after the others and shows it at once below (or beside) the rows before it.
    /// </summary>
    public void AddData(BaseData data)
    {
        mDatas.Add(data);
        ShowData(mDatas.Count - 1);
    }

    /// <summary>
    /// Forgets the data and hides every row; the rows stay for the next data.
    /// </summary>
    public void ClearData()
    {
        mDatas.Clear();
        mHeights.Clear();
        for (int i = 0; i < mItems.Count; i++)
        {
            if (mItems[i] != null)
            {
                mItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys the rows, so the next data get new ones.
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

    /// <summary>
    /// Shows every data again in order, measuring each row anew, and hides the rows left over.
    /// With resetPosition the scroll view goes back to its start, where the first data are.
    /// </summary>
    public void Reposition(bool resetPosition)
    {
        mHeights.Clear();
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
        UIScrollView scrollView = GetComponentInParent<UIScrollView>();
        if (scrollView == null)
        {
            return;
        }
        if (bgScrollView != null)
        {
            bgScrollView.scrollView = scrollView;
        }
        if (resetPosition)
        {
            scrollView.ResetPosition();
        }
    }

    private void ShowData(int index)
    {
        while (mItems.Count <= index)
        {
            mItems.Add(null);
        }
        UICustomChatGridItem item = mItems[index];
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
        mDatas[index].go = item.gameObject;
        item.Refresh(mDatas[index]);
        float extra = Mathf.Max(0f, item.CalculateSize(mDatas[index]));
        while (mHeights.Count <= index)
        {
            mHeights.Add(cellHeight);
        }
        mHeights[index] = cellHeight + extra;
        item.transform.localPosition = RowPosition(index);
    }

    /// <summary>
    /// Top left corner of the row of data index, from the heights of the rows before it.
    /// </summary>
    private Vector3 RowPosition(int index)
    {
        int perLine = maxPerLine > 0 ? maxPerLine : int.MaxValue;
        int line = index / perLine;
        int place = index % perLine;
        float y = 0f;
        if (arrangement == Arrangement.Vertical)
        {
            // Lines before this one, each as high as its highest row.
            for (int l = 0; l < line; l++)
            {
                float lineHeight = 0f;
                for (int i = l * perLine; i < (l + 1) * perLine && i < mHeights.Count; i++)
                {
                    lineHeight = Mathf.Max(lineHeight, mHeights[i]);
                }
                y += lineHeight + gapHeight;
            }
            return new Vector3(place * cellWidth, -y, 0f);
        }
        // Rows above this one in its column.
        for (int i = line * perLine; i < index; i++)
        {
            y += mHeights[i] + gapHeight;
        }
        return new Vector3(line * cellWidth, -y, 0f);
    }
}

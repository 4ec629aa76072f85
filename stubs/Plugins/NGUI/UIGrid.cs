// Stand-in for NGUI's layout containers: UIGrid puts its children in cells of a fixed size, row
// by row (or column by column); UITable puts them in rows and columns sized by their widgets.
// Both lay out on Start, on Reposition(), and in the Update after repositionNow is set, then call
// onReposition.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly;
    public bool hideInactive = true;
    public bool repositionNow;

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    void Start()
    {
        repositionNow = false;
        Reposition();
    }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    // The children that take a cell (the active ones when hideInactive), in layout order.
    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        foreach (Transform child in transform)
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        switch (sorting)
        {
            case Sorting.Alphabetic: return Sort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
            case Sorting.Horizontal: return Sort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
            case Sorting.Vertical: return Sort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
            case Sorting.Custom: return onCustomSort != null ? Sort(list, onCustomSort) : list;
            default: return list;
        }
    }

    static List<Transform> Sort(List<Transform> list, Comparison<Transform> comparison)
    {
        return list.OrderBy(t => t, Comparer<Transform>.Create(comparison)).ToList();
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        if (trans.parent != transform) trans.SetParent(transform, false);
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int count = list.Count;
        int perLine = maxPerLine > 0 ? maxPerLine : int.MaxValue;
        int lines = count == 0 ? 0 : (count - 1) / perLine + 1;
        int inLine = Math.Min(count, perLine);
        int cols = arrangement == Arrangement.Horizontal ? inLine : lines;
        int rows = arrangement == Arrangement.Horizontal ? lines : inLine;

        // The pivot picks which point of the cells' extent sits at the grid's position.
        int p = (int)pivot;
        float shiftX = Math.Max(cols - 1, 0) * cellWidth * ((p % 3) * 0.5f);
        float shiftY = -Math.Max(rows - 1, 0) * cellHeight * ((p / 3) * 0.5f);

        for (int i = 0; i < count; i++)
        {
            int along = i % perLine, across = i / perLine;
            int col = arrangement == Arrangement.Horizontal ? along : across;
            int row = arrangement == Arrangement.Horizontal ? across : along;
            Transform t = list[i];
            t.localPosition = new Vector3(col * cellWidth - shiftX, -row * cellHeight - shiftY, t.localPosition.z);
        }
        if (onReposition != null) onReposition();
    }
}

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public int columns = 1;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    public OnReposition onReposition;

    void Start()
    {
        repositionNow = false;
        Reposition();
    }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    // The active children are laid out. Each child's widgets give its size; a column is as wide as its widest child, a row as high
    // as its highest one, with padding around each cell. The first cell's top left corner is at
    // the table's position.
    public void Reposition()
    {
        var list = new List<Transform>();
        foreach (Transform child in transform)
            if (child.gameObject.activeSelf) list.Add(child);
        int count = list.Count;
        int perRow = columns > 0 ? columns : Math.Max(count, 1);
        var min = new Vector2[count];
        var max = new Vector2[count];
        var colWidth = new float[perRow];
        var rowHeight = new float[count / perRow + 1];
        for (int i = 0; i < count; i++)
        {
            if (!UIWidget.Bounds(list[i], list[i], out min[i], out max[i])) { min[i] = Vector2.zero; max[i] = Vector2.zero; }
            colWidth[i % perRow] = Math.Max(colWidth[i % perRow], max[i].x - min[i].x);
            rowHeight[i / perRow] = Math.Max(rowHeight[i / perRow], max[i].y - min[i].y);
        }
        float y = 0f;
        for (int i = 0; i < count; i++)
        {
            int col = i % perRow, row = i / perRow;
            if (col == 0 && row > 0) y += rowHeight[row - 1] + padding.y * 2f;
            float x = padding.x;
            for (int c = 0; c < col; c++) x += colWidth[c] + padding.x * 2f;
            Transform t = list[i];
            t.localPosition = new Vector3(x - min[i].x, -(y + padding.y) - max[i].y, t.localPosition.z);
        }
        if (onReposition != null) onReposition();
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A long list in a scroll view drawn with only as many rows as the view shows: it sits on the
/// object holding the UIScrollView and its UIPanel, and child 0 is the content the rows go under.
/// The cells run left to right, maxPerLine to a line, lines top to bottom. When the view scrolls
/// to other lines, the same row objects move there and are filled again with their new data, so
/// an IItemObj must redraw (and rebind) a row completely each time.
/// </summary>
public class UIScrollViewLoop : MonoBehaviour
{
    public delegate void DelegateHandle(GameObject obj, object _data);

    [SerializeField] int maxPerLine = 5;
    [SerializeField] float cellWidth = 120f;
    [SerializeField] float cellHeight = 120f;

    DelegateHandle handle;
    List<object> datas = new List<object>();
    List<GameObject> items = new List<GameObject>();
    Transform content;
    UIPanel panel;
    /// <summary>
    /// The line the first row shows; -1 until the rows are filled.
    /// </summary>
    int firstLine = -1;

    /// <summary>
    /// 初始化列表
    /// </summary>
    /// <param name="prefab">行预设体</param>
    /// <param name="data">数据</param>
    /// <param name="itemObj">调用接口</param>
    public void Init(GameObject prefab, List<object> data, IItemObj itemObj)
    {
        // Any null argument leaves the list as it was.
        if (prefab == null || data == null || itemObj == null)
        {
            return;
        }
        content = transform.GetChild(0);
        panel = GetComponent<UIPanel>();

        // The rows of the previous list go first, so a new Init replaces the list.
        NGUITools.DestroyChildren(content);
        items.Clear();
        datas = data;
        handle = itemObj.OnShowItem;

        int rowCount = Mathf.Min(datas.Count, VisibleLines() * PerLine());
        for (int i = 0; i < rowCount; i++)
        {
            items.Add(NGUITools.AddChild(content.gameObject, prefab));
        }
        firstLine = -1;
        ShowFrom(FirstVisibleLine());
    }

    void LateUpdate()
    {
        if (handle == null || items.Count == 0 || content == null)
        {
            return;
        }
        int line = ClampLine(FirstVisibleLine());
        if (line != firstLine)
        {
            ShowFrom(line);
        }
    }

    /// <summary>
    /// Puts the rows on the lines from line on and fills each with its data; rows past the end of
    /// the data are hidden.
    /// </summary>
    void ShowFrom(int line)
    {
        firstLine = ClampLine(line);
        int perLine = PerLine();
        for (int i = 0; i < items.Count; i++)
        {
            int index = firstLine * perLine + i;
            GameObject row = items[i];
            if (index >= datas.Count)
            {
                row.SetActive(false);
                continue;
            }
            row.SetActive(true);
            row.transform.localPosition = new Vector3((index % perLine) * cellWidth, -(index / perLine) * cellHeight, 0f);
            if (handle != null)
            {
                handle(row, datas[index]);
            }
        }
    }

    int PerLine()
    {
        return maxPerLine > 0 ? maxPerLine : 1;
    }

    /// <summary>
    /// Lines the view can show at once, plus one for a line partly scrolled in.
    /// </summary>
    int VisibleLines()
    {
        Vector4 view = panel != null ? panel.finalClipRegion : new Vector4(0f, 0f, 0f, cellHeight);
        return Mathf.CeilToInt(view.w / cellHeight) + 1;
    }

    /// <summary>
    /// The first line whose cell reaches below the top of the view, from where the content now
    /// stands in the panel (line 0 centred on the content's origin).
    /// </summary>
    int FirstVisibleLine()
    {
        if (panel == null)
        {
            return 0;
        }
        Vector4 view = panel.finalClipRegion;
        float viewTop = view.y + view.w * 0.5f;
        float contentY = content.localPosition.y;
        return Mathf.FloorToInt((contentY - cellHeight * 0.5f - viewTop) / cellHeight) + 1;
    }

    int ClampLine(int line)
    {
        int perLine = PerLine();
        int totalLines = (datas.Count + perLine - 1) / perLine;
        int rowLines = (items.Count + perLine - 1) / perLine;
        int maxLine = Mathf.Max(0, totalLines - rowLines);
        return Mathf.Clamp(line, 0, maxLine);
    }

    /// <summary>
    /// Fills a row object with one element of the data.
    /// </summary>
    public interface IItemObj
    {
        void OnShowItem(GameObject obj, object _data);
    }
}

using UnityEngine;

/// <summary>
/// One item of a UICustomGrid: the grid hands it the data it shows through Refresh.
/// </summary>
public class UICustomGridItem : MonoBehaviour
{
    public virtual void Refresh(object data)
    {
    }

    /// <summary>
    /// Shows the data again even where Refresh would skip data it already shows.
    /// </summary>
    public virtual void ForceRefresh(object data)
    {
        Refresh(data);
    }
}

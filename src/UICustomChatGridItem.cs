using UnityEngine;

/// <summary>
/// One row of a UICustomChatGrid. The grid hands it its data through Refresh, then asks
/// CalculateSize how much the row grows beyond the grid's cell for that data.
/// </summary>
public class UICustomChatGridItem : MonoBehaviour
{
    public virtual void Refresh(object data)
    {
    }

    /// <summary>
    /// Extra height the row needs for data on top of the grid's cellHeight; 0 for a row of one
    /// cell. The grid calls it right after Refresh with the same data.
    /// </summary>
    public virtual float CalculateSize(object data)
    {
        return 0f;
    }
}

using UnityEngine;

/// <summary>
/// The data behind one item of a UICustomGrid. go is the item object that shows it, set by the
/// grid when it refreshes the item.
/// </summary>
public class BaseData
{
    public GameObject go;

    public virtual ulong GetID()
    {
        return 0;
    }
}

using System;
using System.Collections.Generic;
using PublicMessage;

/// <summary>
/// What UIOperationItemPopup works on: the item, and what its confirm does with the chosen count.
/// useEvent gets the count to use; sellEvent gets the item's unique id and the count as parallel
/// lists (BagManager.SaleItemRequest's form). Either may be null.
/// </summary>
public class OperationItemData
{
    public msgItemInfo currentItem;
    public Action<uint> useEvent;
    public Action<List<ulong>, List<uint>> sellEvent;
}

/*
 * Carries a shop item's type, its ID and an optional refresh callback into the payment popup.
 */
using System;
using UnityEngine;

public class UIRMBShopItemData
{
    public UIRMBShopItemData(RMBShopItemType itemType, uint itemID)
    {
        this.itemType = itemType;
        this.itemID = itemID;
    }

    public RMBShopItemType itemType;

    public uint itemID;

    public Action mAction;
}

/// <summary>
/// Main command of the item bag module (MSG_ITEM.MSG_GS_Item_ID): BagManager sends its requests
/// and registers its replies on it.
/// </summary>
public enum MsgType
{
    MSG_S2C_ITEM_BAG = 205,
}

/// <summary>
/// Sub commands of the item bag module (main MsgType.MSG_S2C_ITEM_BAG), request then reply, in the
/// module's numbering (PublicMessage.MSG_ITEM): QueryItemBagResult is MainCtroller's
/// MSG_GS_HeroItemBagInfo, the same reply. The numbers between belong to the forge messages
/// (SUB_C_S / SUB_S_C) and the rune decomposition (17/18, RuneManager).
/// </summary>
public enum MsgDataType
{
    QueryItemBag = 1,
    QueryItemBagResult = 2,
    TidyItemBag = 3,
    TidyItemBagResult = 4,
    UseItem = 5,
    UseItemResult = 6,
    ExtendBag = 7,
    ExtendBagResult = 8,
    SaleItem = 15,
    SaleItemResult = 16,
    ChipCompose = 19,
    ChipComposeResult = 20,
    DrawCard = 23,
    DrawCardsResult = 24,
}

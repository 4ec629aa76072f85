/// <summary>
/// Kinds of goods. equip and RUNE are bag types, the item table's bag_type that
/// MainCtroller.GetAllGoodsList filters on (CMD_GS_ITEM_OP_TYPE: 1 equipment, 4 runes); STORY and
/// PREY are consumable kinds, the item table's item_num that HeroBagManager.GetTheSameConsumable
/// filters on: PREY the devour food (8, as UIHeroDevourPanel asks for it), STORY the gilding
/// material.
/// </summary>
public enum GoodsType
{
    equip = 1,
    RUNE = 4,
    STORY = 6,
    PREY = 8,
}

/// <summary>
/// Index of a bag in msgUserInfo.u_itembagcapacity: equipment 0 (props 1, equipment chips 2, hero
/// chips 3, as BagManager's extend reply fills it).
/// </summary>
public enum ItemBagType
{
    equip = 0,
}

/// <summary>
/// Bag tabs by the item table's bag_type: equipment is 1.
/// </summary>
public enum ItemTabType
{
    EquipBag = 1,
}

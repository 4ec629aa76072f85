/// <summary>
/// Bag kinds the hero screens ask MainCtroller.GetAllGoodsList for, and the guide's "no equipment
/// slot found yet" mark. The bag values are the items' bag_type (CMD_GS_ITEM_OP_TYPE): equipment 1,
/// consumables 2, where the star-up materials lie. Empty is the value CSGuideMgr.mEquipIndex starts
/// with and UINoviceGuidePanel tests for.
/// </summary>
public enum HeroEquipType
{
    AllEquip = 1,
    UpStar = 2,
    Empty = 10,
}

/// <summary>
/// Equipment part, as the item table's GOODSITEM_INFO.part gives it (the same numbers that
/// HeroFightingCapacityManager maps to a hero's slots).
/// </summary>
public enum EquipType
{
    HELMET = 1,     //头盔
    CLOTHES = 2,    //衣服
    PANTS = 3,      //裤子
    SHOES = 4,      //鞋子
    WEAPON = 5,     //武器
    GLOVE = 6,      //手套
    NECKLACE = 7,   //项链
    BADGE = 8,      //徽章
}

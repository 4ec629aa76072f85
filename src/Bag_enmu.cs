/// <summary>
/// Currencies a shop item is priced in; each value is the ITEMSHOP pricetype that
/// GameUtils.MoneyIconSpriteName draws (1 gold, 2 diamond, 3 honor, 4 rune chip, 5 equip coin,
/// 6 guild coin, 7 hero coin).
/// </summary>
public enum Bag_enmu
{
    DiamondItem = 2,        //钻石
    HonorItem = 3,          //荣誉
    RuneChipItem = 4,       //符文碎片
    Equipcoin = 5,          //装备币
    Herocoin = 7,           //英雄币
}

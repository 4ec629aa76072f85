/*
 * Plain class bundling hero, item, equip type and page data into one object.
 */
using XLua;using System;
using PublicMessage;

public class HeroItemInfo
{
    public msgHeroInfo HeroInfo;
    public int EquipType;
    public msgItemInfo ItemInfo;
    public UIHeroBaseDetails PageData;
}

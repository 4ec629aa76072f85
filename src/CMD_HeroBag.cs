/// <summary>
/// Main codes of HeroBagManager's requests. The hero bag shares the hero main code 204 with
/// MainCtroller's CMD_HERO (CMD_GameServer/Cmd.cs), whose sub codes it continues: the outside
/// fetters hold 19/20 and 21/22 (HeroFetterManager), hero decomposition 23/24
/// (HeroDecomposeManager).
/// </summary>
public enum CMD_ID
{
    ID_HeroBag_Base = 204,
}

/// <summary>
/// Sub codes of the hero bag under CMD_ID.ID_HeroBag_Base: each request (_C) is followed by its
/// reply (_S), in the order of the messages of CMD_GS_Hero.cs; the lock pair comes after the
/// outside fetters and decomposition, as CMD_GS_C/S_HeroLock does in Msg_EquipItem.cs.
/// </summary>
public enum CMD_HeroBag
{
    HeroBag_Query_C = 1,
    HeroBag_Query_S = 2,
    HeroBag_Extend_C = 3,
    HeroBag_Extend_S = 4,
    HeroBag_Upgrade_Level_C = 5,
    HeroBag_Upgrade_Level_S = 6,
    HeroBag_Upgrade_Star_C = 7,
    HeroBag_Upgrade_Star_S = 8,
    HeroBag_Plate_Gold_C = 9,
    HeroBag_Plate_Gold_S = 10,
    HeroBag_Devour_C = 11,
    HeroBag_Devour_S = 12,
    HeroBag_Equip_Operate_C = 13,
    HeroBag_Equip_Operate_S = 14,
    HeroBag_Skill_Upgrade_C = 15,
    HeroBag_Skill_Upgrade_S = 16,
    HeroBag_Rune_Operate_C = 17,
    HeroBag_Rune_Operate_S = 18,
    HeroBag_Lock_C = 25,
    HeroBag_Lock_S = 26,
}

/// <summary>
/// Main command of the forge messages (equipment compose, upgrade and decomposition, rune
/// upgrade). They belong to the item module, so the value is the item bag's main command.
/// </summary>
public enum MDM_GS
{
    MDM_GS_TRAIN = 205,
}

/// <summary>
/// Forge requests (main MDM_GS.MDM_GS_TRAIN), numbered in the item module's order
/// (PublicMessage.MSG_ITEM); each reply in SUB_S_C is the request plus one.
/// </summary>
public enum SUB_C_S
{
    SUB_GS_C_EQUIP_UPGRADE_REQUEST = 9,
    SUB_GS_C_EQUIP_COMPOSE_REQUEST = 11,
    SUB_GS_C_EQUIP_DECOMPOSE_REQUEST = 13,
    SUB_GS_C_RUNE_UPGRADE_REQUEST = 21,
}

/// <summary>
/// Forge replies (main MDM_GS.MDM_GS_TRAIN).
/// </summary>
public enum SUB_S_C
{
    SUB_GS_S_EQUIP_UPGRADE_RESULT = 10,
    SUB_GS_S_EQUIP_COMPOSE_RESULT = 12,
    SUB_GS_S_EQUIP_DECOMPOSE_RESULT = 14,
    SUB_GS_S_RUNE_UPGRADE_RESULT = 22,
}

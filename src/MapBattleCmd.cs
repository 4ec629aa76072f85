/// <summary>
/// Main code of the fights on the world map (SceneCombatSubSystem). They share the map module's
/// main code 206 with MapManager's requests: MapFightStart 3/4, MapFightEnd 5/6 (see
/// CMD_GameServer.CMD_MAP).
/// </summary>
public enum EClientOrder
{
    OrderID_BattleMap = 206,
}

/// <summary>
/// Sub codes of the requests the client sends on EClientOrder.OrderID_BattleMap.
/// </summary>
public enum EMapBattleSubCmd_C
{
    SubCmd_MapFightStart = 3,       //CMD_GS_C_MapFightStart
    SubCmd_MapFightEnd = 5,         //CMD_GS_C_MapFightEnd
}

/// <summary>
/// Sub codes of the replies the server sends on EClientOrder.OrderID_BattleMap.
/// </summary>
public enum EMapBattleSubCmd_S
{
    SubCmd_MapFightStart = 4,       //CMD_GS_S_MapFightStart
    SubCmd_MapFightEnd = 6,         //CMD_GS_S_MapFightEnd
}

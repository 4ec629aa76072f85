namespace CMD_GameServer
{
    /// <summary>
    /// Main codes of the game server modules that MapManager talks to. The map module is 206, the
    /// same main code as CMD_MAP.MapInfo_CMD, so a reply reaches both MapManager's handler and
    /// MainCtroller's for the same pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "CMD_GS")]
    public enum CMD_GS
    {
        [global::ProtoBuf.ProtoEnum(Name = "CMD_MOUDLE_MAP", Value = 206)]
        CMD_MOUDLE_MAP = 206,
    }

    /// <summary>
    /// Sub codes of the map module (CMD_GS.CMD_MOUDLE_MAP), request then reply in the order of the
    /// module's messages: QueryMapInfo 1/2, MapFightStart 3/4 and MapFightEnd 5/6 (named by
    /// EMapBattleSubCmd_C/_S), MapHookStart 7/8, MapHookAward 9/10, ChapterAward 11/12,
    /// ExtraHookAward 13/14, QueryHookInfo 15/16, MapSweep 17/18, BuyMapFight 19/20. MapManager's
    /// comments give the replies 8, 10, 12, 16, 18, 20 and 21 for ModifyHookHero; its request,
    /// which no comment gives, takes 22 so that no two messages share a pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "GameServerSubCmd")]
    public enum GameServerSubCmd
    {
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_QUERY_MAP_INFO", Value = 1)]
        CMD_SUB_GS_C_QUERY_MAP_INFO = 1,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_QUERY_MAP_INFO", Value = 2)]
        CMD_SUB_GS_S_QUERY_MAP_INFO = 2,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_MAP_HOOK_START", Value = 7)]
        CMD_SUB_GS_C_MAP_HOOK_START = 7,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_MAP_HOOK_START", Value = 8)]
        CMD_SUB_GS_S_MAP_HOOK_START = 8,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_MAP_HOOK_AWARD", Value = 9)]
        CMD_SUB_GS_C_MAP_HOOK_AWARD = 9,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_MAP_HOOK_AWARD", Value = 10)]
        CMD_SUB_GS_S_MAP_HOOK_AWARD = 10,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_CHAPTER_AWARD", Value = 11)]
        CMD_SUB_GS_C_CHAPTER_AWARD = 11,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_CHAPTER_AWARD", Value = 12)]
        CMD_SUB_GS_S_CHAPTER_AWARD = 12,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_QUERY_HOOK_INFO", Value = 15)]
        CMD_SUB_GS_C_QUERY_HOOK_INFO = 15,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_QUERY_HOOK_INFO", Value = 16)]
        CMD_SUB_GS_S_QUERY_HOOK_INFO = 16,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_MAP_SWEEP", Value = 17)]
        CMD_SUB_GS_C_MAP_SWEEP = 17,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_MAP_SWEEP", Value = 18)]
        CMD_SUB_GS_S_MAP_SWEEP = 18,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_BUY_MAP_FIGHT", Value = 19)]
        CMD_SUB_GS_C_BUY_MAP_FIGHT = 19,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_BUY_MAP_FIGHT", Value = 20)]
        CMD_SUB_GS_S_BUY_MAP_FIGHT = 20,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_S_MODIFY_HOOK_HERO", Value = 21)]
        CMD_SUB_GS_S_MODIFY_HOOK_HERO = 21,
        [global::ProtoBuf.ProtoEnum(Name = "CMD_SUB_GS_C_MODIFY_HOOK_HERO", Value = 22)]
        CMD_SUB_GS_C_MODIFY_HOOK_HERO = 22,
    }
}

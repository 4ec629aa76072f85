namespace CMD_GameServer
{
	// Command pairs of the game server that MainCtroller registers for the replies it counts at
	// login. Each enum holds its main code and the sub codes used under it, so one enum mixes the
	// two kinds of number. A pair has to equal the pair the managers register for the same reply
	// (UserManager 203/10, MapManager 206/16, SkinTowerSubSystem 207/2, ...): every handler of a
	// pair gets the reply. All values stay below 256 because MainCtroller casts them to byte.
	// Sub codes follow the order of the messages of a module, request then reply: tower 207/1..10
	// and rune decomposition 205/17..18 are written in the code with that numbering.

	/// <summary>
	/// Main code 203, the player: QueryPhysicalPower 1/2, QueryBattleArray 3/4, ModifyNickname 5/6,
	/// ModifyHead 7/8, QueryUserAttr 9/10 (UserManager).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "CMD_USER")]
	public enum CMD_USER
	{
		[global::ProtoBuf.ProtoEnum(Name = "QueryInfo_CMD", Value = 203)]
		QueryInfo_CMD = 203,
		/// <summary>
		/// Request for CMD_GS_S_QueryBattleArray (MainCtroller.RequestBattleArray).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryBattleArray", Value = 3)]
		SubCmd_QueryBattleArray = 3,
		/// <summary>
		/// CMD_GS_S_QueryBattleArray.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryBattleArrayAck", Value = 4)]
		SubCmd_QueryBattleArrayAck = 4,
		/// <summary>
		/// CMD_GS_S_QueryUserAttrAck, the pair UserManager registers as Register(203, 10, ...).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryUserAttrAck", Value = 10)]
		SubCmd_QueryUserAttrAck = 10,
	}

	/// <summary>
	/// Main code 204, heroes: QueryHeroBag 1/2, ExtendHeroBag 3/4, UpgradeLevel 5/6, UpgradeStar
	/// 7/8, PlateGold 9/10, Devour 11/12, EquipOperate 13/14, SkillUpgrade 15/16, RuneOperate 17/18,
	/// QueryOutsideFetter 19/20, ModifyOutsideFetter 21/22.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "CMD_HERO")]
	public enum CMD_HERO
	{
		[global::ProtoBuf.ProtoEnum(Name = "CMD_Hero_Name", Value = 204)]
		CMD_Hero_Name = 204,
		/// <summary>
		/// CMD_GS_S_QueryOutsideFetter, the reply to CMD_GS_C_QueryOutsideFetter (sub 19).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryOutsideFetterResponse", Value = 20)]
		SubCmd_QueryOutsideFetterResponse = 20,
	}

	/// <summary>
	/// Main code 206, the world map: QueryMapInfo 1/2, MapFightStart 3/4, MapFightEnd 5/6,
	/// MapHookStart 7/8, MapHookAward 9/10, ChapterAward 11/12, ExtraHookAward 13/14, QueryHookInfo
	/// 15/16, MapSweep 17/18, BuyMapFight 19/20 (MapManager's comments give the replies 8, 10, 12,
	/// 16, 18, 20 and 21).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "CMD_MAP")]
	public enum CMD_MAP
	{
		[global::ProtoBuf.ProtoEnum(Name = "MapInfo_CMD", Value = 206)]
		MapInfo_CMD = 206,
		/// <summary>
		/// CMD_GS_S_QueryMapInfo, the reply to CMD_GS_C_QueryMapInfo (sub 1).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryMapInfoAck", Value = 2)]
		SubCmd_QueryMapInfoAck = 2,
		/// <summary>
		/// CMD_GS_S_QueryHookInfo, 206/16 in MapManager's comment.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_HookMapInfoAck", Value = 16)]
		SubCmd_HookMapInfoAck = 16,
	}

	/// <summary>
	/// Main code 207, the skin tower, written as literals in SkinTowerSubSystem: QueryTowerInfo
	/// 1/2, TowerFightStart 3/4, TowerFightEnd 5/6, QueryTowerRank 7/8, BuyWaterDrop 9/10.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "CMD_TOWER")]
	public enum CMD_TOWER
	{
		[global::ProtoBuf.ProtoEnum(Name = "CMD_TOWER_Name", Value = 207)]
		CMD_TOWER_Name = 207,
		/// <summary>
		/// CMD_GS_S_QueryTowerInfo, SkinTowerSubSystem's Register(207, 2, ...).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryTowerInfoResponse", Value = 2)]
		SubCmd_QueryTowerInfoResponse = 2,
	}

	/// <summary>
	/// Main code 208, dispatch tasks: QueryDispatchInfo 1/2, DispatchStart 3/4, DispatchFinish 5/6,
	/// DispatchCancel 7/8, UseDispatchScroll 9/10, RefreshDispatchTask 11/12, AccelerateDispatch
	/// 13/14, ModifyDispatchState 15/16.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "CMD_DISPATCH")]
	public enum CMD_DISPATCH
	{
		[global::ProtoBuf.ProtoEnum(Name = "DISPATCH_CMD", Value = 208)]
		DISPATCH_CMD = 208,
		/// <summary>
		/// CMD_GS_S_QueryDispatchInfo, the reply to CMD_GS_C_QueryDispatchInfo (sub 1).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SubCmd_QueryDispatchResponse", Value = 2)]
		SubCmd_QueryDispatchResponse = 2,
	}
}

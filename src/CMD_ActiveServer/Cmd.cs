/*
 * Declares protobuf-serializable command codes and three tween enums. In AtCmd, the MDM_ entries
 * (501 to 503) are main codes. The sub codes listed after each one start again at 1, so one number
 * stands for several names across groups. The tween enums use signed values, with -1 for the
 * reverse case and 1 for the forward case.
 */
namespace CMD_ActiveServer
{
	using pb = global::ProtoBuf;
	using st = global::System;
	using stc = global::System.Collections;
	using stcg = global::System.Collections.Generic;

	[pb::ProtoContract(Name = "AtCmd")]
	public enum AtCmd
	{
		/// <summary>
		/// By the declared order, S_OPERATE_RESULT and S_ERROR follow this main code, and the sub
		/// codes start again at 1 after each MDM_ entry.
		/// </summary>
		[pb::ProtoEnum(Name = "MDM_OPERATE", Value = 501)]
		MDM_OPERATE = 501,
		[pb::ProtoEnum(Name = "S_OPERATE_RESULT", Value = 1)]
		S_OPERATE_RESULT = 1,
		[pb::ProtoEnum(Name = "S_ERROR", Value = 2)]
		S_ERROR = 2,
		[pb::ProtoEnum(Name = "MDM_LOGON", Value = 502)]
		MDM_LOGON = 502,
		/// <summary>
		/// Value 1 is shared with S_OPERATE_RESULT and C_QUERY_CARD_INFO, so casting 1 to AtCmd
		/// cannot tell them apart without the main code.
		/// </summary>
		[pb::ProtoEnum(Name = "C_REG_USER", Value = 1)]
		C_REG_USER = 1,
		[pb::ProtoEnum(Name = "S_REG_USER", Value = 2)]
		S_REG_USER = 2,
		[pb::ProtoEnum(Name = "C_UNREG_USER", Value = 3)]
		C_UNREG_USER = 3,

		[pb::ProtoEnum(Name = "S_LOGON_ERROR", Value = 5)]
		S_LOGON_ERROR = 5,
		[pb::ProtoEnum(Name = "MDM_CARD_SYSTEM", Value = 503)]
		MDM_CARD_SYSTEM = 503,
		[pb::ProtoEnum(Name = "C_QUERY_CARD_INFO", Value = 1)]
		C_QUERY_CARD_INFO = 1,
		[pb::ProtoEnum(Name = "S_QUERY_CARD_INFO", Value = 2)]
		S_QUERY_CARD_INFO = 2,
		[pb::ProtoEnum(Name = "C_MATCH_OPERATE", Value = 3)]
		C_MATCH_OPERATE = 3,
		[pb::ProtoEnum(Name = "S_START_CARD", Value = 4)]
		S_START_CARD = 4,
		[pb::ProtoEnum(Name = "S_SEND_CARD", Value = 5)]
		S_SEND_CARD = 5,
		[pb::ProtoEnum(Name = "C_USER_OPERATE", Value = 6)]
		C_USER_OPERATE = 6,
		[pb::ProtoEnum(Name = "S_USER_OPERATE", Value = 7)]
		S_USER_OPERATE = 7,
		[pb::ProtoEnum(Name = "S_CARD_END", Value = 8)]
		S_CARD_END = 8,
		[pb::ProtoEnum(Name = "C_BUY_TICKET", Value = 9)]
		C_BUY_TICKET = 9,
		[pb::ProtoEnum(Name = "S_BUY_TICKET", Value = 10)]
		S_BUY_TICKET = 10,
	}
}
namespace AnimationOrTween
{
	#region Tweener

	/// <summary>
	/// Which way to play the tweening animation -- forward, backwards, or pick up from where it left off.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, with Toggle at 0 between them.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Determines what to do when a tweening animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same -1 and 1 signs as Direction.Reverse and Direction.Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	#endregion
}

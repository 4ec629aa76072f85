namespace CMD_LogonServer
{
	/// <summary>
	/// Store or SDK a player logs in through; sent as u_platform_id of CMD_LS_C_LogonAccount and
	/// CMD_GS_C_RegisterUser ((uint)SDKAPI.PlatformType). SDKBase and the official build report
	/// PLATFORM_DEFAULT.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "EPlatformId")]
	public enum EPlatformId
	{
		[global::ProtoBuf.ProtoEnum(Name = "PLATFORM_DEFAULT", Value = 0)]
		PLATFORM_DEFAULT = 0,
		/// <summary>
		/// Xiaomi store (SDKForAndroid_MI).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "PLATFORM_MI", Value = 1)]
		PLATFORM_MI = 1,
		/// <summary>
		/// TapTap (SDKForAndroid_Tap); MainCtroller hides paid shops on it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "PLATFORM_TAP", Value = 2)]
		PLATFORM_TAP = 2,
	}

	/// <summary>
	/// Main codes of the logon session (ClientSession.SendLogonPacket) and of the logon step on the
	/// game server. They follow the active server's layout (MDM_OPERATE 501, MDM_LOGON 502): an
	/// operate main code carrying only the generic result, then the logon main code. Values stay
	/// below 256.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "ESessionCmd")]
	public enum ESessionCmd
	{
		/// <summary>
		/// Logon server, generic result: CMD_LS_S_OperateResult.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_CMD_OPERATE", Value = 101)]
		SESSION_CMD_OPERATE = 101,
		/// <summary>
		/// Logon server: accounts, the server list and the address of a game server.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_CMD_LOGON", Value = 102)]
		SESSION_CMD_LOGON = 102,
		/// <summary>
		/// Game server, generic result: CMD_GS_S_OperateResult.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_CMD_GS_OPERATE", Value = 201)]
		SESSION_CMD_GS_OPERATE = 201,
		/// <summary>
		/// Game server: creating the player's character and entering with it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_CMD_GS_LOGON", Value = 202)]
		SESSION_CMD_GS_LOGON = 202,
	}

	/// <summary>
	/// Sub codes under ESessionCmd, numbered in message order, request then reply. They restart
	/// under each main code, so SESSION_SUB_GS_* reuse the numbers of the logon-server members and a
	/// code is only meaningful with its main code. Sub codes 9 and 10 under SESSION_CMD_LOGON are
	/// left to CMD_LS_C_SignReq / CMD_LS_S_SignAck, which no file sends.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "ESessionSubCmd")]
	public enum ESessionSubCmd
	{
		/// <summary>
		/// CMD_LS_S_OperateResult, under SESSION_CMD_OPERATE.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_OPERATE_RESULT", Value = 1)]
		SESSION_SUB_OPERATE_RESULT = 1,

		/// <summary>
		/// CMD_LS_C_RegisterAccount.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_REGISTER_ACCOUNT", Value = 1)]
		SESSION_SUB_REGISTER_ACCOUNT = 1,
		/// <summary>
		/// CMD_LS_S_RegisterResult.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_REGISTER_RESULT", Value = 2)]
		SESSION_SUB_REGISTER_RESULT = 2,
		/// <summary>
		/// CMD_LS_C_LogonAccount (account and password, or "session;uid" from an SDK).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_LOGON_ACCOUNT", Value = 3)]
		SESSION_SUB_LOGON_ACCOUNT = 3,
		/// <summary>
		/// CMD_LS_C_VisitorLogon.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_VISITOR_LOGON", Value = 4)]
		SESSION_SUB_VISITOR_LOGON = 4,
		/// <summary>
		/// CMD_LS_S_LogonResult, the reply to both logon requests.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_LOGON_RESULT", Value = 5)]
		SESSION_SUB_LOGON_RESULT = 5,
		/// <summary>
		/// CMD_LS_C_BindAccount (a visitor binds an account).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_BIND_ACCOUNT", Value = 6)]
		SESSION_SUB_BIND_ACCOUNT = 6,
		/// <summary>
		/// CMD_LS_S_BindAccount.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_BIND_ACCOUNT_RESULT", Value = 7)]
		SESSION_SUB_BIND_ACCOUNT_RESULT = 7,
		/// <summary>
		/// CMD_LS_S_ServerList, pushed by the server; no request has a number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_SERVER_LIST", Value = 8)]
		SESSION_SUB_SERVER_LIST = 8,
		/// <summary>
		/// CMD_LS_C_QueryGameServerReq.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_QUERY_GAMESERVER", Value = 11)]
		SESSION_SUB_QUERY_GAMESERVER = 11,
		/// <summary>
		/// CMD_LS_S_QueryGameServerAck.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_QUERY_GAMESERVER_RESULT", Value = 12)]
		SESSION_SUB_QUERY_GAMESERVER_RESULT = 12,

		/// <summary>
		/// CMD_GS_S_OperateResult, under SESSION_CMD_GS_OPERATE.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_OPERATE_RESULT", Value = 1)]
		SESSION_SUB_GS_OPERATE_RESULT = 1,
		/// <summary>
		/// CMD_GS_C_RegisterUser, under SESSION_CMD_GS_LOGON.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_REGISTER_USER", Value = 1)]
		SESSION_SUB_GS_REGISTER_USER = 1,
		/// <summary>
		/// CMD_GS_S_RegisterUser.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_REGISTER_USER_RESULT", Value = 2)]
		SESSION_SUB_GS_REGISTER_USER_RESULT = 2,
		/// <summary>
		/// CMD_GS_C_LogonGameServer.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_LOGON", Value = 3)]
		SESSION_SUB_GS_LOGON = 3,
		/// <summary>
		/// CMD_GS_S_LogonGameServer.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_LOGON_RESULT", Value = 4)]
		SESSION_SUB_GS_LOGON_RESULT = 4,
		/// <summary>
		/// CMD_GS_S_LogonError.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "SESSION_SUB_GS_LOGON_ERROR", Value = 5)]
		SESSION_SUB_GS_LOGON_ERROR = 5,
	}
}

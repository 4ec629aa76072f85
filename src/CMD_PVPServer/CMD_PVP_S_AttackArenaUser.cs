/*
 * Returns a required error code, an optional unsigned flag and two optional nested messages as
 * protobuf tags 1 to 4. Each nested message is written length-delimited only when non-null.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_AttackArenaUser")]
	public class CMD_PVP_S_AttackArenaUser : IExtensible
	{
		private uint _u_errorcode;
		private uint _u_issendover;
		private msgArenaInfo _m_arenainfo;
		private msgFightData _m_fightdata;
		private IExtension extensionObject;

		/// <summary>
		/// Required, so an error code of 0 is still sent as bytes 0x08 0x00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// Omitted when 0, so a reader sees 0 both when it was sent as 0 and when it was absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_issendover", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_issendover
		{
			get { return _u_issendover; }
			set { _u_issendover = value; }
		}
		/// <summary>
		/// DefaultValue(null) means a null reference writes nothing for tag 3. A reader that finds
		/// no tag 3 leaves the property null, so callers must check it before use.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"m_arenainfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public msgArenaInfo m_arenainfo
		{
			get { return _m_arenainfo; }
			set { _m_arenainfo = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"m_fightdata", DataFormat = DataFormat.Default), DefaultValue(null)]
		public msgFightData m_fightdata
		{
			get { return _m_fightdata; }
			set { _m_fightdata = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

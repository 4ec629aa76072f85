/*
 * Returns a required error code, an optional unsigned flag and an optional nested message as
 * protobuf tags 1 to 3. The nested message is sent only when non-null.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_QueryArenaFightInfo")]
	public class CMD_PVP_S_QueryArenaFightInfo : IExtensible
	{
		private uint _u_errorcode;
		private uint _u_issendover;
		private msgFightData _m_fightdata;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// Left off the wire when 0, so absent and 0 read back the same.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_issendover", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_issendover
		{
			get { return _u_issendover; }
			set { _u_issendover = value; }
		}
		/// <summary>
		/// Written as a length-delimited sub-message under tag 3. When the tag is missing the
		/// property stays null, so readers must null-check it before use.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"m_fightdata", DataFormat = DataFormat.Default), DefaultValue(null)]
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

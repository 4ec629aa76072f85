/*
 * Sends a required user id, an optional string and an optional 64-bit id as protobuf tags 1 to 3.
 * The two optional members are skipped while they hold their defaults.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_C_QueryArenaFightInfo")]
	public class CMD_PVP_C_QueryArenaFightInfo : IExtensible
	{
		private uint _u_userid;
		private string _s_dynamicpass = string.Empty;
		private ulong _u_recordid;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default), DefaultValue("")]
		public string s_dynamicpass
		{
			get { return _s_dynamicpass; }
			set { _s_dynamicpass = value; }
		}
		/// <summary>
		/// A ulong varint takes 1 to 10 bytes. A value of 0 equals the default, so it is omitted
		/// entirely, and ulong.MaxValue needs all 10 bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_recordid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
		public ulong u_recordid
		{
			get { return _u_recordid; }
			set { _u_recordid = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

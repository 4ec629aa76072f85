/*
 * Holds only a required user id and an optional string, written as protobuf tags 1 and 2.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_C_QueryArenaRank")]
	public class CMD_PVP_C_QueryArenaRank : IExtensible
	{
		private uint _u_userid;
		private string _s_dynamicpass = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		/// <summary>
		/// Omitted on the wire when empty, because it matches DefaultValue("").
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default), DefaultValue("")]
		public string s_dynamicpass
		{
			get { return _s_dynamicpass; }
			set { _s_dynamicpass = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

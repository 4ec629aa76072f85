/*
 * Carries a required user id plus an optional string and count as protobuf tags 1 to 3. The
 * optional members are omitted while they equal their DefaultValue.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_C_BuyArenaFight")]
	public class CMD_PVP_C_BuyArenaFight : IExtensible
	{
		private uint _u_userid;
		private string _s_dynamicpass = string.Empty;
		private uint _u_buycount;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		/// <summary>
		/// With DefaultValue(""), an empty string is not written. A reader that finds no tag 2
		/// keeps the string.Empty set by the field initializer.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default), DefaultValue("")]
		public string s_dynamicpass
		{
			get { return _s_dynamicpass; }
			set { _s_dynamicpass = value; }
		}
		/// <summary>
		/// Left off the wire when 0, so the receiver cannot tell 0 apart from an absent count.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_buycount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_buycount
		{
			get { return _u_buycount; }
			set { _u_buycount = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

/*
 * Carries one protobuf-net message with four tags: a required user id, then an optional string and
 * rank that are left off the wire while they equal their declared defaults, then a repeated list
 * of 64-bit ids.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_C_AttackArenaUser")]
	public class CMD_PVP_C_AttackArenaUser : IExtensible
	{
		private uint _u_userid;
		private string _s_dynamicpass = string.Empty;
		private uint _u_attackrank;
		private readonly List<ulong> _u_herouid = new List<ulong>();
		private IExtension extensionObject;

		/// <summary>
		/// IsRequired means tag 1 is written even when the value is 0. As a varint, 300 goes out as
		/// key byte 0x08 followed by 0xAC 0x02.
		/// </summary>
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
		[ProtoMember(3, IsRequired = false, Name=@"u_attackrank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_attackrank
		{
			get { return _u_attackrank; }
			set { _u_attackrank = value; }
		}
		/// <summary>
		/// No IsPacked is set, so each id is written as its own tag-4 entry. An empty list writes
		/// nothing, and reading appends to the same readonly instance.
		/// </summary>
		[ProtoMember(4, Name=@"u_herouid", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> u_herouid { get { return _u_herouid; } }

		/// <summary>
		/// Keeps fields with unknown tags so they survive a read-then-write round trip. Storage is
		/// created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

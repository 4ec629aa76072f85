/*
 * Pairs a required user id and an optional string with a repeated list of 64-bit ids, serialized
 * by protobuf-net as tags 1 to 3.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_C_ChangeArenaDef")]
	public class CMD_PVP_C_ChangeArenaDef : IExtensible
	{
		private uint _u_userid;
		private string _s_dynamicpass = string.Empty;
		private readonly List<ulong> _u_herouid = new List<ulong>();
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
		/// The getter-only property exposes a readonly list. Callers fill it with Add, and
		/// deserialization appends one element per tag-3 entry it reads.
		/// </summary>
		[ProtoMember(3, Name=@"u_herouid", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> u_herouid { get { return _u_herouid; } }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

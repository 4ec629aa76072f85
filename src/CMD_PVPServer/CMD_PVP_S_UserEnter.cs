/*
 * Carries one optional nested msgUserBriefInfo as protobuf tag 1. The message is written only when
 * it is non-null.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using PublicMessage;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_UserEnter")]
	public class CMD_PVP_S_UserEnter : IExtensible
	{
		private msgUserBriefInfo _m_userinfo;
		private IExtension extensionObject;

		/// <summary>
		/// DefaultValue(null) means null writes nothing. A reader with no tag 1 gets null here, so
		/// callers must check it before use.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"m_userinfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public msgUserBriefInfo m_userinfo
		{
			get { return _m_userinfo; }
			set { _m_userinfo = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

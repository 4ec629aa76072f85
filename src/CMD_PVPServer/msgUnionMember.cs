/*
 * Describes one union member as an element of msgUnionInfo.m_member: identity, level, avatar and
 * frame, rank within the union, contribution, and last login and logout times. Each of the nine
 * fields is an optional protobuf-net member that is skipped when it equals its default. A member
 * with zero contribution or no recorded logout therefore costs no bytes for those fields, and a
 * reader restores them as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionMember")]
	public class msgUnionMember: IExtensible
	{
		private uint _u_userid = default(uint);
		/// <summary>
		/// 成员Id
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}

		/// <summary>
		/// Starts as string.Empty to match [DefaultValue(""]), so an empty nickname is left off the
		/// wire and still reads back as empty, not null.
		/// </summary>
		private string _s_nickname = string.Empty;

		/// <summary>
		/// 成员昵称
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"s_nickname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string s_nickname
		{
			get { return _s_nickname; }
			set { _s_nickname = value; }
		}
		private uint _u_level = default(uint);

		/// <summary>
		/// 成员等级
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_level
		{
			get { return _u_level; }
			set { _u_level = value; }
		}
		private uint _u_headid = default(uint);

		/// <summary>
		/// 成员头像
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"u_headid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_headid
		{
			get { return _u_headid; }
			set { _u_headid = value; }
		}
		private uint _u_headframe = default(uint);

		/// <summary>
		/// 成员头像框
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"u_headframe", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_headframe
		{
			get { return _u_headframe; }
			set { _u_headframe = value; }
		}
		/// <summary>
		/// u_grade is an unsigned code; what rank each value stands for is not defined here.
		/// </summary>
		private uint _u_grade = default(uint);

		/// <summary>
		/// 成员阶级
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_grade", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_grade
		{
			get { return _u_grade; }
			set { _u_grade = value; }
		}
		private uint _u_contribution = default(uint);

		/// <summary>
		/// 成员贡献
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"u_contribution", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_contribution
		{
			get { return _u_contribution; }
			set { _u_contribution = value; }
		}
		/// <summary>
		/// Login and logout times are 32-bit unsigned values, unlike msgUserUnionInfo.u_leave_time,
		/// which is a ulong; a value such as 5000000000 cannot be stored here.
		/// </summary>
		private uint _u_logintime = default(uint);

		/// <summary>
		/// 最后登录时间
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"u_logintime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_logintime
		{
			get { return _u_logintime; }
			set { _u_logintime = value; }
		}
		/// <summary>
		/// A logout time earlier than the login time is not rejected, since the two fields are set
		/// independently.
		/// </summary>
		private uint _u_logouttime = default(uint);

		/// <summary>
		/// 最后登出时间
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"u_logouttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_logouttime
		{
			get { return _u_logouttime; }
			set { _u_logouttime = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are kept here and written back on re-serialization.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

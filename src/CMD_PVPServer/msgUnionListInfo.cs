/*
 * Summarizes one union for a list entry: id, name, icon, level, member count, whether an
 * application was made, and experience. It is a lighter protobuf-net message than msgUnionInfo,
 * with no members, buffs or boss data, and after tag 2 its tag order differs from that class.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionListInfo")]
	public class msgUnionListInfo: IExtensible
	{
		private uint _u_unionid = default(uint);
		/// <summary>
		/// 联盟ID
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_unionid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_unionid
		{
			get { return _u_unionid; }
			set { _u_unionid = value; }
		}

		private string _s_unionname = string.Empty;

		/// <summary>
		/// 联盟名
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"s_unionname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string s_unionname
		{
			get { return _s_unionname; }
			set { _s_unionname = value; }
		}
		private uint _u_iconid = default(uint);

		/// <summary>
		/// 联盟头像ID
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_iconid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_iconid
		{
			get { return _u_iconid; }
			set { _u_iconid = value; }
		}
		private uint _u_unionlevel = default(uint);

		/// <summary>
		/// 联盟等级
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"u_unionlevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_unionlevel
		{
			get { return _u_unionlevel; }
			set { _u_unionlevel = value; }
		}
		/// <summary>
		/// The member count is sent as its own field and is not derived from any list in this
		/// message.
		/// </summary>
		private uint _u_peoplenum = default(uint);

		/// <summary>
		/// 联盟人数
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"u_peoplenum", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_peoplenum
		{
			get { return _u_peoplenum; }
			set { _u_peoplenum = value; }
		}
		/// <summary>
		/// A uint rather than a bool; 0 is the default and is not sent, so only a nonzero value
		/// appears on the wire.
		/// </summary>
		private uint _u_isapply = default(uint);

		/// <summary>
		/// 是否已申请
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_isapply", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_isapply
		{
			get { return _u_isapply; }
			set { _u_isapply = value; }
		}
		/// <summary>
		/// Experience is a 32-bit unsigned value, so totals above 4294967295 cannot be held.
		/// </summary>
		private uint _u_exp = default(uint);

		/// <summary>
		/// 联盟经验
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"u_exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_exp
		{
			get { return _u_exp; }
			set { _u_exp = value; }
		}
		/// <summary>
		/// Keeps unknown fields seen during decoding, so re-encoding this entry does not drop them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

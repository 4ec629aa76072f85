/*
 * Describes one player's row in a union boss damage ranking: the player's identity and display
 * fields, the damage dealt and the damage dealt the day before. protobuf-net maps each property to
 * a fixed tag from 1 to 7. A scalar equal to its [DefaultValue] is skipped when writing, and on
 * reading the matching field initializer supplies that value. Tags a newer sender adds are kept in
 * the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionBossRank")]
	public class msgUnionBossRank: IExtensible
	{
		/// <summary>
		/// The tag number, not the property name, is what goes on the wire, so renumbering tag 1
		/// breaks readers built against the old layout.
		/// </summary>
		private uint _u_userid = default(uint);
		/// <summary>
		/// 玩家Id
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		private uint _u_level = default(uint);

		/// <summary>
		/// 等级
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_level
		{
			get { return _u_level; }
			set { _u_level = value; }
		}

		/// <summary>
		/// Starts as string.Empty to match [DefaultValue("")], so an empty nickname is not sent and
		/// a reader still gets an empty string rather than null.
		/// </summary>
		private string _s_nickname = string.Empty;

		/// <summary>
		/// 昵称
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"s_nickname", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string s_nickname
		{
			get { return _s_nickname; }
			set { _s_nickname = value; }
		}
		/// <summary>
		/// Damage is kept as a double; a value of 0.0 equals the default and is left out of the
		/// message.
		/// </summary>
		private double _d_damage = default(double);

		/// <summary>
		/// 伤害
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"d_damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_damage
		{
			get { return _d_damage; }
			set { _d_damage = value; }
		}
		private uint _u_headid = default(uint);

		/// <summary>
		/// 头像
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"u_headid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_headid
		{
			get { return _u_headid; }
			set { _u_headid = value; }
		}
		private uint _u_headframe = default(uint);

		/// <summary>
		/// 头像框
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_headframe", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_headframe
		{
			get { return _u_headframe; }
			set { _u_headframe = value; }
		}
		private double _d_last_damage = default(double);

		/// <summary>
		/// 昨日挑战此次boss伤害
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"d_last_damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_last_damage
		{
			get { return _d_last_damage; }
			set { _d_last_damage = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare; GetExtensionObject creates it on
		/// first request when createIfMissing is true, so those fields can be written back
		/// unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

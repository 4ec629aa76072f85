/*
 * Holds a full snapshot of one union: identity, level and experience, daily sign-in progress, task
 * ids, buffs, boss state, base building levels and experience, officer permission values, join
 * policy, notice, members and weekly experience. protobuf-net serializes it under tags 1 to 18,
 * and CMD_PVP_S_UnionInfo.m_info carries it. Scalars equal to their [DefaultValue] are skipped on
 * write. The five repeated members are get-only lists that start empty, so a reader appends
 * decoded items into them, and an empty list writes nothing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionInfo")]
	public class msgUnionInfo: IExtensible
	{
		/// <summary>
		/// Tag 1 carries the union id here and in msgUnionListInfo, but level is tag 3 here and tag
		/// 4 there (icon the reverse), so one message cannot be decoded as the other.
		/// </summary>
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
		private uint _u_unionlevel = default(uint);

		/// <summary>
		/// 联盟等级
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_unionlevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_unionlevel
		{
			get { return _u_unionlevel; }
			set { _u_unionlevel = value; }
		}
		private uint _u_iconid = default(uint);

		/// <summary>
		/// 联盟头像ID
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"u_iconid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_iconid
		{
			get { return _u_iconid; }
			set { _u_iconid = value; }
		}
		private uint _u_unionexp = default(uint);

		/// <summary>
		/// 联盟经验
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"u_unionexp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_unionexp
		{
			get { return _u_unionexp; }
			set { _u_unionexp = value; }
		}
		private uint _u_signprogress = default(uint);

		/// <summary>
		/// 联盟今日签到进度
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_signprogress", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_signprogress
		{
			get { return _u_signprogress; }
			set { _u_signprogress = value; }
		}

		/// <summary>
		/// 联盟任务信息
		/// </summary>
		[ProtoMember(7, Name=@"u_taskid", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_taskid { get; } = new List<uint>();

		/// <summary>
		/// 联盟buff
		/// </summary>
		[ProtoMember(8, Name=@"m_buff", DataFormat = DataFormat.Default)]
		public List<msgUnionBuff> m_buff { get; } = new List<msgUnionBuff>();

		/// <summary>
		/// The repeated u_taskid and m_buff above are not packed: each uint in u_taskid is written
		/// with its own key byte 38 (tag 7, varint), and each buff as its own length-prefixed block
		/// under key 42.
		/// </summary>
		private uint _u_bossid = default(uint);

		/// <summary>
		/// 联盟BossID
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"u_bossid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_bossid
		{
			get { return _u_bossid; }
			set { _u_bossid = value; }
		}
		/// <summary>
		/// The setter accepts any double, including values outside a percentage range; a remaining
		/// value of 0.0 is not transmitted.
		/// </summary>
		private double _d_bosslefthp = default(double);

		/// <summary>
		/// BOSS剩余的血量百分比
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name=@"d_bosslefthp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_bosslefthp
		{
			get { return _d_bosslefthp; }
			set { _d_bosslefthp = value; }
		}

		/// <summary>
		/// 基地建筑等级
		/// </summary>
		[ProtoMember(11, Name=@"u_buildinglevel", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_buildinglevel { get; } = new List<uint>();

		/// <summary>
		/// 基地建筑经验
		/// </summary>
		[ProtoMember(12, Name=@"u_buildingexp", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_buildingexp { get; } = new List<uint>();

		/// <summary>
		/// u_buildinglevel and u_buildingexp above are separate lists, and nothing here keeps their
		/// lengths equal, so code that pairs them by index must check both counts.
		/// </summary>
		private uint _u_submasterauth = default(uint);

		/// <summary>
		/// 副团长权限信息
		/// </summary>
		[ProtoMember(13, IsRequired = false, Name=@"u_submasterauth", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_submasterauth
		{
			get { return _u_submasterauth; }
			set { _u_submasterauth = value; }
		}
		/// <summary>
		/// Each permission set is a single uint; how its values map to rights is not defined in
		/// this class.
		/// </summary>
		private uint _u_managerauth = default(uint);

		/// <summary>
		/// 管理权限信息
		/// </summary>
		[ProtoMember(14, IsRequired = false, Name=@"u_managerauth", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_managerauth
		{
			get { return _u_managerauth; }
			set { _u_managerauth = value; }
		}
		private uint _u_allowautojoin = default(uint);

		/// <summary>
		/// 允许自动加入
		/// </summary>
		[ProtoMember(15, IsRequired = false, Name=@"u_allowautojoin", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_allowautojoin
		{
			get { return _u_allowautojoin; }
			set { _u_allowautojoin = value; }
		}
		/// <summary>
		/// Tag 16 needs a two-byte key, 82 01, and the notice is written as length-prefixed UTF-8;
		/// an empty notice matches the default and is skipped.
		/// </summary>
		private string _s_notice = string.Empty;
		/// <summary>
		/// 公告
		/// </summary>
		[ProtoMember(16, IsRequired = false, Name=@"s_notice", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string s_notice
		{
			get { return _s_notice; }
			set { _s_notice = value; }
		}

		/// <summary>
		/// 成员列表
		/// </summary>
		[ProtoMember(17, Name=@"m_member", DataFormat = DataFormat.Default)]
		public List<msgUnionMember> m_member { get; } = new List<msgUnionMember>();

		/// <summary>
		/// m_member above is tag 17 with key bytes 8A 01; each member is a nested msgUnionMember,
		/// appended in the order it appears on the wire.
		/// </summary>
		private uint _u_weekexp = default(uint);

		/// <summary>
		/// 联盟周经验
		/// </summary>
		[ProtoMember(18, IsRequired = false, Name=@"u_weekexp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_weekexp
		{
			get { return _u_weekexp; }
			set { _u_weekexp = value; }
		}
		/// <summary>
		/// Keeps any tags beyond 18 from a sender with a newer layout, so a re-serialized copy
		/// still carries them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

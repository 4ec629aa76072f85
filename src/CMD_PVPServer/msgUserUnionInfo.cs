/*
 * Holds one player's union state: membership and rank, skill levels, task progress and award
 * states, boss attempts and damage for today and yesterday, per-copy stars, fight counts and buy
 * counts, contribution, sign-in states, storage investments and the time the player left a union.
 * It is a protobuf-net message with tags 1 to 18. Nine of those are repeated uint lists that start
 * empty and are appended to when decoding. No list entry carries its own index, so an entry's
 * meaning comes from its position in the list.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUserUnionInfo")]
	public class msgUserUnionInfo: IExtensible
	{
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

		private uint _u_unionid = default(uint);

		/// <summary>
		/// 联盟Id
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_unionid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_unionid
		{
			get { return _u_unionid; }
			set { _u_unionid = value; }
		}
		private uint _u_uniongrade = default(uint);

		/// <summary>
		/// 联盟阶级
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_uniongrade", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_uniongrade
		{
			get { return _u_uniongrade; }
			set { _u_uniongrade = value; }
		}

		/// <summary>
		/// 联盟技能等级
		/// </summary>
		[ProtoMember(4, Name=@"u_skill_level", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_skill_level { get; } = new List<uint>();

		/// <summary>
		/// 联盟任务进度
		/// </summary>
		[ProtoMember(5, Name=@"u_task_progress", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_task_progress { get; } = new List<uint>();

		/// <summary>
		/// A uint count; calling code that decrements it below 0 would wrap to 4294967295.
		/// </summary>
		private uint _u_boss_fight_count = default(uint);

		/// <summary>
		/// boss当前挑战次数
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_boss_fight_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_boss_fight_count
		{
			get { return _u_boss_fight_count; }
			set { _u_boss_fight_count = value; }
		}
		/// <summary>
		/// u_bossid follows the fight count by tag number, but a reader decodes by tag, so the
		/// order of fields in the stream does not have to match.
		/// </summary>
		private uint _u_bossid = default(uint);

		/// <summary>
		/// boss ID
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"u_bossid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_bossid
		{
			get { return _u_bossid; }
			set { _u_bossid = value; }
		}
		/// <summary>
		/// Damage is a double, so totals beyond the uint range stay representable; 0.0 is skipped
		/// on write.
		/// </summary>
		private double _d_boss_damage = default(double);

		/// <summary>
		/// 对boss造成的伤害
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"d_boss_damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_boss_damage
		{
			get { return _d_boss_damage; }
			set { _d_boss_damage = value; }
		}

		/// <summary>
		/// 今日演习副本星级 每关星级
		/// </summary>
		[ProtoMember(9, Name=@"u_copy_star", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_copy_star { get; } = new List<uint>();

		/// <summary>
		/// 今日演习副本挑战次数 对应点map
		/// </summary>
		[ProtoMember(10, Name=@"u_copy_fight_count", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_copy_fight_count { get; } = new List<uint>();

		/// <summary>
		/// 今日演习副本购买次数 对应点map
		/// </summary>
		[ProtoMember(11, Name=@"u_copy_buy_count", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_copy_buy_count { get; } = new List<uint>();

		/// <summary>
		/// The three u_copy_ lists above are independent, and nothing here keeps their lengths
		/// equal, so code that pairs them by position must check each count.
		/// </summary>
		private uint _u_contribution = default(uint);

		/// <summary>
		/// 贡献值
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name=@"u_contribution", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_contribution
		{
			get { return _u_contribution; }
			set { _u_contribution = value; }
		}

		/// <summary>
		/// 签到状态
		/// </summary>
		[ProtoMember(13, Name=@"u_sign_state", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_sign_state { get; } = new List<uint>();

		/// <summary>
		/// 签到领取状态
		/// </summary>
		[ProtoMember(14, Name=@"u_sign_award", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_sign_award { get; } = new List<uint>();

		/// <summary>
		/// 任务领取状态
		/// </summary>
		[ProtoMember(15, Name=@"u_task_award_state", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_task_award_state { get; } = new List<uint>();

		/// <summary>
		/// 仓库投入记录
		/// </summary>
		[ProtoMember(16, Name=@"u_invest_count", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_invest_count { get; } = new List<uint>();

		/// <summary>
		/// A ulong, unlike the uint times in msgUnionMember, so only this field can hold a value
		/// such as 5000000000; 0 is the default and is not sent.
		/// </summary>
		private ulong _u_leave_time = default(ulong);

		/// <summary>
		/// 退出联盟时间
		/// </summary>
		[ProtoMember(17, IsRequired = false, Name=@"u_leave_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_leave_time
		{
			get { return _u_leave_time; }
			set { _u_leave_time = value; }
		}
		/// <summary>
		/// Yesterday's damage is a separate field beside d_boss_damage; this class does not move
		/// one value into the other.
		/// </summary>
		private double _d_last_boss_damage = default(double);

		/// <summary>
		/// 昨日对boss伤害
		/// </summary>
		[ProtoMember(18, IsRequired = false, Name=@"d_last_boss_damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_last_boss_damage
		{
			get { return _d_last_boss_damage; }
			set { _d_last_boss_damage = value; }
		}
		/// <summary>
		/// Unknown tags above 18 are stored here on decode and emitted again on encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

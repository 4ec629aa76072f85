/*
 * Protobuf-net message contracts for union features: skill upgrades, union copy listings, fight
 * start and end, sweeps, bought fight counts, buffs, building investment and upgrades, union
 * experience, rankings, info edits, search, awards and task completion. Each class only holds
 * data, and most come in pairs whose names differ only in the C or S after CMD_PVP_. Scalar fields
 * carry DefaultValue, so protobuf-net leaves them off the wire while they hold 0 or an empty
 * string. Repeated fields are getter-only lists that are filled in place. No state is shared
 * between classes and no call order is needed; each instance keeps unknown wire fields in its own
 * extension object, so they survive a read followed by a write.
 */
namespace CMD_PVPServer {
	using ProtoBuf = global::ProtoBuf;
	using System.Collections.Generic;
	
	/// <summary>
	/// The contract Name is the message name protobuf-net reports for schema purposes; on the wire
	/// only the ProtoMember tag numbers matter, so renaming the class or the Name leaves encoded
	/// bytes readable, while changing a tag number does not.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_PVP_S_UpgradeUnionSkill")]
	public class CMD_PVP_S_UpgradeUnionSkill : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// By default protobuf-net builds instances through this parameterless constructor during
		/// deserialization, so it must stay public and free of required arguments.
		/// </summary>
		public CMD_PVP_S_UpgradeUnionSkill() {}
		private uint _u_skillid = default(uint);
		/// <summary>
		/// Tag 1, encoded as a plain varint because TwosComplement on a uint needs no zigzag step;
		/// for example 300 is written as tag byte 0x08 followed by 0xAC 0x02, while 0 is omitted
		/// entirely because it equals the declared default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_skillid
		{
			get { return _u_skillid; }
			set { _u_skillid = value; }
		}
		/// <summary>
		/// The list is readonly and exposed without a setter, so callers and protobuf-net both fill
		/// it in place; deserializing appends each incoming element, and merging into an existing
		/// instance adds to what is already there rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _u_level = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// Not marked packed, so each element goes out as its own tag and varint: a list of 1 and 2
		/// becomes 0x10 0x01 0x10 0x02, and an empty list writes nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> u_level
		{
			get { return _u_level; }
		}
	
		private uint _u_unioncoin = default(uint);
		/// <summary>
		/// Tag 3 behaves like u_skillid: a value of 0 is not written and reads back as 0, so a
		/// receiver cannot tell an explicit zero from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_unioncoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_unioncoin
		{
			get { return _u_unioncoin; }
			set { _u_unioncoin = value; }
		}
		/// <summary>
		/// Holds wire fields whose tags this class does not declare; it stays null until
		/// protobuf-net or a caller asks for it with createIfMissing set.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation that delegates to Extensible.GetExtensionObject,
		/// which creates the store on first demand when createIfMissing is true and otherwise hands
		/// back whatever is stored, possibly null.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only a repeated list of msgUnionCopyInfo sub-messages; an empty list serializes to
	/// zero bytes, which is a valid message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUnionCopy")]
	public class CMD_PVP_S_QueryUnionCopy : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_QueryUnionCopy() {}
		
		private readonly global::System.Collections.Generic.List<msgUnionCopyInfo> _m_copyinfo = new global::System.Collections.Generic.List<msgUnionCopyInfo>();
		/// <summary>
		/// DataFormat.Default on a message type means each element is written as a length-prefixed
		/// nested message under tag 1, one entry per element.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"m_copyinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<msgUnionCopyInfo> m_copyinfo
		{
			get { return _m_copyinfo; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pairs a map id with a list of hero ids; nothing here ties how many ids may be sent to the
	/// map, so any limit lives with whatever reads this.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionCopyFightStart")]
	public class CMD_PVP_C_UnionCopyFightStart : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_UnionCopyFightStart() {}
		private uint _u_mapid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_mapid
		{
			get { return _u_mapid; }
			set { _u_mapid = value; }
		}
		/// <summary>
		/// Hero ids are 64-bit and written as unpacked varints, so a large id can take up to ten
		/// bytes plus its tag byte.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> u_herouid
		{
			get { return _u_herouid; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Returns hero details together with two physical power values; the hero list and the two
	/// scalars are independent fields, and any of them may be absent on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionCopyFightStart")]
	public class CMD_PVP_S_UnionCopyFightStart : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionCopyFightStart() {}
		
		/// <summary>
		/// Elements are msgHeroInfo from the PublicMessage namespace, encoded as length-prefixed
		/// nested messages under tag 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo
		{
			get { return _m_heroinfo; }
		}
	
		private uint _u_physicalpower = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_physicalpower
		{
			get { return _u_physicalpower; }
			set { _u_physicalpower = value; }
		}
		/// <summary>
		/// A ulong written as a varint; a value of 0 is omitted, and nothing in this class says
		/// what unit the number is in, so keep whatever encoding both sides already agree on.
		/// </summary>
		private ulong _u_physicalpowertime = default(ulong);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong u_physicalpowertime
		{
			get { return _u_physicalpowertime; }
			set { _u_physicalpowertime = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends a map id and a repeated list of doubles under tag 2; the list is filled in place like
	/// every other list here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionCopyFightEnd")]
	public class CMD_PVP_C_UnionCopyFightEnd : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_UnionCopyFightEnd() {}
		private uint _u_mapid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_mapid
		{
			get { return _u_mapid; }
			set { _u_mapid = value; }
		}
		private readonly global::System.Collections.Generic.List<double> _d_herohp = new global::System.Collections.Generic.List<double>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"d_herohp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<double> d_herohp
		{
			get { return _d_herohp; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The nested m_copyinfo starts as null and stays null after deserialization if tag 2 was
	/// absent, so code reading it must check for null before use.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionCopyFightEnd")]
	public class CMD_PVP_S_UnionCopyFightEnd : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionCopyFightEnd() {}
		private uint _u_iswin = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_iswin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_iswin
		{
			get { return _u_iswin; }
			set { _u_iswin = value; }
		}
		/// <summary>
		/// Null is the declared default, so protobuf-net skips the field when it is null and only
		/// writes a nested message when an instance is assigned.
		/// </summary>
		private msgUnionCopyInfo _m_copyinfo = null;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"m_copyinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public msgUnionCopyInfo m_copyinfo
		{
			get { return _m_copyinfo; }
			set { _m_copyinfo = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are optional uints; a sweep count of 0 is not sent and reads back as 0, the same
	/// as leaving it unset.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionCopySweep")]
	public class CMD_PVP_C_UnionCopySweep : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_UnionCopySweep() {}
		private uint _u_mapid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_mapid
		{
			get { return _u_mapid; }
			set { _u_mapid = value; }
		}
		private uint _u_sweepcount = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_sweepcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_sweepcount
		{
			get { return _u_sweepcount; }
			set { _u_sweepcount = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Combines an optional nested copy record with the same physical power pair that
	/// CMD_PVP_S_UnionCopyFightStart uses, under different tag numbers, so the two classes are not
	/// interchangeable on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionCopySweep")]
	public class CMD_PVP_S_UnionCopySweep : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionCopySweep() {}
		/// <summary>
		/// May be null after reading when tag 1 is missing; assign an instance before serializing
		/// if the receiver expects it.
		/// </summary>
		private msgUnionCopyInfo _m_copyinfo = null;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"m_copyinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public msgUnionCopyInfo m_copyinfo
		{
			get { return _m_copyinfo; }
			set { _m_copyinfo = value; }
		}
	
		private uint _u_physicalpower = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_physicalpower
		{
			get { return _u_physicalpower; }
			set { _u_physicalpower = value; }
		}
		private ulong _u_physicalpowertime = default(ulong);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong u_physicalpowertime
		{
			get { return _u_physicalpowertime; }
			set { _u_physicalpowertime = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A map id and a buy count, both plain varints that are dropped from the wire when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_BuyUnionCopyFight")]
	public class CMD_PVP_C_BuyUnionCopyFight : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_BuyUnionCopyFight() {}
		private uint _u_mapid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_mapid
		{
			get { return _u_mapid; }
			set { _u_mapid = value; }
		}
		private uint _u_buycount = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_buycount
		{
			get { return _u_buycount; }
			set { _u_buycount = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Two unrelated uints under tags 1 and 2; because zero values are omitted, a message with both
	/// at 0 encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_BuyUnionCopyFight")]
	public class CMD_PVP_S_BuyUnionCopyFight : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_BuyUnionCopyFight() {}
		private uint _u_diamond = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_diamond
		{
			get { return _u_diamond; }
			set { _u_diamond = value; }
		}
		private uint _u_addcount = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_addcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_addcount
		{
			get { return _u_addcount; }
			set { _u_addcount = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Identifies a buff by id and carries an operation code whose values are not defined in this
	/// class; any new code must be agreed with whatever reads it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionBuffOperate")]
	public class CMD_PVP_C_UnionBuffOperate : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_UnionBuffOperate() {}
		private uint _u_buffid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_buffid
		{
			get { return _u_buffid; }
			set { _u_buffid = value; }
		}
		private uint _u_operate = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_operate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_operate
		{
			get { return _u_operate; }
			set { _u_operate = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Returns a repeated list of msgUnionBuff nested messages, appended in place during
	/// deserialization.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionBuffOperate")]
	public class CMD_PVP_S_UnionBuffOperate : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionBuffOperate() {}
		private readonly global::System.Collections.Generic.List<msgUnionBuff> _m_buff = new global::System.Collections.Generic.List<msgUnionBuff>();
		[global::ProtoBuf.ProtoMemberAttribute(1, Name=@"m_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<msgUnionBuff> m_buff
		{
			get { return _m_buff; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends a building id and a cost id, both optional uints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_BuildingInvest")]
	public class CMD_PVP_C_BuildingInvest : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_BuildingInvest() {}
		private uint _u_buildingid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_buildingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_buildingid
		{
			get { return _u_buildingid; }
			set { _u_buildingid = value; }
		}
		private uint _u_costid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_costid
		{
			get { return _u_costid; }
			set { _u_costid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Gold is a ulong while diamond and cost id are uints, so gold alone can exceed 4294967295;
	/// keep that difference when mapping these fields to other types.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_BuildingInvest")]
	public class CMD_PVP_S_BuildingInvest : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_BuildingInvest() {}
		private ulong _u_gold = default(ulong);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong u_gold
		{
			get { return _u_gold; }
			set { _u_gold = value; }
		}
		private uint _u_diamond = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_diamond
		{
			get { return _u_diamond; }
			set { _u_diamond = value; }
		}
		private uint _u_costid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_costid
		{
			get { return _u_costid; }
			set { _u_costid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only a building id; with the id at 0 nothing is written and the message is empty on
	/// the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_BuildingUpgrade")]
	public class CMD_PVP_C_BuildingUpgrade : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_BuildingUpgrade() {}
		private uint _u_buildingid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_buildingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_buildingid
		{
			get { return _u_buildingid; }
			set { _u_buildingid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_BuildingUpgrade")]
	public class CMD_PVP_S_BuildingUpgrade : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_BuildingUpgrade() {}
		
		/// <summary>
		/// Level and experience travel as two separate repeated fields; nothing in the type keeps
		/// their lengths equal, so code that indexes them together should check both counts.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _u_buildinglevel = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(1, Name=@"u_buildinglevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> u_buildinglevel
		{
			get { return _u_buildinglevel; }
		}
	
		private readonly global::System.Collections.Generic.List<uint> _u_buildingexp = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"u_buildingexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> u_buildingexp
		{
			get { return _u_buildingexp; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends the union level and experience as scalars plus a repeated uint list under tag 3, which
	/// is written unpacked like the other uint lists here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionExpNotify")]
	public class CMD_PVP_S_UnionExpNotify : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionExpNotify() {}
		private uint _u_unionlevel = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_unionlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_unionlevel
		{
			get { return _u_unionlevel; }
			set { _u_unionlevel = value; }
		}
		private uint _u_unionexp = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_unionexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_unionexp
		{
			get { return _u_unionexp; }
			set { _u_unionexp = value; }
		}
		
		private readonly global::System.Collections.Generic.List<uint> _u_buildingexp = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"u_buildingexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> u_buildingexp
		{
			get { return _u_buildingexp; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A single u_type selector; 0 is not transmitted and reads back as 0, the same as leaving it
	/// unset.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_QueryUnionRank")]
	public class CMD_PVP_C_QueryUnionRank : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_QueryUnionRank() {}
		private uint _u_type = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_type
		{
			get { return _u_type; }
			set { _u_type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Returns a repeated list of msgUnionListInfo nested messages under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUnionRank")]
	public class CMD_PVP_S_QueryUnionRank : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_QueryUnionRank() {}
		
		private readonly global::System.Collections.Generic.List<msgUnionListInfo> _m_info = new global::System.Collections.Generic.List<msgUnionListInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"m_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<msgUnionListInfo> m_info
		{
			get { return _m_info; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// u_type, u_iconid and s_notice are separate optional fields, and this class does not make any
	/// of them depend on the value of u_type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_ModifyUnionInfo")]
	public class CMD_PVP_C_ModifyUnionInfo : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_ModifyUnionInfo() {}
		private uint _u_type = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_type
		{
			get { return _u_type; }
			set { _u_type = value; }
		}
		private uint _u_iconid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_iconid
		{
			get { return _u_iconid; }
			set { _u_iconid = value; }
		}
		/// <summary>
		/// The string defaults to empty and is omitted on the wire while empty, so after
		/// deserialization it holds an empty string rather than null when the field was not sent.
		/// </summary>
		private string _s_notice = "";
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"s_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string s_notice
		{
			get { return _s_notice; }
			set { _s_notice = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Mirrors the icon and notice fields of CMD_PVP_C_ModifyUnionInfo but under tags 1 and 2, one
	/// lower than in the request, so the two messages do not share a wire layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_ModifyUnionInfo")]
	public class CMD_PVP_S_ModifyUnionInfo : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_ModifyUnionInfo() {}
		private uint _u_iconid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_iconid
		{
			get { return _u_iconid; }
			set { _u_iconid = value; }
		}
		private string _s_notice = "";
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string s_notice
		{
			get { return _s_notice; }
			set { _s_notice = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends one string under tag 1; an empty string is not written and reads back as empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_SearchUnion")]
	public class CMD_PVP_C_SearchUnion : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_SearchUnion() {}
		private string _s_str = "";
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"s_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string s_str
		{
			get { return _s_str; }
			set { _s_str = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A user id and a contribution amount as 32-bit varints; both default to 0 and are omitted at
	/// that value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionAward")]
	public class CMD_PVP_C_UnionAward : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_C_UnionAward() {}
		private uint _u_userid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		private uint _u_contribution = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_contribution
		{
			get { return _u_contribution; }
			set { _u_contribution = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries a single task id under tag 1; a task id of 0 cannot be told apart from an absent
	/// field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionTaskFinish")]
	public class CMD_PVP_S_UnionTaskFinish : global::ProtoBuf.IExtensible
	{
		public CMD_PVP_S_UnionTaskFinish() {}
		private uint _u_taskid = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_taskid
		{
			get { return _u_taskid; }
			set { _u_taskid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

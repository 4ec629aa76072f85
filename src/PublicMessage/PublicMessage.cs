/*
 * Two protobuf-net message contracts, an item record and a hero record, that are turned to and
 * from protobuf bytes. Each property's ProtoMember number is its field tag on the wire. Scalars
 * with IsRequired false and a DefaultValue of zero are left out when they hold zero, and a reader
 * that finds them missing keeps the zero. List members have only a getter, so the serializer adds
 * decoded items to the list each object creates for itself. Each class keeps fields it does not
 * recognise in its own extension slot so that they survive being read and written again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace PublicMessage
{
	/// <summary>
	/// Item record: eight optional scalar fields with tags 1 to 8, all integers written as plain
	/// varints. Serializable lets the .NET runtime serializers handle it as well as protobuf.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = "msgItemInfo")]
	public class msgItemInfo: IExtensible
	{
		/// <summary>
		/// Holds wire fields whose tags are not declared below. protobuf-net fills it through
		/// GetExtensionObject while reading and writes its contents out again, so data from a peer
		/// with more fields is carried through untouched. It stays null until the first unknown
		/// field arrives.
		/// </summary>
		private IExtension extensionObject;
		
		private ulong _u_uniqueid;
		/// <summary>
		/// Tag 1 and the other tag numbers are what identify a field on the wire. Renaming the
		/// property is safe, but changing or reusing a number breaks agreement with any peer that
		/// encodes or decodes this message.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "u_uniqueid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_uniqueid
		{
			get { return _u_uniqueid; }
			set { _u_uniqueid = value; }
		}
	
		private uint _u_itemid;
		[ProtoMember(2, IsRequired = false, Name = "u_itemid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_itemid
		{
			get { return _u_itemid; }
			set { _u_itemid = value; }
		}
	
		private uint _u_count;
		/// <summary>
		/// Example: u_count = 300 is written as the tag byte 0x18 (field 3 shifted left three bits,
		/// wire type 0), then the varint bytes 0xAC 0x02. With u_count = 0 nothing is written,
		/// because zero equals the DefaultValue.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "u_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_count
		{
			get { return _u_count; }
			set { _u_count = value; }
		}
	
		private uint _u_level;
		[ProtoMember(4, IsRequired = false, Name = "u_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_level
		{
			get { return _u_level; }
			set { _u_level = value; }
		}
	
		/// <summary>
		/// The setter takes any uint. Nothing in this class limits the value to 0 or 1.
		/// </summary>
		private uint _u_istidy;
		[ProtoMember(5, IsRequired = false, Name = "u_istidy", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_istidy
		{
			get { return _u_istidy; }
			set { _u_istidy = value; }
		}
	
		/// <summary>
		/// Encoded as an unsigned 64-bit varint. Large values take up to ten bytes, and zero takes
		/// none.
		/// </summary>
		private ulong _u_collecttime;
		[ProtoMember(6, IsRequired = false, Name = "u_collecttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_collecttime
		{
			get { return _u_collecttime; }
			set { _u_collecttime = value; }
		}
	
		private ulong _u_equipherouid;
		[ProtoMember(7, IsRequired = false, Name = "u_equipherouid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_equipherouid
		{
			get { return _u_equipherouid; }
			set { _u_equipherouid = value; }
		}
	
		private uint _u_exp;
		[ProtoMember(8, IsRequired = false, Name = "u_exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_exp
		{
			get { return _u_exp; }
			set { _u_exp = value; }
		}

		/// <summary>
		/// protobuf-net calls this to reach the unknown-field store. If createIfMissing is false
		/// and no unknown field has been seen, it returns null and no store is allocated. If it is
		/// true, a store is created in extensionObject the first time and reused after that.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Hero record with tags 1 to 38. The layout is the same as the item record: varint integers,
	/// double fields, and repeated integer lists that the serializer fills in place. It has its own
	/// extension slot for unknown fields.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = "msgBaseHeroInfo")]
	public class msgBaseHeroInfo: IExtensible
	{
		/// <summary>
		/// The unknown-field store for this class. It works the same way as the one in msgItemInfo
		/// but is kept separately for each instance.
		/// </summary>
		private IExtension extensionObject;
		
		private ulong _u_uniqueid;
		[ProtoMember(1, IsRequired = false, Name = "u_uniqueid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_uniqueid
		{
			get { return _u_uniqueid; }
			set { _u_uniqueid = value; }
		}
	
		private uint _u_heroid;
		[ProtoMember(2, IsRequired = false, Name = "u_heroid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_heroid
		{
			get { return _u_heroid; }
			set { _u_heroid = value; }
		}
	
		private uint _u_level;
		[ProtoMember(3, IsRequired = false, Name = "u_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_level
		{
			get { return _u_level; }
			set { _u_level = value; }
		}
	
		private uint _u_devour;
		[ProtoMember(4, IsRequired = false, Name = "u_devour", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_devour
		{
			get { return _u_devour; }
			set { _u_devour = value; }
		}
	
		private uint _u_breaklevel;
		[ProtoMember(5, IsRequired = false, Name = "u_breaklevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_breaklevel
		{
			get { return _u_breaklevel; }
			set { _u_breaklevel = value; }
		}
	
		private uint _u_exp;
		[ProtoMember(6, IsRequired = false, Name = "u_exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_exp
		{
			get { return _u_exp; }
			set { _u_exp = value; }
		}
	
		/// <summary>
		/// Tags 7 to 14 are each a 64-bit unsigned varint. A zero in any of them is omitted, so on
		/// the wire an unset value and zero look the same.
		/// </summary>
		private ulong _u_weapon;
		[ProtoMember(7, IsRequired = false, Name = "u_weapon", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_weapon
		{
			get { return _u_weapon; }
			set { _u_weapon = value; }
		}
	
		private ulong _u_helmet;
		[ProtoMember(8, IsRequired = false, Name = "u_helmet", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_helmet
		{
			get { return _u_helmet; }
			set { _u_helmet = value; }
		}
	
		private ulong _u_clothes;
		[ProtoMember(9, IsRequired = false, Name = "u_clothes", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_clothes
		{
			get { return _u_clothes; }
			set { _u_clothes = value; }
		}
	
		private ulong _u_glove;
		[ProtoMember(10, IsRequired = false, Name = "u_glove", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_glove
		{
			get { return _u_glove; }
			set { _u_glove = value; }
		}
	
		private ulong _u_pants;
		[ProtoMember(11, IsRequired = false, Name = "u_pants", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_pants
		{
			get { return _u_pants; }
			set { _u_pants = value; }
		}
	
		private ulong _u_shoe;
		[ProtoMember(12, IsRequired = false, Name = "u_shoe", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_shoe
		{
			get { return _u_shoe; }
			set { _u_shoe = value; }
		}
	
		private ulong _u_necklace;
		[ProtoMember(13, IsRequired = false, Name = "u_necklace", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_necklace
		{
			get { return _u_necklace; }
			set { _u_necklace = value; }
		}
	
		private ulong _u_special;
		[ProtoMember(14, IsRequired = false, Name = "u_special", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_special
		{
			get { return _u_special; }
			set { _u_special = value; }
		}
	
		private uint _u_skilllevel_exclusive;
		[ProtoMember(15, IsRequired = false, Name = "u_skilllevel_exclusive", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_skilllevel_exclusive
		{
			get { return _u_skilllevel_exclusive; }
			set { _u_skilllevel_exclusive = value; }
		}
	
		/// <summary>
		/// From tag 16 on, the tag itself takes two bytes. For example, 16 shifted left three bits
		/// is 128, which encodes as 0x80 0x01, so these fields cost one more byte each than tags 1
		/// to 15.
		/// </summary>
		private uint _u_skilllevel_passive;
		[ProtoMember(16, IsRequired = false, Name = "u_skilllevel_passive", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_skilllevel_passive
		{
			get { return _u_skilllevel_passive; }
			set { _u_skilllevel_passive = value; }
		}
	
		private uint _u_skilllevel_ultimate;
		[ProtoMember(17, IsRequired = false, Name = "u_skilllevel_ultimate", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_skilllevel_ultimate
		{
			get { return _u_skilllevel_ultimate; }
			set { _u_skilllevel_ultimate = value; }
		}
	
		/// <summary>
		/// Readonly and without a setter, so the list is never null and can't be replaced. Callers
		/// add or clear items on it directly. Deserializing into an object that already has items
		/// appends to them. The member is not marked packed, so each element is written with its
		/// own tag: three runes cost three two-byte tags plus their varints.
		/// </summary>
		private readonly List<ulong> _u_rune = new List<ulong>();
		[ProtoMember(18, Name = "u_rune", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> u_rune
		{
			get { return _u_rune; }
		}

		/// <summary>
		/// Tags 19 to 32 hold double values. Every one of them has a default of 0.0, so a zero
		/// value is not sent, and the receiver sees 0.0 whether the sender set zero or never set
		/// the field.
		/// </summary>
		private double _d_extraattack;
		[ProtoMember(19, IsRequired = false, Name = "d_extraattack", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extraattack
		{
			get { return _d_extraattack; }
			set { _d_extraattack = value; }
		}
	
		private double _d_extramattack;
		[ProtoMember(20, IsRequired = false, Name = "d_extramattack", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extramattack
		{
			get { return _d_extramattack; }
			set { _d_extramattack = value; }
		}
	
		private double _d_extradef;
		[ProtoMember(21, IsRequired = false, Name = "d_extradef", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extradef
		{
			get { return _d_extradef; }
			set { _d_extradef = value; }
		}
	
		private double _d_extramdef;
		[ProtoMember(22, IsRequired = false, Name = "d_extramdef", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extramdef
		{
			get { return _d_extramdef; }
			set { _d_extramdef = value; }
		}
	
		private double _d_extrahp;
		[ProtoMember(23, IsRequired = false, Name = "d_extrahp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrahp
		{
			get { return _d_extrahp; }
			set { _d_extrahp = value; }
		}
	
		private double _d_extraspeed;
		[ProtoMember(24, IsRequired = false, Name = "d_extraspeed", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extraspeed
		{
			get { return _d_extraspeed; }
			set { _d_extraspeed = value; }
		}
	
		private double _d_extrahit;
		[ProtoMember(25, IsRequired = false, Name = "d_extrahit", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrahit
		{
			get { return _d_extrahit; }
			set { _d_extrahit = value; }
		}
	
		private double _d_extrabaoji;
		[ProtoMember(26, IsRequired = false, Name = "d_extrabaoji", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrabaoji
		{
			get { return _d_extrabaoji; }
			set { _d_extrabaoji = value; }
		}
	
		private double _d_extrabaojidm;
		[ProtoMember(27, IsRequired = false, Name = "d_extrabaojidm", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrabaojidm
		{
			get { return _d_extrabaojidm; }
			set { _d_extrabaojidm = value; }
		}
	
		private double _d_extrashanbi;
		[ProtoMember(28, IsRequired = false, Name = "d_extrashanbi", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrashanbi
		{
			get { return _d_extrashanbi; }
			set { _d_extrashanbi = value; }
		}
	
		private double _d_extraxixue;
		[ProtoMember(29, IsRequired = false, Name = "d_extraxixue", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extraxixue
		{
			get { return _d_extraxixue; }
			set { _d_extraxixue = value; }
		}
	
		private double _d_extrazhenshidm;
		[ProtoMember(30, IsRequired = false, Name = "d_extrazhenshidm", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrazhenshidm
		{
			get { return _d_extrazhenshidm; }
			set { _d_extrazhenshidm = value; }
		}
	
		private double _d_extraenergy;
		[ProtoMember(31, IsRequired = false, Name = "d_extraenergy", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extraenergy
		{
			get { return _d_extraenergy; }
			set { _d_extraenergy = value; }
		}
	
		private double _d_extrabaojidef;
		[ProtoMember(32, IsRequired = false, Name = "d_extrabaojidef", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double d_extrabaojidef
		{
			get { return _d_extrabaojidef; }
			set { _d_extrabaojidef = value; }
		}
	
		/// <summary>
		/// Tags 33 to 36 are repeated uint lists that follow the same append-in-place rules as
		/// u_rune. An empty list writes nothing, and reading a message without these tags leaves
		/// them empty.
		/// </summary>
		private readonly List<uint> _u_devourhero = new List<uint>();
		[ProtoMember(33, Name = "u_devourhero", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_devourhero
		{
			get { return _u_devourhero; }
		}

		private readonly List<uint> _u_devourskilllevel = new List<uint>();
		[ProtoMember(34, Name = "u_devourskilllevel", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_devourskilllevel
		{
			get { return _u_devourskilllevel; }
		}

		private readonly List<uint> _u_levelmaterials = new List<uint>();
		[ProtoMember(35, Name = "u_levelmaterials", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_levelmaterials
		{
			get { return _u_levelmaterials; }
		}

		/// <summary>
		/// No code in this class ties the length of this list to u_levelmaterials or to any other
		/// list. Each one is encoded and decoded on its own.
		/// </summary>
		private readonly List<uint> _u_levelmaterialscount = new List<uint>();
		[ProtoMember(36, Name = "u_levelmaterialscount", DataFormat = DataFormat.TwosComplement)]
		public List<uint> u_levelmaterialscount
		{
			get { return _u_levelmaterialscount; }
		}

		/// <summary>
		/// Unsigned 64-bit varint under tag 37, omitted when it is zero.
		/// </summary>
		private ulong _u_levelgold;
		[ProtoMember(37, IsRequired = false, Name = "u_levelgold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		public ulong u_levelgold
		{
			get { return _u_levelgold; }
			set { _u_levelgold = value; }
		}
	
		/// <summary>
		/// Tag 38. The setter accepts any uint, and only zero is left off the wire.
		/// </summary>
		private uint _u_islock;
		[ProtoMember(38, IsRequired = false, Name = "u_islock", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_islock
		{
			get { return _u_islock; }
			set { _u_islock = value; }
		}

		/// <summary>
		/// Same lazy store lookup as in msgItemInfo. It returns null when createIfMissing is false
		/// and no unknown tag has been read into this instance.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

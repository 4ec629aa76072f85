/*
 * Declares protobuf-net message contracts: plain classes whose public properties are bound by
 * ProtoMember attributes to numbered protobuf fields, so a protobuf-net serializer can turn each
 * instance into wire bytes and back. None of the classes holds logic; each property only reads or
 * writes its private backing field, and repeated fields are getter-only lists created empty with
 * the object. Scalar fields carry a DefaultValue equal to their type's zero and nested message
 * fields default to null, so those values are left off the wire when written and come back as the
 * same defaults when read. msgItemInfo and msgBaseHeroInfo appear here only as nested message
 * types inside msgHeroInfo and CMD_PB_S_AwardNotify. Every class implements IExtensible, so fields
 * whose numbers a class does not declare are held on the instance instead of being dropped.
 */
namespace PublicMessage
{
  /// <summary>
  /// Only the numbers in the ProtoMember attributes identify fields on the wire, so renumbering a
  /// member breaks compatibility with any peer using the same schema. Renaming the C# property
  /// leaves the wire format unchanged because each attribute also carries an explicit Name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgHeroInfo")]
  public class msgHeroInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The empty public constructor gives protobuf-net a parameterless way to create the object
    /// before it fills in fields. The list field initializers run as part of construction, so
    /// m_rune and the uint lists are never null, even for a message read from zero bytes.
    /// </summary>
    public msgHeroInfo() {}
    
    /// <summary>
    /// One of two ulong scalars in this class, with u_levelgold. As a varint a ulong takes 1 to 10
    /// bytes depending on its size, so small identifiers are cheaper on the wire than large ones.
    /// </summary>
    private ulong _u_uniqueid;
    /// <summary>
    /// TwosComplement selects plain varint encoding with no zigzag step, which suits unsigned
    /// values. With DefaultValue 0 an id of 0 is not written, so a reader cannot tell a zero id
    /// from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    private uint _u_heroid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_heroid
    {
      get { return _u_heroid; }
      set { _u_heroid = value; }
    }
    /// <summary>
    /// Worked encoding: u_level = 300 writes the tag (3 &lt;&lt; 3) | 0 = 0x18 followed by the
    /// varint 0xAC 0x02, three bytes in all. u_level = 0 writes nothing and still reads back as 0.
    /// </summary>
    private uint _u_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_level
    {
      get { return _u_level; }
      set { _u_level = value; }
    }
    private uint _u_devour;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_devour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_devour
    {
      get { return _u_devour; }
      set { _u_devour = value; }
    }
    private uint _u_breaklevel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_breaklevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_breaklevel
    {
      get { return _u_breaklevel; }
      set { _u_breaklevel = value; }
    }
    /// <summary>
    /// u_exp is 32-bit, so it can hold at most 4,294,967,295. Any larger total would need a type
    /// change here and in every peer.
    /// </summary>
    private uint _u_exp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_exp
    {
      get { return _u_exp; }
      set { _u_exp = value; }
    }
    /// <summary>
    /// Each of the eight single msgItemInfo slots, m_weapon through m_special, uses
    /// DataFormat.Default and is therefore written as a length-delimited sub-message. A null slot
    /// is skipped when writing and stays null after reading if its field is absent, so code reading
    /// an empty slot must check for null.
    /// </summary>
    private msgItemInfo _m_weapon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"m_weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_weapon
    {
      get { return _m_weapon; }
      set { _m_weapon = value; }
    }
    private msgItemInfo _m_helmet;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"m_helmet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_helmet
    {
      get { return _m_helmet; }
      set { _m_helmet = value; }
    }
    private msgItemInfo _m_clothes;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"m_clothes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_clothes
    {
      get { return _m_clothes; }
      set { _m_clothes = value; }
    }
    private msgItemInfo _m_glove;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"m_glove", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_glove
    {
      get { return _m_glove; }
      set { _m_glove = value; }
    }
    private msgItemInfo _m_pants;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"m_pants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_pants
    {
      get { return _m_pants; }
      set { _m_pants = value; }
    }
    private msgItemInfo _m_shoe;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"m_shoe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_shoe
    {
      get { return _m_shoe; }
      set { _m_shoe = value; }
    }
    private msgItemInfo _m_necklace;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"m_necklace", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_necklace
    {
      get { return _m_necklace; }
      set { _m_necklace = value; }
    }
    private msgItemInfo _m_special;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"m_special", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgItemInfo m_special
    {
      get { return _m_special; }
      set { _m_special = value; }
    }
    /// <summary>
    /// Field 15 is the highest number whose tag still fits in one byte: (15 &lt;&lt; 3) | 0 = 120.
    /// </summary>
    private uint _u_skilllevel_exclusive;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"u_skilllevel_exclusive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_skilllevel_exclusive
    {
      get { return _u_skilllevel_exclusive; }
      set { _u_skilllevel_exclusive = value; }
    }
    /// <summary>
    /// From field 16 onward every tag takes two bytes: (16 &lt;&lt; 3) | 0 = 128, which encodes as
    /// 0x80 0x01. Each nonzero value from here to field 38 therefore costs one byte more than it
    /// would with a number below 16.
    /// </summary>
    private uint _u_skilllevel_passive;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"u_skilllevel_passive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_skilllevel_passive
    {
      get { return _u_skilllevel_passive; }
      set { _u_skilllevel_passive = value; }
    }
    private uint _u_skilllevel_ultimate;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"u_skilllevel_ultimate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_skilllevel_ultimate
    {
      get { return _u_skilllevel_ultimate; }
      set { _u_skilllevel_ultimate = value; }
    }
    /// <summary>
    /// Repeated sub-message field held in a readonly field behind a getter, so callers change its
    /// contents with Add, Remove or Clear and never replace the list. Merging data into an existing
    /// instance appends to what the list already holds, so reusing an object for a second read
    /// without clearing it duplicates the entries. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgItemInfo> _m_rune = new global::System.Collections.Generic.List<msgItemInfo>();
    [global::ProtoBuf.ProtoMember(18, Name=@"m_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgItemInfo> m_rune
    {
      get { return _m_rune; }
    }
  
    /// <summary>
    /// The double fields 19 to 32 all have DefaultValue 0.0, so a value of exactly zero is omitted.
    /// Because the test is by value, any nonzero result, however small, is still written.
    /// </summary>
    private double _d_extraattack;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"d_extraattack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extraattack
    {
      get { return _d_extraattack; }
      set { _d_extraattack = value; }
    }
    private double _d_extramattack;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"d_extramattack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extramattack
    {
      get { return _d_extramattack; }
      set { _d_extramattack = value; }
    }
    private double _d_extradef;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"d_extradef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extradef
    {
      get { return _d_extradef; }
      set { _d_extradef = value; }
    }
    private double _d_extramdef;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"d_extramdef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extramdef
    {
      get { return _d_extramdef; }
      set { _d_extramdef = value; }
    }
    private double _d_extrahp;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"d_extrahp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrahp
    {
      get { return _d_extrahp; }
      set { _d_extrahp = value; }
    }
    private double _d_extraspeed;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"d_extraspeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extraspeed
    {
      get { return _d_extraspeed; }
      set { _d_extraspeed = value; }
    }
    private double _d_extrahit;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"d_extrahit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrahit
    {
      get { return _d_extrahit; }
      set { _d_extrahit = value; }
    }
    private double _d_extrabaoji;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"d_extrabaoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrabaoji
    {
      get { return _d_extrabaoji; }
      set { _d_extrabaoji = value; }
    }
    private double _d_extrabaojidm;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"d_extrabaojidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrabaojidm
    {
      get { return _d_extrabaojidm; }
      set { _d_extrabaojidm = value; }
    }
    private double _d_extrashanbi;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"d_extrashanbi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrashanbi
    {
      get { return _d_extrashanbi; }
      set { _d_extrashanbi = value; }
    }
    private double _d_extraxixue;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"d_extraxixue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extraxixue
    {
      get { return _d_extraxixue; }
      set { _d_extraxixue = value; }
    }
    private double _d_extrazhenshidm;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"d_extrazhenshidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrazhenshidm
    {
      get { return _d_extrazhenshidm; }
      set { _d_extrazhenshidm = value; }
    }
    private double _d_extraenergy;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"d_extraenergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extraenergy
    {
      get { return _d_extraenergy; }
      set { _d_extraenergy = value; }
    }
    /// <summary>
    /// Last of the double fields; the next number, 33, goes back to repeated uint data.
    /// </summary>
    private double _d_extrabaojidef;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"d_extrabaojidef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_extrabaojidef
    {
      get { return _d_extrabaojidef; }
      set { _d_extrabaojidef = value; }
    }
    /// <summary>
    /// u_devourhero and the next list, u_devourskilllevel, are independent repeated fields. Nothing
    /// here keeps their lengths equal, so any code that matches them by position must check both
    /// counts itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_devourhero = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(33, Name=@"u_devourhero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_devourhero
    {
      get { return _u_devourhero; }
    }
  
    private readonly global::System.Collections.Generic.List<uint> _u_devourskilllevel = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(34, Name=@"u_devourskilllevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_devourskilllevel
    {
      get { return _u_devourskilllevel; }
    }
  
    /// <summary>
    /// Like the devour lists, u_levelmaterials and u_levelmaterialscount are separate fields with
    /// no shared length. Duplicate values are kept as written because repeated fields are plain
    /// lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_levelmaterials = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(35, Name=@"u_levelmaterials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_levelmaterials
    {
      get { return _u_levelmaterials; }
    }
  
    /// <summary>
    /// IsPacked is not set, so each element is written as its own tagged varint. Worked size: [1,
    /// 2, 3] in field 36 needs the tag (36 &lt;&lt; 3) = 288, encoded as 0xA0 0x02, before each
    /// one-byte value, for 3 × 3 = 9 bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_levelmaterialscount = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(36, Name=@"u_levelmaterialscount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_levelmaterialscount
    {
      get { return _u_levelmaterialscount; }
    }
  
    /// <summary>
    /// Unlike most amounts in this file, this one is a 64-bit ulong, so its range reaches
    /// 18,446,744,073,709,551,615. It is still omitted when 0.
    /// </summary>
    private ulong _u_levelgold;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"u_levelgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_levelgold
    {
      get { return _u_levelgold; }
      set { _u_levelgold = value; }
    }
    /// <summary>
    /// Stored as uint, so the contract allows any 32-bit value, not only 0 and 1. 0 is the default
    /// and is left off the wire.
    /// </summary>
    private uint _u_islock;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"u_islock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_islock
    {
      get { return _u_islock; }
      set { _u_islock = value; }
    }
    /// <summary>
    /// Holds any fields read from the wire whose numbers this class does not declare, so they can
    /// be written out again unchanged. It stays null until protobuf-net requests it with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so this method can be reached only through an IExtensible
    /// reference, not as a public member of msgHeroInfo. The same pattern closes every class in
    /// this file.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two repeated ulong fields and nothing else. Its numbering differs from
  /// msgUserBattleArray, where field 2 is u_hook and u_arenadef is field 3. Bytes of one type read
  /// as the other would therefore put values into the wrong list without any error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgOutsideFetter")]
  public class msgOutsideFetter : global::ProtoBuf.IExtensible
  {
    public msgOutsideFetter() {}
    
    /// <summary>
    /// Order is preserved: elements are written in list order and appended in the same order when
    /// read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_map = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"u_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_map
    {
      get { return _u_map; }
    }
  
    private readonly global::System.Collections.Generic.List<ulong> _u_arenadef = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"u_arenadef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_arenadef
    {
      get { return _u_arenadef; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All scalar amounts are uint with default 0, so only nonzero amounts cost space. Worked size:
  /// an award with only u_addgold = 50 serializes to two bytes, tag 0x08 and value 0x32, and every
  /// other amount reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgMapAward")]
  public class msgMapAward : global::ProtoBuf.IExtensible
  {
    public msgMapAward() {}
    
    private uint _u_addgold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_addgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addgold
    {
      get { return _u_addgold; }
      set { _u_addgold = value; }
    }
    private uint _u_addexp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_addexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addexp
    {
      get { return _u_addexp; }
      set { _u_addexp = value; }
    }
    /// <summary>
    /// u_itemid and u_itemcount are separate repeated fields. Nothing in this class ties their
    /// lengths together, so a reader that pairs them by index must first confirm the counts match.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_itemid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"u_itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemid
    {
      get { return _u_itemid; }
    }
  
    private readonly global::System.Collections.Generic.List<uint> _u_itemcount = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"u_itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemcount
    {
      get { return _u_itemcount; }
    }
  
    private uint _u_addheroexp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_addheroexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addheroexp
    {
      get { return _u_addheroexp; }
      set { _u_addheroexp = value; }
    }
    private uint _u_adddiamond;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_adddiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_adddiamond
    {
      get { return _u_adddiamond; }
      set { _u_adddiamond = value; }
    }
    private uint _u_addrunechip;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_addrunechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addrunechip
    {
      get { return _u_addrunechip; }
      set { _u_addrunechip = value; }
    }
    private uint _u_addequipcoin;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_addequipcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addequipcoin
    {
      get { return _u_addequipcoin; }
      set { _u_addequipcoin = value; }
    }
    private uint _u_addhonor;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_addhonor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addhonor
    {
      get { return _u_addhonor; }
      set { _u_addhonor = value; }
    }
    private uint _u_addphysicalpower;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"u_addphysicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addphysicalpower
    {
      get { return _u_addphysicalpower; }
      set { _u_addphysicalpower = value; }
    }
    /// <summary>
    /// Also a uint rather than a bool, so a nonzero value of any size is carried as is. When it is
    /// 0 it is omitted, just like the amounts.
    /// </summary>
    private uint _u_has_award;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"u_has_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_has_award
    {
      get { return _u_has_award; }
      set { _u_has_award = value; }
    }
    private uint _u_addunioncoin;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"u_addunioncoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addunioncoin
    {
      get { return _u_addunioncoin; }
      set { _u_addunioncoin = value; }
    }
    private uint _u_addcontribution;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"u_addcontribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addcontribution
    {
      get { return _u_addcontribution; }
      set { _u_addcontribution = value; }
    }
    private uint _u_dollcoin;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"u_dollcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_dollcoin
    {
      get { return _u_dollcoin; }
      set { _u_dollcoin = value; }
    }
    /// <summary>
    /// With createIfMissing false, the helper returns the current value, which is null for an
    /// instance that never received unknown fields. With true, it creates the holder on first use
    /// and stores it through the ref argument.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fields 1 to 3 are repeated ulong lists and fields 4 and 5 are uint totals. Its u_map and
  /// u_arenadef share names with msgOutsideFetter, but u_arenadef has a different field number
  /// here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserBattleArray")]
  public class msgUserBattleArray : global::ProtoBuf.IExtensible
  {
    public msgUserBattleArray() {}
    
    /// <summary>
    /// Getter-only like every list in the file. To replace the contents, clear the list and add the
    /// new values, since the reference itself cannot be swapped.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_map = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"u_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_map
    {
      get { return _u_map; }
    }
  
    private readonly global::System.Collections.Generic.List<ulong> _u_hook = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"u_hook", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_hook
    {
      get { return _u_hook; }
    }
  
    private readonly global::System.Collections.Generic.List<ulong> _u_arenadef = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(3, Name=@"u_arenadef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_arenadef
    {
      get { return _u_arenadef; }
    }
  
    /// <summary>
    /// The range is 0 to 4,294,967,295; a larger figure cannot be stored without widening the type
    /// here and in every peer.
    /// </summary>
    private uint _u_arenadefpower;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_arenadefpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_arenadefpower
    {
      get { return _u_arenadefpower; }
      set { _u_arenadefpower = value; }
    }
    private uint _u_mappower;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_mappower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_mappower
    {
      get { return _u_mappower; }
      set { _u_mappower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine ulong fields numbered 1 to 9, all defaulting to 0. The class fixes no unit or epoch for
  /// them; it only carries the numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserCacheTime")]
  public class msgUserCacheTime : global::ProtoBuf.IExtensible
  {
    public msgUserCacheTime() {}
    
    /// <summary>
    /// Each field is a varint, so its size grows with its value. For example, 127 takes one byte,
    /// while 128 takes two bytes, 0x80 0x01.
    /// </summary>
    private ulong _u_mapinfotime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_mapinfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_mapinfotime
    {
      get { return _u_mapinfotime; }
      set { _u_mapinfotime = value; }
    }
    private ulong _u_hookinfotime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_hookinfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_hookinfotime
    {
      get { return _u_hookinfotime; }
      set { _u_hookinfotime = value; }
    }
    private ulong _u_copyinfotime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_copyinfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_copyinfotime
    {
      get { return _u_copyinfotime; }
      set { _u_copyinfotime = value; }
    }
    private ulong _u_dispatchinfotime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_dispatchinfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_dispatchinfotime
    {
      get { return _u_dispatchinfotime; }
      set { _u_dispatchinfotime = value; }
    }
    private ulong _u_arenainfotime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_arenainfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_arenainfotime
    {
      get { return _u_arenainfotime; }
      set { _u_arenainfotime = value; }
    }
    private ulong _u_buygoldtime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_buygoldtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_buygoldtime
    {
      get { return _u_buygoldtime; }
      set { _u_buygoldtime = value; }
    }
    private ulong _u_buyphysicaltime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_buyphysicaltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_buyphysicaltime
    {
      get { return _u_buyphysicaltime; }
      set { _u_buyphysicaltime = value; }
    }
    private ulong _u_cardinfotime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_cardinfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_cardinfotime
    {
      get { return _u_cardinfotime; }
      set { _u_cardinfotime = value; }
    }
    private ulong _u_unioninfotime;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_unioninfotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_unioninfotime
    {
      get { return _u_unioninfotime; }
      set { _u_unioninfotime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both members are repeated sub-message lists. When both are empty and no unknown fields are
  /// held, the message serializes to zero bytes, and reading zero bytes gives back an instance with
  /// two empty lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_PB_S_AwardNotify")]
  public class CMD_PB_S_AwardNotify : global::ProtoBuf.IExtensible
  {
    public CMD_PB_S_AwardNotify() {}

    /// <summary>
    /// Each msgItemInfo element is written as its own length-delimited field-1 entry. On reading,
    /// elements are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgItemInfo> _m_iteminfo = new global::System.Collections.Generic.List<msgItemInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgItemInfo> m_iteminfo
    {
      get { return _m_iteminfo; }
    }

    /// <summary>
    /// Repeated field 2 of msgBaseHeroInfo sub-messages. Its entries are independent of m_iteminfo,
    /// so either list may be empty while the other has entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgBaseHeroInfo> _m_baseheroinfo = new global::System.Collections.Generic.List<msgBaseHeroInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_baseheroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgBaseHeroInfo> m_baseheroinfo
    {
      get { return _m_baseheroinfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two repeated ulong lists and nothing else. Each element of u_itemuid is written as its own
  /// field-1 entry and each element of u_herouid as its own field-2 entry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_PB_S_RemoveNotify")]
  public class CMD_PB_S_RemoveNotify : global::ProtoBuf.IExtensible
  {
    public CMD_PB_S_RemoveNotify() {}
    
    /// <summary>
    /// List order is the order on the wire and is kept when read back. Duplicates are neither
    /// removed nor merged.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid
    {
      get { return _u_itemuid; }
    }
  
    private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_herouid
    {
      get { return _u_herouid; }
    }
  
    /// <summary>
    /// Same extension holder as in the other classes, so unknown fields in a remove notify survive
    /// a read and write cycle through this type.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

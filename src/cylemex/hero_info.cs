/*
 * Defines two protobuf-net message contracts: HERO_INFO, a flat record of 54 tagged members mixing
 * identifiers, text, raw bytes, int stats and float modifiers, and HERO_INFO_ARRAY, which carries
 * a list of HERO_INFO under tag 1. A serializer reads or writes the array and fills each HERO_INFO
 * member by tag number. The property bodies only store and return their backing fields and do no
 * checking. Optional members equal to their declared default are not written. Both classes keep an
 * extension object so that tags the contract does not declare are preserved instead of being
 * dropped.
 */
namespace cylemex
{
  /// <summary>
  /// The contract name only matters to schema tooling. The binary form depends on the tag numbers
  /// alone, so renaming the class or a property leaves the bytes unchanged. Changing a tag number
  /// sends existing data to a different member, or into the extension store if no member uses that
  /// tag any more.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HERO_INFO")]
  public class HERO_INFO : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The serializer creates instances through this constructor and then assigns members. Every
    /// backing field therefore starts at the initializer shown beside it, and a tag missing from
    /// the input keeps that initial value.
    /// </summary>
    public HERO_INFO() {}
    
    /// <summary>
    /// id is the only member of HERO_INFO marked required, so it is written even when it is 0. As a
    /// uint varint it takes one byte up to 127 and two bytes from 128 to 16383; for example, 300
    /// encodes as AC 02.
    /// </summary>
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// TwosComplement on a signed int means a plain varint, not zigzag. A negative value such as -1
    /// is sign-extended to 64 bits and costs ten bytes, and this holds for every int member below.
    /// A value of 0 matches the DefaultValue and is skipped.
    /// </summary>
    private int _career = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int career
    {
      get { return _career; }
      set { _career = value; }
    }
    /// <summary>
    /// name is carried as raw bytes, not as a string, so neither the serializer nor this class
    /// applies any text decoding. Its initial value and DefaultValue are both null, and a null
    /// array is not written.
    /// </summary>
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Strings start as "" rather than null, so a message that omitted this field still yields a
    /// non-null value. Writing "" emits nothing because it equals the DefaultValue.
    /// </summary>
    private string _name_key = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name_key
    {
      get { return _name_key; }
      set { _name_key = value; }
    }
    private int _race = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int race
    {
      get { return _race; }
      set { _race = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Because this member is unsigned it cannot hold negatives. Values up to 127 fit in one varint
    /// byte, and the maximum of 4294967295 needs five.
    /// </summary>
    private uint _file = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"file", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint file
    {
      get { return _file; }
      set { _file = value; }
    }
    private string _card = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string card
    {
      get { return _card; }
      set { _card = value; }
    }
    private string _intro = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"intro", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string intro
    {
      get { return _intro; }
      set { _intro = value; }
    }
    private string _un_lock_str = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"un_lock_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string un_lock_str
    {
      get { return _un_lock_str; }
      set { _un_lock_str = value; }
    }
    /// <summary>
    /// The setters accept any int, including negatives and zero. No range rule is applied here, so
    /// any limits on these values must be enforced by whatever code assigns them.
    /// </summary>
    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _gilding = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gilding", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gilding
    {
      get { return _gilding; }
      set { _gilding = value; }
    }
    private string _player_design = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"player_design", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_design
    {
      get { return _player_design; }
      set { _player_design = value; }
    }
    /// <summary>
    /// FixedSize on a float selects the 32-bit wire type, so every written value costs four data
    /// bytes however small it is. Tag 14 still has a one-byte key: (14 &lt;&lt; 3) | 5 = 117.
    /// </summary>
    private float _stance = default(float);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"stance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float stance
    {
      get { return _stance; }
      set { _stance = value; }
    }
    private int _heromutex = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"heromutex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heromutex
    {
      get { return _heromutex; }
      set { _heromutex = value; }
    }
    /// <summary>
    /// From tag 16 on, keys need two bytes, since (16 &lt;&lt; 3) | 0 = 128 exceeds the one-byte
    /// varint range of 0 to 127. Only tags 1 to 15 get one-byte keys.
    /// </summary>
    private int _order = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private int _hero_type = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"hero_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_type
    {
      get { return _hero_type; }
      set { _hero_type = value; }
    }
    private int _energy_slot = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"energy_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy_slot
    {
      get { return _energy_slot; }
      set { _energy_slot = value; }
    }
    /// <summary>
    /// Tags 19 to 32 are int members whose name stems reappear in the same order as the float
    /// members at tags 33 to 46, which add an _add suffix. The same stems appear again as the float
    /// members at tags 6 to 19 of HEROEAT.
    /// </summary>
    private int _attack = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _mattck = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"mattck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mattck
    {
      get { return _mattck; }
      set { _mattck = value; }
    }
    private int _def = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int def
    {
      get { return _def; }
      set { _def = value; }
    }
    private int _mdef = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"mdef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mdef
    {
      get { return _mdef; }
      set { _mdef = value; }
    }
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _speed = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _hit = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    private int _baoji = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baoji
    {
      get { return _baoji; }
      set { _baoji = value; }
    }
    private int _baojidm = default(int);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"baojidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baojidm
    {
      get { return _baojidm; }
      set { _baojidm = value; }
    }
    private int _shanbi = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"shanbi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shanbi
    {
      get { return _shanbi; }
      set { _shanbi = value; }
    }
    private int _xixue = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"xixue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xixue
    {
      get { return _xixue; }
      set { _xixue = value; }
    }
    private int _zhenshidm = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"zhenshidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zhenshidm
    {
      get { return _zhenshidm; }
      set { _zhenshidm = value; }
    }
    private int _energy = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private int _baojidef = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"baojidef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baojidef
    {
      get { return _baojidef; }
      set { _baojidef = value; }
    }
    /// <summary>
    /// Each _add member is a float with a zero default, so 0.0 is not written, while a nonzero
    /// value such as 0.5 always takes four data bytes. Its key is two bytes: (33 &lt;&lt; 3) | 5 =
    /// 269.
    /// </summary>
    private float _attack_add = default(float);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"attack_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float attack_add
    {
      get { return _attack_add; }
      set { _attack_add = value; }
    }
    private float _mattck_add = default(float);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"mattck_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float mattck_add
    {
      get { return _mattck_add; }
      set { _mattck_add = value; }
    }
    private float _def_add = default(float);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"def_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float def_add
    {
      get { return _def_add; }
      set { _def_add = value; }
    }
    private float _mdef_add = default(float);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"mdef_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float mdef_add
    {
      get { return _mdef_add; }
      set { _mdef_add = value; }
    }
    private float _hp_add = default(float);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"hp_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hp_add
    {
      get { return _hp_add; }
      set { _hp_add = value; }
    }
    private float _speed_add = default(float);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"speed_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float speed_add
    {
      get { return _speed_add; }
      set { _speed_add = value; }
    }
    private float _hit_add = default(float);
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"hit_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hit_add
    {
      get { return _hit_add; }
      set { _hit_add = value; }
    }
    private float _baoji_add = default(float);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"baoji_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baoji_add
    {
      get { return _baoji_add; }
      set { _baoji_add = value; }
    }
    private float _baojidm_add = default(float);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"baojidm_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baojidm_add
    {
      get { return _baojidm_add; }
      set { _baojidm_add = value; }
    }
    private float _shanbi_add = default(float);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"shanbi_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float shanbi_add
    {
      get { return _shanbi_add; }
      set { _shanbi_add = value; }
    }
    private float _xixue_add = default(float);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"xixue_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float xixue_add
    {
      get { return _xixue_add; }
      set { _xixue_add = value; }
    }
    private float _zhenshidm_add = default(float);
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"zhenshidm_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float zhenshidm_add
    {
      get { return _zhenshidm_add; }
      set { _zhenshidm_add = value; }
    }
    private float _energy_add = default(float);
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"energy_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float energy_add
    {
      get { return _energy_add; }
      set { _energy_add = value; }
    }
    private float _baojidef_add = default(float);
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"baojidef_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baojidef_add
    {
      get { return _baojidef_add; }
      set { _baojidef_add = value; }
    }
    /// <summary>
    /// race_skill and player_skill are uints that default to 0. As with every defaulted member
    /// here, a stored 0 is indistinguishable on the wire from an absent field.
    /// </summary>
    private uint _race_skill = default(uint);
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"race_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint race_skill
    {
      get { return _race_skill; }
      set { _race_skill = value; }
    }
    private uint _player_skill = default(uint);
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"player_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint player_skill
    {
      get { return _player_skill; }
      set { _player_skill = value; }
    }
    /// <summary>
    /// These string members are stored exactly as received. Nothing in this class parses, splits or
    /// validates their contents.
    /// </summary>
    private string _skill_str = "";
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"skill_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string skill_str
    {
      get { return _skill_str; }
      set { _skill_str = value; }
    }
    private string _fetter = "";
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"fetter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string fetter
    {
      get { return _fetter; }
      set { _fetter = value; }
    }
    private string _aidatexiao = "";
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"aidatexiao", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string aidatexiao
    {
      get { return _aidatexiao; }
      set { _aidatexiao = value; }
    }
    private string _pugongtexiao = "";
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"pugongtexiao", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pugongtexiao
    {
      get { return _pugongtexiao; }
      set { _pugongtexiao = value; }
    }
    private int _handbook = default(int);
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"handbook", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int handbook
    {
      get { return _handbook; }
      set { _handbook = value; }
    }
    /// <summary>
    /// Tag 54 is the highest tag in use. A new member needs an unused number, because reusing any
    /// of 1 to 54 would make existing bytes decode into the wrong property.
    /// </summary>
    private int _poker = default(int);
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"poker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int poker
    {
      get { return _poker; }
      set { _poker = value; }
    }
    /// <summary>
    /// This field holds data for tags the contract does not declare. GetExtensionObject passes it
    /// by ref to the protobuf-net helper, which allocates storage only when createIfMissing is
    /// true. A message with no unknown tags therefore carries no extra object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The method is implemented explicitly, so it is reachable only through an IExtensible
    /// reference and not as a public member of HERO_INFO.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// HERO_INFO_ARRAY wraps the records as a repeated message field at tag 1. Each element is
  /// written as its own length-prefixed HERO_INFO, in list order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HERO_INFO_ARRAY")]
  public class HERO_INFO_ARRAY : global::ProtoBuf.IExtensible
  {
    public HERO_INFO_ARRAY() {}
    
    /// <summary>
    /// The list is readonly and its property has no setter, so the serializer fills this same
    /// instance by adding elements. Deserializing into an object that already holds items appends
    /// to them instead of replacing them. Nothing here rejects two elements with the same id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cylemex.HERO_INFO> _items = new global::System.Collections.Generic.List<global::cylemex.HERO_INFO>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::cylemex.HERO_INFO> items
    {
      get { return _items; }
    }
  
    /// <summary>
    /// This works the same way as the extension store in HERO_INFO, but it keeps unknown tags at
    /// the array level.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

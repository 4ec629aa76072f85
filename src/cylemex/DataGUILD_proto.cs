/*
 * Defines protobuf-net message contracts for guild table rows. The row types are a stat record
 * with base values and matching _add values, a level-to-cost row, sign rows, sign reward rows and
 * task rows. Each row type has a companion _ARRAY wrapper whose only member is a repeated field at
 * tag 1 holding the rows, so a whole table is read or written as one message. Values live in
 * private backing fields behind plain get/set properties, and protobuf-net matches them by their
 * ProtoMember tag numbers. Every class implements IExtensible, so fields with tags it does not
 * declare are kept and written back rather than dropped.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace cylemex
{
    /// <summary>
    /// One stat row keyed by ID at tag 1. Tags 6 to 19 hold fourteen base values, and tags 20 to 33
    /// repeat the same names with an _add suffix in the same order. So tag n + 14 pairs with tag n:
    /// attack at 6 goes with attack_add at 20, and baojidef at 19 goes with baojidef_add at 33.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDPROPERTY")]
  public class GUILDPROPERTY : IExtensible
  {
    /// <summary>
    /// Has no DefaultValue because IsRequired on the next line makes protobuf-net write the field
    /// even when it is 0, so an ID of 0 still appears on the wire.
    /// </summary>
    private uint _ID;
    /// <summary>
    /// The tag number, not the Name string or the property name, identifies a field on the wire.
    /// Renaming the property keeps existing data readable, but changing the number 1 breaks it.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Starts as string.Empty to agree with the DefaultValue("") below. protobuf-net omits a value
    /// equal to the declared default, so an empty name is not written and reads back as empty.
    /// </summary>
    private string _name_str = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"name_str", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name_str
    {
      get { return _name_str; }
      set { _name_str = value; }
    }
    /// <summary>
    /// Follows the same empty-default pattern as name_str. With DataFormat.Default a string goes on
    /// the wire as a length-prefixed UTF-8 field.
    /// </summary>
    private string _icon = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// level and from are signed int, unlike the uint stats that follow. With TwosComplement a
    /// negative value such as -1 becomes a ten-byte varint, while 0 equals the default and is
    /// skipped entirely.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Uses the same signed encoding as level. from is only a contextual keyword in C#, so it is a
    /// legal property name here.
    /// </summary>
    private int _from = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"from", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int from
    {
      get { return _from; }
      set { _from = value; }
    }
    /// <summary>
    /// First of the fourteen base values. A uint with TwosComplement is a plain unsigned varint, so
    /// 127 fits in one byte while 300 needs two.
    /// </summary>
    private uint _attack = default(uint);
    [ProtoMember(6, IsRequired = false, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    /// <summary>
    /// Pairs with mattck_add at tag 21. Keep the spelling exactly as it is, since the Name string
    /// must match any schema or reader that uses this name.
    /// </summary>
    private uint _mattck = default(uint);
    [ProtoMember(7, IsRequired = false, Name = @"mattck", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mattck
    {
      get { return _mattck; }
      set { _mattck = value; }
    }
    private uint _def = default(uint);
    [ProtoMember(8, IsRequired = false, Name = @"def", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint def
    {
      get { return _def; }
      set { _def = value; }
    }
    private uint _mdef = default(uint);
    [ProtoMember(9, IsRequired = false, Name = @"mdef", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mdef
    {
      get { return _mdef; }
      set { _mdef = value; }
    }
    /// <summary>
    /// hp is unsigned like every other base value, so it cannot hold a negative number; assigning a
    /// negative int here needs an explicit cast in C#.
    /// </summary>
    private uint _hp = default(uint);
    [ProtoMember(10, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _speed = default(uint);
    [ProtoMember(11, IsRequired = false, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private uint _hit = default(uint);
    [ProtoMember(12, IsRequired = false, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    private uint _baoji = default(uint);
    [ProtoMember(13, IsRequired = false, Name = @"baoji", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baoji
    {
      get { return _baoji; }
      set { _baoji = value; }
    }
    private uint _baojidm = default(uint);
    [ProtoMember(14, IsRequired = false, Name = @"baojidm", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baojidm
    {
      get { return _baojidm; }
      set { _baojidm = value; }
    }
    private uint _shanbi = default(uint);
    [ProtoMember(15, IsRequired = false, Name = @"shanbi", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shanbi
    {
      get { return _shanbi; }
      set { _shanbi = value; }
    }
    private uint _xixue = default(uint);
    [ProtoMember(16, IsRequired = false, Name = @"xixue", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint xixue
    {
      get { return _xixue; }
      set { _xixue = value; }
    }
    private uint _zhenshidm = default(uint);
    [ProtoMember(17, IsRequired = false, Name = @"zhenshidm", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zhenshidm
    {
      get { return _zhenshidm; }
      set { _zhenshidm = value; }
    }
    private uint _energy = default(uint);
    [ProtoMember(18, IsRequired = false, Name = @"energy", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private uint _baojidef = default(uint);
    [ProtoMember(19, IsRequired = false, Name = @"baojidef", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baojidef
    {
      get { return _baojidef; }
      set { _baojidef = value; }
    }
    /// <summary>
    /// First of the _add values. Each one is a separate optional field with default 0, so a row
    /// with ID 7 and only attack_add = 5 set serializes as just tag 1 and tag 20.
    /// </summary>
    private uint _attack_add = default(uint);
    [ProtoMember(20, IsRequired = false, Name = @"attack_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint attack_add
    {
      get { return _attack_add; }
      set { _attack_add = value; }
    }
    private uint _mattck_add = default(uint);
    [ProtoMember(21, IsRequired = false, Name = @"mattck_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mattck_add
    {
      get { return _mattck_add; }
      set { _mattck_add = value; }
    }
    private uint _def_add = default(uint);
    [ProtoMember(22, IsRequired = false, Name = @"def_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint def_add
    {
      get { return _def_add; }
      set { _def_add = value; }
    }
    private uint _mdef_add = default(uint);
    [ProtoMember(23, IsRequired = false, Name = @"mdef_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mdef_add
    {
      get { return _mdef_add; }
      set { _mdef_add = value; }
    }
    private uint _hp_add = default(uint);
    [ProtoMember(24, IsRequired = false, Name = @"hp_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hp_add
    {
      get { return _hp_add; }
      set { _hp_add = value; }
    }
    private uint _speed_add = default(uint);
    [ProtoMember(25, IsRequired = false, Name = @"speed_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speed_add
    {
      get { return _speed_add; }
      set { _speed_add = value; }
    }
    private uint _hit_add = default(uint);
    [ProtoMember(26, IsRequired = false, Name = @"hit_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hit_add
    {
      get { return _hit_add; }
      set { _hit_add = value; }
    }
    private uint _baoji_add = default(uint);
    [ProtoMember(27, IsRequired = false, Name = @"baoji_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baoji_add
    {
      get { return _baoji_add; }
      set { _baoji_add = value; }
    }
    private uint _baojidm_add = default(uint);
    [ProtoMember(28, IsRequired = false, Name = @"baojidm_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baojidm_add
    {
      get { return _baojidm_add; }
      set { _baojidm_add = value; }
    }
    private uint _shanbi_add = default(uint);
    [ProtoMember(29, IsRequired = false, Name = @"shanbi_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shanbi_add
    {
      get { return _shanbi_add; }
      set { _shanbi_add = value; }
    }
    private uint _xixue_add = default(uint);
    [ProtoMember(30, IsRequired = false, Name = @"xixue_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint xixue_add
    {
      get { return _xixue_add; }
      set { _xixue_add = value; }
    }
    private uint _zhenshidm_add = default(uint);
    [ProtoMember(31, IsRequired = false, Name = @"zhenshidm_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint zhenshidm_add
    {
      get { return _zhenshidm_add; }
      set { _zhenshidm_add = value; }
    }
    private uint _energy_add = default(uint);
    [ProtoMember(32, IsRequired = false, Name = @"energy_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint energy_add
    {
      get { return _energy_add; }
      set { _energy_add = value; }
    }
    /// <summary>
    /// Last of the fourteen pairs; a new pair would need two fresh tags above 33, not numbers
    /// inside the 6 to 33 range.
    /// </summary>
    private uint _baojidef_add = default(uint);
    [ProtoMember(33, IsRequired = false, Name = @"baojidef_add", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint baojidef_add
    {
      get { return _baojidef_add; }
      set { _baojidef_add = value; }
    }
    /// <summary>
    /// Holds fields from incoming data whose tags no property here claims. It stays null until
    /// protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is only reachable through an IExtensible reference.
    /// Extensible.GetExtensionObject creates the store on demand and saves it back through the ref
    /// to extensionObject.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Wraps a whole table of GUILDPROPERTY rows as a repeated field at tag 1. Each row goes on the
    /// wire as its own length-prefixed sub-message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDPROPERTY_ARRAY")]
  public class GUILDPROPERTY_ARRAY : IExtensible
  {
    /// <summary>
    /// Is readonly and has no setter, so protobuf-net fills the existing list by adding each
    /// decoded row. Deserializing into an instance that already holds rows therefore appends, and
    /// callers cannot replace the list.
    /// </summary>
    private readonly List<global::cylemex.GUILDPROPERTY> _items = new List<global::cylemex.GUILDPROPERTY>();
    /// <summary>
    /// Has no IsRequired. An empty list writes nothing, and a message with no tag 1 leaves the list
    /// empty, never null.
    /// </summary>
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<global::cylemex.GUILDPROPERTY> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Serves the same unknown-field role as in GUILDPROPERTY: tags other than 1 found at the table
    /// level are kept here.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Pairs a required level at tag 1 with a cost at tag 2. A cost of 0 is omitted on write and
    /// reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDPROPERTYLEVEL")]
  public class GUILDPROPERTYLEVEL : IExtensible
  {
    /// <summary>
    /// Is uint here, while GUILDPROPERTY.level is int. Both use varints, so a non-negative value
    /// such as 5 has the same bytes under either type.
    /// </summary>
    private uint _level;
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private uint _cost = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Table wrapper for GUILDPROPERTYLEVEL rows, with the same single repeated field at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDPROPERTYLEVEL_ARRAY")]
  public class GUILDPROPERTYLEVEL_ARRAY : IExtensible
  {
    /// <summary>
    /// Follows the same append-on-read, never-null list rule as GUILDPROPERTY_ARRAY._items.
    /// </summary>
    private readonly List<global::cylemex.GUILDPROPERTYLEVEL> _items = new List<global::cylemex.GUILDPROPERTYLEVEL>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<global::cylemex.GUILDPROPERTYLEVEL> items
    {
      get { return _items; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Declaration order differs from tag order here. protobuf-net writes fields by ascending tag,
    /// so the wire order is level 1, type 2, cost 3, progress 4, rewards 5, nameKEY 6, whatever
    /// order the properties appear in below.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDSIGN")]
  public class GUILDSIGN : IExtensible
  {
    private uint _level;
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// type is optional with default 0, so a row whose type is 0 carries no tag 2 at all.
    /// </summary>
    private uint _type = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Takes tag 5 though it is declared third. A new field should take an unused number above 6
    /// rather than a number based on where it sits in the class.
    /// </summary>
    private string _rewards = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"rewards", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rewards
    {
      get { return _rewards; }
      set { _rewards = value; }
    }
    /// <summary>
    /// Written as tag 3, so on the wire it comes before progress and rewards even though it is
    /// declared after rewards.
    /// </summary>
    private uint _cost = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    /// <summary>
    /// Is the highest tag in this message at 6, and like the other strings it is skipped when
    /// empty.
    /// </summary>
    private string _nameKEY = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"nameKEY", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nameKEY
    {
      get { return _nameKEY; }
      set { _nameKEY = value; }
    }
    /// <summary>
    /// Written as tag 4, between cost and rewards on the wire.
    /// </summary>
    private uint _progress = default(uint);
    [ProtoMember(4, IsRequired = false, Name = @"progress", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Table wrapper for GUILDSIGN rows, with the same single repeated field at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDSIGN_ARRAY")]
  public class GUILDSIGN_ARRAY : IExtensible
  {
    /// <summary>
    /// Decoded rows are appended in the order they arrive in the data; nothing here sorts them or
    /// checks for duplicate level values.
    /// </summary>
    private readonly List<global::cylemex.GUILDSIGN> _items = new List<global::cylemex.GUILDSIGN>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<global::cylemex.GUILDSIGN> items
    {
      get { return _items; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Holds a required level at tag 1 and a rewards string at tag 2. GUILDSIGN keeps its rewards
    /// at tag 5, so a shared property name does not mean a shared tag between the two messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDSIGNREWARD")]
  public class GUILDSIGNREWARD : IExtensible
  {
    private uint _level;
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Starts as string.Empty to match DefaultValue(""), so an empty reward string is never
    /// written.
    /// </summary>
    private string _rewards = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"rewards", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rewards
    {
      get { return _rewards; }
      set { _rewards = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Table wrapper for GUILDSIGNREWARD rows, with the same single repeated field at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDSIGNREWARD_ARRAY")]
  public class GUILDSIGNREWARD_ARRAY : IExtensible
  {
    /// <summary>
    /// Follows the same rule as the other wrappers: deserializing adds to this list and never
    /// replaces it.
    /// </summary>
    private readonly List<global::cylemex.GUILDSIGNREWARD> _items = new List<global::cylemex.GUILDSIGNREWARD>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<global::cylemex.GUILDSIGNREWARD> items
    {
      get { return _items; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Task row keyed by taskid, its only required field. Of its nine fields, four are uint, four
    /// are strings, and level at tag 9 is a signed int as in GUILDPROPERTY.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDTASK")]
  public class GUILDTASK : IExtensible
  {
    /// <summary>
    /// Always written, even when 0, because IsRequired is true; every other field here is left out
    /// when it equals its default.
    /// </summary>
    private uint _taskid;
    [ProtoMember(1, IsRequired = true, Name = @"taskid", DataFormat = DataFormat.TwosComplement)]
    public uint taskid
    {
      get { return _taskid; }
      set { _taskid = value; }
    }
    private uint _type = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Holds target and the times field below as plain counts or ids, with no relation checked
    /// between them in this class.
    /// </summary>
    private uint _target = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"target", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint target
    {
      get { return _target; }
      set { _target = value; }
    }
    private uint _times = default(uint);
    [ProtoMember(4, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint times
    {
      get { return _times; }
      set { _times = value; }
    }
    private string _icon = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _name_key = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"name_key", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name_key
    {
      get { return _name_key; }
      set { _name_key = value; }
    }
    private string _dec_key = string.Empty;
    [ProtoMember(7, IsRequired = false, Name = @"dec_key", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dec_key
    {
      get { return _dec_key; }
      set { _dec_key = value; }
    }
    /// <summary>
    /// Is kept as one unparsed string; this class does not split or check its contents.
    /// </summary>
    private string _item_show = string.Empty;
    [ProtoMember(8, IsRequired = false, Name = @"item_show", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string item_show
    {
      get { return _item_show; }
      set { _item_show = value; }
    }
    /// <summary>
    /// Uses the same signed TwosComplement encoding as GUILDPROPERTY.level, so a negative level
    /// costs ten bytes and 0 costs nothing.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(9, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Stores any task fields with tags outside 1 to 9 so they survive a read and rewrite.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Table wrapper for GUILDTASK rows, with the same single repeated field at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GUILDTASK_ARRAY")]
  public class GUILDTASK_ARRAY : IExtensible
  {
    /// <summary>
    /// Is readonly with a getter only, so rows must be added to or removed from this list in place.
    /// </summary>
    private readonly List<global::cylemex.GUILDTASK> _items = new List<global::cylemex.GUILDTASK>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<global::cylemex.GUILDTASK> items
    {
      get { return _items; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

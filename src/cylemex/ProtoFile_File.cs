/*
 * Defines four protocol-buffer record contracts for protobuf-net: MODELSIZE, MONSTER_INFO,
 * NEWPLAYER and PRIMARY_PATH. Each has a matching *_ARRAY wrapper whose only member is a repeated
 * field at tag 1 holding a list of that record. Data flows one way per call: the serializer builds
 * an array wrapper, appends one record per tag-1 entry and fills each record's properties by tag
 * number. Every record has a required uint at tag 1, and its other members are optional. Instances
 * share no state. Each one keeps its own extension object for unknown tags.
 */
namespace cylemex
{
    /// <summary>
    /// The contract Name is the message name protobuf-net uses for this type, for example when it
    /// emits a schema. MODELSIZE uses tags 1 through 12 with no gaps.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MODELSIZE")]
    public class MODELSIZE : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so it is 0 until set. Because tag 1 is required, a 0 here is still
        /// written.
        /// </summary>
        private uint _mapid;
        /// <summary>
        /// Although it is declared second, this field travels at tag 11. The ProtoMember number,
        /// not the declaration order, decides which wire field it maps to.
        /// </summary>
        private float _initial_height;
        /// <summary>
        /// Every string field starts as string.Empty. A message that lacks the tag therefore reads
        /// back as "" rather than null, which matches the DefaultValue("") on its property.
        /// </summary>
        private string _name = string.Empty;

        private string _hero_size = string.Empty;

        private string _hero_size_height = string.Empty;

        private string _heroeat_size_height = string.Empty;

        private string _floor_size = string.Empty;

        private string _floor_height = string.Empty;

        private string _map_size = string.Empty;

        private string _height = string.Empty;

        private string _hp_height = string.Empty;

        private string _shadow_zize = string.Empty;

       

        /// <summary>
        /// Starts as null and is filled only when protobuf-net needs somewhere to keep tags this
        /// contract does not declare. A tag 13 from a wider schema, for example, is held here so a
        /// read followed by a write does not drop it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// protobuf-net creates the instance through this public parameterless constructor and then
        /// sets each member it finds in the stream.
        /// </summary>
        public MODELSIZE() { }

        /// <summary>
        /// IsRequired makes the serializer write this tag on every message, even when the value is
        /// 0. TwosComplement on a uint is a plain varint, so 100 takes one byte and 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }

        /// <summary>
        /// Because of DefaultValue(""), the serializer omits this tag when the value is "". A
        /// message carrying an empty name and one carrying no name therefore look the same on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The value is stored as a length-prefixed UTF-8 string. This class does no parsing or
        /// validation, so any structure inside the text is left to the code that reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_size", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hero_size
        {
            get { return _hero_size; }
            set { _hero_size = value; }
        }

        /// <summary>
        /// Tag 4 identifies this member on the wire. Renaming the property leaves existing data
        /// readable, but renumbering it makes old messages land in a different member or be kept as
        /// unknown tags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_size_height", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hero_size_height
        {
            get { return _hero_size_height; }
            set { _hero_size_height = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroeat_size_height", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string heroeat_size_height
        {
            get { return _heroeat_size_height; }
            set { _heroeat_size_height = value; }
        }

        /// <summary>
        /// This is another opaque string at tag 6. Setting it to null stores null, and since the
        /// serializer skips null strings the tag is omitted and a later read yields "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"floor_size", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string floor_size
        {
            get { return _floor_size; }
            set { _floor_size = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"floor_height", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string floor_height
        {
            get { return _floor_height; }
            set { _floor_height = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"map_size", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string map_size
        {
            get { return _map_size; }
            set { _map_size = value; }
        }

        /// <summary>
        /// This member has its own tag, 9, separate from the other members whose names contain
        /// height. Each one is written and read independently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string height
        {
            get { return _height; }
            set { _height = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hp_height", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hp_height
        {
            get { return _hp_height; }
            set { _hp_height = value; }
        }
        
        /// <summary>
        /// With FixedSize, a float always takes four bytes after its key, so 1.5f and 100000f cost
        /// the same. Its default of 0 is not written, and reading a message without tag 11 leaves
        /// it at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"initial_height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float initial_height
        {
            get { return _initial_height; }
            set { _initial_height = value; }
        }

        /// <summary>
        /// Tag 12 is the highest number this contract uses. A new member needs an unused number,
        /// such as 13, to avoid colliding with data already stored under 1 to 12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"shadow_zize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shadow_zize
        {
            get { return _shadow_zize; }
            set { _shadow_zize = value; }
        }

        /// <summary>
        /// Explicit interface implementation through which protobuf-net reaches the extension
        /// store. Extensible.GetExtensionObject returns the stored object and creates one only when
        /// createIfMissing is true, so a false request on an instance with no unknown tags returns
        /// null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps many MODELSIZE records in one message, so a whole table can be read or written in a
    /// single call.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MODELSIZE_ARRAY")]
    public class MODELSIZE_ARRAY : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created with the wrapper and is readonly, so the items getter never returns
        /// null. Having no setter, the deserializer reaches the list through the getter and adds to
        /// it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MODELSIZE> _items = new global::System.Collections.Generic.List<MODELSIZE>();
        /// <summary>
        /// Each element is written as its own length-delimited sub-message under tag 1, and the
        /// list order is kept. An empty list writes nothing. Deserializing a second stream into the
        /// same instance appends its records after the existing ones, duplicates included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MODELSIZE> items
        {
            get { return _items; }
        }
        
        /// <summary>
        /// Holds unknown tags for the wrapper message itself, in the same way the record types keep
        /// their own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  
    /// <summary>
    /// Uses tags 1 to 29: 4 uints, 17 ints, 2 floats, 5 strings and 1 byte array. Tags 16 and above
    /// need a two-byte key on the wire, while tags 1 to 15 need one byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MONSTER_INFO")]
    public class MONSTER_INFO : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required key at tag 1, written on every message even when it is 0.
        /// </summary>
        private uint _monsterid;        
        /// <summary>
        /// The int fields are sent as TwosComplement varints. Non-negative values stay short, but
        /// any negative value, such as -1, takes ten bytes plus its key.
        /// </summary>
        private int _careerType;
        private int _M_Type;
        /// <summary>
        /// The property is a float, not an integer. With FixedSize it is always four bytes, and
        /// fractional values such as 2.5f survive a round trip unchanged.
        /// </summary>
        private float _level;
        /// <summary>
        /// Has no initializer, so it stays null unless the message carries tag 5. Code that reads
        /// it must check for null. The bytes are kept raw, with no text decoding, unlike the string
        /// in name_key.
        /// </summary>
        private byte[] _name;
        private string _name_key = string.Empty;
        private string _icon = string.Empty;
        private uint _file;        
        private int _hero_type;
        private int _attack;
        private int _mattck;
        private int _def;
        private int _mdef;
        private int _hp;
        private float _speed;
        private int _hit;
        private int _baoji;
        private int _baojidm;
        private int _shanbi;
        private int _xixue;
        private int _zhenshidm;
        private int _eng;
        private int _baojidef;
        private int _energy_slot;
        private uint _player_skill;
        private string _skill_str = string.Empty;
        private string _aidatexiao = string.Empty;
        private string _pugongtexiao = string.Empty;
        /// <summary>
        /// Unsigned, like the id at tag 1. A value of 0 matches the DefaultValue and is not
        /// written, so 0 and absent read back the same.
        /// </summary>
        private uint _if_boos;        

        /// <summary>
        /// Null until unknown tags appear in a MONSTER_INFO message being read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public MONSTER_INFO() { }

        /// <summary>
        /// This is the only required member of MONSTER_INFO. A monster message always carries tag 1
        /// even when every other member is at its default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint monsterid
        {
            get { return _monsterid; }
            set { _monsterid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"careerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int careerType
        {
            get { return _careerType; }
            set { _careerType = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"M_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int M_Type
        {
            get { return _M_Type; }
            set { _M_Type = value; }
        }

        /// <summary>
        /// FixedSize keeps this float at four bytes after a one-byte key for tag 4. Because the
        /// default is 0, a level of exactly 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// DefaultValue(null) means a null array is not written. Reading a message without tag 5
        /// leaves the field null, not an empty array.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_key
        {
            get { return _name_key; }
            set { _name_key = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Unsigned varint at tag 8. Being uint, this member can never hold a negative value,
        /// unlike the neighbouring int members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"file", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint file
        {
            get { return _file; }
            set { _file = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hero_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_type
        {
            get { return _hero_type; }
            set { _hero_type = value; }
        }
        /// <summary>
        /// For a TwosComplement int varint, a value of 1000 takes two bytes after the key, while
        /// -1000 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mattck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mattck
        {
            get { return _mattck; }
            set { _mattck = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int def
        {
            get { return _def; }
            set { _def = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"mdef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mdef
        {
            get { return _mdef; }
            set { _mdef = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// speed is a fixed four-byte float like level. At tag 15 it is the last member whose key
        /// still fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Tag 16 is the first that needs a two-byte key, because the key packs the tag number with
        /// a three-bit wire type into 7-bit varint groups.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baoji
        {
            get { return _baoji; }
            set { _baoji = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"baojidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baojidm
        {
            get { return _baojidm; }
            set { _baojidm = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"shanbi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int shanbi
        {
            get { return _shanbi; }
            set { _shanbi = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"xixue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int xixue
        {
            get { return _xixue; }
            set { _xixue = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"zhenshidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zhenshidm
        {
            get { return _zhenshidm; }
            set { _zhenshidm = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"eng", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eng
        {
            get { return _eng; }
            set { _eng = value; }
        }
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"baojidef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baojidef
        {
            get { return _baojidef; }
            set { _baojidef = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"energy_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energy_slot
        {
            get { return _energy_slot; }
            set { _energy_slot = value; }
        }
        /// <summary>
        /// Declared as uint, unlike the neighbouring int members. A negative number cannot be
        /// stored here and must not be assumed by readers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"player_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint player_skill
        {
            get { return _player_skill; }
            set { _player_skill = value; }
        }
        /// <summary>
        /// Length-prefixed string at tag 26. An empty value is omitted and reads back as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"skill_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string skill_str
        {
            get { return _skill_str; }
            set { _skill_str = value; }
        }
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"aidatexiao", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string aidatexiao
        {
            get { return _aidatexiao; }
            set { _aidatexiao = value; }
        }
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"pugongtexiao", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pugongtexiao
        {
            get { return _pugongtexiao; }
            set { _pugongtexiao = value; }
        }
        /// <summary>
        /// Highest tag in MONSTER_INFO. Any new member needs 30 or above, or another number not
        /// already in use, to keep existing data readable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"if_boos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint if_boos
        {
            get { return _if_boos; }
            set { _if_boos = value; }
        }

        /// <summary>
        /// Gives protobuf-net access to this record's unknown-tag store. The store is created
        /// lazily only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for MONSTER_INFO records, laid out like MODELSIZE_ARRAY with every record under
    /// tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MONSTER_INFO_ARRAY")]
    public class MONSTER_INFO_ARRAY : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created eagerly and readonly, so deserialization fills this same list instance through
        /// the getter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MONSTER_INFO> _items = new global::System.Collections.Generic.List<MONSTER_INFO>();
        /// <summary>
        /// Each record becomes one length-delimited entry at tag 1. Reading into an existing
        /// wrapper appends records rather than clearing the list first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MONSTER_INFO> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Keeps any unknown tags found at the wrapper level, such as a tag 2 written by a wider
        /// schema.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses tags 1 to 20: twelve unsigned varints and eight strings. Only tag 1 is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NEWPLAYER")]
    public class NEWPLAYER : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required key at tag 1, sent even when 0.
        /// </summary>
        private uint _id;
        private uint _chapterid;
        private uint _nodeid;
        private uint _guide_model;
        private uint _model_location;
        private uint _talklocation;
        /// <summary>
        /// Like every string here, it starts as string.Empty so an absent tag reads as "", not
        /// null.
        /// </summary>
        private string _main_location = string.Empty;

        private string _background_image = string.Empty;

        private string _architecture = string.Empty;

        private uint _arc_location;
        private uint _link_if;
        private string _architecture_location = string.Empty;
        private uint _microcheiria;

        private string _microcheiria_location = string.Empty;

        private string _click_location = string.Empty;

        private uint _item_give;

        /// <summary>
        /// This string is only carried, never checked. Nothing in this class verifies that it names
        /// anything.
        /// </summary>
        private string _file_name = string.Empty;
        private uint _pageType;

        private string _str_cn = string.Empty;
        /// <summary>
        /// An unsigned value at tag 20, stored like the other uints. This class draws no link
        /// between records, so any meaning given to this number is up to its callers.
        /// </summary>
        private uint _next;

        private global::ProtoBuf.IExtension extensionObject;

        public NEWPLAYER() { }

        /// <summary>
        /// The required tag 1 for NEWPLAYER, written on every message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Optional uint whose default is 0. Because 0 is skipped when writing, a reader cannot
        /// tell an explicit 0 from a missing tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chapterid
        {
            get { return _chapterid; }
            set { _chapterid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nodeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guide_model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint guide_model
        {
            get { return _guide_model; }
            set { _guide_model = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"model_location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint model_location
        {
            get { return _model_location; }
            set { _model_location = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"talklocation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint talklocation
        {
            get { return _talklocation; }
            set { _talklocation = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"main_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string main_location
        {
            get { return _main_location; }
            set { _main_location = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"background_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string background_image
        {
            get { return _background_image; }
            set { _background_image = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"architecture", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string architecture
        {
            get { return _architecture; }
            set { _architecture = value; }
        }
        /// <summary>
        /// Unsigned varint at tag 10. Values up to 127 take one byte after the key, and 128 to
        /// 16383 take two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"arc_location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint arc_location
        {
            get { return _arc_location; }
            set { _arc_location = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"link_if", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint link_if
        {
            get { return _link_if; }
            set { _link_if = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"architecture_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string architecture_location
        {
            get { return _architecture_location; }
            set { _architecture_location = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"microcheiria", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint microcheiria
        {
            get { return _microcheiria; }
            set { _microcheiria = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"microcheiria_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string microcheiria_location
        {
            get { return _microcheiria_location; }
            set { _microcheiria_location = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"click_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string click_location
        {
            get { return _click_location; }
            set { _click_location = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"item_give", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint item_give
        {
            get { return _item_give; }
            set { _item_give = value; }
        }
        /// <summary>
        /// Opaque string at tag 17, which needs a two-byte key. An empty value is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"file_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string file_name
        {
            get { return _file_name; }
            set { _file_name = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"pageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint pageType
        {
            get { return _pageType; }
            set { _pageType = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"str_cn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string str_cn
        {
            get { return _str_cn; }
            set { _str_cn = value; }
        }
        /// <summary>
        /// Last tag in NEWPLAYER, 20, which needs a two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"next", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint next
        {
            get { return _next; }
            set { _next = value; }
        }

        /// <summary>
        /// Returns this record's unknown-tag store, creating it only when asked to.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for NEWPLAYER records, holding them all under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NEWPLAYER_ARRAY")]
    public class NEWPLAYER_ARRAY : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The readonly list exists from construction, so callers can add records to items directly
        /// before serializing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NEWPLAYER> _items = new global::System.Collections.Generic.List<NEWPLAYER>();
        /// <summary>
        /// Repeated sub-messages at tag 1, kept in list order. A wrapper with no records serializes
        /// to an empty message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<NEWPLAYER> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Holds unknown wrapper-level tags, which are written back out when the wrapper is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses tags 1 to 7: one required uint followed by six optional strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PRIMARY_PATH")]
    public class PRIMARY_PATH : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so it starts at 0. Being required, that 0 is still written.
        /// </summary>
        private uint _primary_id;
        private string _open_type = string.Empty;

        private string _type_value = string.Empty;

        private string _guidance = string.Empty;

        private string _typeKEY = string.Empty;

        private string _typeDECKEY = string.Empty;

        /// <summary>
        /// Although the name suggests a number, this is declared as a string. Any numeric reading
        /// of it happens outside this class.
        /// </summary>
        private string _weight = string.Empty;


        private global::ProtoBuf.IExtension extensionObject;

        public PRIMARY_PATH() { }

        /// <summary>
        /// Required tag 1, so every PRIMARY_PATH message carries its id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"primary_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint primary_id
        {
            get { return _primary_id; }
            set { _primary_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_type
        {
            get { return _open_type; }
            set { _open_type = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type_value
        {
            get { return _type_value; }
            set { _type_value = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guidance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guidance
        {
            get { return _guidance; }
            set { _guidance = value; }
        }

        /// <summary>
        /// typeKEY and typeDECKEY are separate members, at tags 5 and 6. Each string is stored and
        /// omitted on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"typeKEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string typeKEY
        {
            get { return _typeKEY; }
            set { _typeKEY = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"typeDECKEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string typeDECKEY
        {
            get { return _typeDECKEY; }
            set { _typeDECKEY = value; }
        }

        /// <summary>
        /// Highest tag in PRIMARY_PATH. New members should take 8 or above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Lazily creates the store for unknown tags when createIfMissing is true, and otherwise
        /// returns whatever is already stored, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for PRIMARY_PATH records, laid out like the other three wrappers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PRIMARY_PATH_ARRAY")]
    public class PRIMARY_PATH_ARRAY : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created once and never replaced, because the field is readonly and the property has no
        /// setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PRIMARY_PATH> _items = new global::System.Collections.Generic.List<PRIMARY_PATH>();
        /// <summary>
        /// Each record is one tag-1 entry. Reading several streams into one wrapper appends their
        /// records in the order they are read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PRIMARY_PATH> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives the serializer the wrapper's unknown-tag store so tags it does not declare survive
        /// a read-then-write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}

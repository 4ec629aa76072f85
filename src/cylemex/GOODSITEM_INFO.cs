/*
 * Holds one item definition as a protobuf-net message: a required unsigned ID, two falling_ text
 * fields, name, description and icon text, unsigned stats in fields 20 to 33, float stats in
 * fields 34 to 47, and two trailing fields 48 and 49. The _ARRAY type wraps many definitions under
 * repeated field 1, so a whole table is read in one call, with each entry filled from its own
 * embedded message. Setters store values unchecked, members equal to their default are left off
 * the wire, and unknown field numbers are kept in the extension slot for round trips.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GOODSITEM_INFO")]
    public class GOODSITEM_INFO : global::ProtoBuf.IExtensible
    {
        public GOODSITEM_INFO() {}
        
        private uint _ID;
        /// <summary>
        /// Required member, written even when 0 as tag byte 0x08 followed by the varint. ID 5
        /// therefore costs two bytes, and ID 300 costs three (0x08 0xAC 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private uint _camp;
        /// <summary>
        /// Optional unsigned varint with default 0. A zero camp is not written, and on read an
        /// absent field 2 leaves the initializer's 0, so "not sent" and "sent as 0" look the same
        /// to callers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private uint _item_num;
        /// <summary>
        /// item_num follows the same rule. Values from 0 to 127 take one byte after the tag, and
        /// values from 128 to 16383 take two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private string _falling_type = string.Empty;
        /// <summary>
        /// Strings are written length-prefixed as UTF-8 and are skipped when equal to the empty
        /// default. For example, "abc" in field 4 becomes tag 0x22, length 3 and three bytes, five
        /// bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"falling_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string falling_type
        {
            get { return _falling_type; }
            // The setter does not check its argument, so assigning null replaces the empty-string
            // initial value, and the getter then returns null.
            set { _falling_type = value; }
        }

        private string _falling_value = string.Empty;
        /// <summary>
        /// falling_value is a separate free-form string; nothing in this class parses it or relates
        /// it to falling_type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"falling_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string falling_value
        {
            get { return _falling_value; }
            set { _falling_value = value; }
        }

        private string _name_str = string.Empty;
        /// <summary>
        /// name_str, desc, story_desc and icon are plain strings with the same empty default. Each
        /// reads back as empty when its field is missing from the data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_str
        {
            get { return _name_str; }
            set { _name_str = value; }
        }

        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private string _story_desc = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"story_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string story_desc
        {
            get { return _story_desc; }
            set { _story_desc = value; }
        }

        private string _icon = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private uint _sale;
        /// <summary>
        /// sale is an optional unsigned varint. As with the other uint members, a negative value
        /// cannot be stored, and a zero is omitted from the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sale
        {
            get { return _sale; }
            set { _sale = value; }
        }

        private uint _camp_ef;
        /// <summary>
        /// camp_ef and camp_ef_num (fields 11 and 12) are stored independently; nothing here
        /// requires one to be set when the other is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"camp_ef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint camp_ef
        {
            get { return _camp_ef; }
            set { _camp_ef = value; }
        }

        private uint _camp_ef_num;
        /// <summary>
        /// camp_ef_num is unsigned, so its value is 0 or more. After reading, 0 cannot be told
        /// apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"camp_ef_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint camp_ef_num
        {
            get { return _camp_ef_num; }
            set { _camp_ef_num = value; }
        }

        private uint _part;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint part
        {
            get { return _part; }
            set { _part = value; }
        }

        private uint _stack;
        /// <summary>
        /// Fields 14 and 15 are the last field numbers whose tag fits in one byte. From field 16
        /// on, each written member spends two bytes on its tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"stack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint stack
        {
            get { return _stack; }
            set { _stack = value; }
        }

        private uint _bag_type;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bag_type
        {
            get { return _bag_type; }
            set { _bag_type = value; }
        }

        private uint _aim;
        /// <summary>
        /// Field 16 has the first two-byte tag: its varint key is 16 × 8 = 128, encoded as 0x80
        /// 0x01, so a non-zero aim of 1 takes three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"aim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint aim
        {
            get { return _aim; }
            set { _aim = value; }
        }

        private uint _star;
        /// <summary>
        /// star, order and hero_type are further independent varints. None is range-checked here,
        /// so any value from 0 to 4294967295 is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint star
        {
            get { return _star; }
            set { _star = value; }
        }

        private uint _order;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint order
        {
            get { return _order; }
            set { _order = value; }
        }

        private uint _hero_type;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"hero_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hero_type
        {
            get { return _hero_type; }
            set { _hero_type = value; }
        }

        private uint _attack;
        /// <summary>
        /// Fields 20 to 33 form a block of unsigned stat values, each an optional varint that is
        /// omitted at 0. A value of 1000 here is written as two tag bytes plus two value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint attack
        {
            get { return _attack; }
            set { _attack = value; }
        }

        private uint _mattck;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"mattck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint mattck
        {
            get { return _mattck; }
            set { _mattck = value; }
        }

        private uint _def;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint def
        {
            get { return _def; }
            set { _def = value; }
        }

        private uint _mdef;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"mdef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint mdef
        {
            get { return _mdef; }
            set { _mdef = value; }
        }

        private uint _hp;
        /// <summary>
        /// hp is an unsigned integer, while its float counterpart hp_add (field 38) is a separate
        /// member; nothing in this class combines the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private uint _speed;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private uint _hit;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hit
        {
            get { return _hit; }
            set { _hit = value; }
        }

        private uint _baoji;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint baoji
        {
            get { return _baoji; }
            set { _baoji = value; }
        }

        private uint _baojidm;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"baojidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint baojidm
        {
            get { return _baojidm; }
            set { _baojidm = value; }
        }

        private uint _shanbi;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"shanbi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint shanbi
        {
            get { return _shanbi; }
            set { _shanbi = value; }
        }

        private uint _xixue;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"xixue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint xixue
        {
            get { return _xixue; }
            set { _xixue = value; }
        }

        private uint _zhenshidm;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"zhenshidm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint zhenshidm
        {
            get { return _zhenshidm; }
            set { _zhenshidm = value; }
        }

        private uint _energy;
        /// <summary>
        /// energy (field 32) and baojidef (field 33) complete the unsigned block. A uint at its
        /// maximum, 4294967295, encodes as five value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint energy
        {
            get { return _energy; }
            set { _energy = value; }
        }

        private uint _baojidef;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"baojidef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint baojidef
        {
            get { return _baojidef; }
            set { _baojidef = value; }
        }

        private float _attack_add;
        /// <summary>
        /// Fields 34 to 47 are float members whose names match the unsigned stats with an _add
        /// suffix. FixedSize writes wire type 5 with exactly four value bytes, so attack_add = 0.5f
        /// takes tag 277 (0x95 0x02) plus four bytes, six in all, whatever the magnitude.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"attack_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attack_add
        {
            get { return _attack_add; }
            // Values are stored as single-precision floats, so a setting such as 0.1 is kept as
            // the nearest float, not the exact decimal. Only an exact 0.0f is skipped on write.
            set { _attack_add = value; }
        }

        private float _mattck_add;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"mattck_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mattck_add
        {
            get { return _mattck_add; }
            set { _mattck_add = value; }
        }

        private float _def_add;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"def_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float def_add
        {
            get { return _def_add; }
            set { _def_add = value; }
        }

        private float _mdef_add;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"mdef_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mdef_add
        {
            get { return _mdef_add; }
            set { _mdef_add = value; }
        }

        private float _hp_add;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"hp_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float hp_add
        {
            get { return _hp_add; }
            set { _hp_add = value; }
        }

        private float _speed_add;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"speed_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float speed_add
        {
            get { return _speed_add; }
            set { _speed_add = value; }
        }

        private float _hit_add;
        /// <summary>
        /// hit_add and the float members after it use the same four-byte encoding, and their tags,
        /// fields 40 to 47, are all two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"hit_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float hit_add
        {
            get { return _hit_add; }
            set { _hit_add = value; }
        }

        private float _baoji_add;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"baoji_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float baoji_add
        {
            get { return _baoji_add; }
            set { _baoji_add = value; }
        }

        private float _baojidm_add;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"baojidm_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float baojidm_add
        {
            get { return _baojidm_add; }
            set { _baojidm_add = value; }
        }

        private float _shanbi_add;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"shanbi_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float shanbi_add
        {
            get { return _shanbi_add; }
            set { _shanbi_add = value; }
        }

        private float _xixue_add;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"xixue_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float xixue_add
        {
            get { return _xixue_add; }
            set { _xixue_add = value; }
        }

        private float _zhenshidm_add;
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"zhenshidm_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float zhenshidm_add
        {
            get { return _zhenshidm_add; }
            set { _zhenshidm_add = value; }
        }

        private float _energy_add;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"energy_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float energy_add
        {
            get { return _energy_add; }
            set { _energy_add = value; }
        }

        private float _baojidef_add;
        /// <summary>
        /// baojidef_add ends the float block. A new member needs a fresh field number after 49,
        /// because reusing 34 to 47 would make old data decode into the wrong member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"baojidef_add", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float baojidef_add
        {
            get { return _baojidef_add; }
            set { _baojidef_add = value; }
        }

        private uint _soleid;
        /// <summary>
        /// soleid is an optional unsigned varint at field 48; as with the other optional members, 0
        /// is treated as absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"soleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint soleid
        {
            get { return _soleid; }
            set { _soleid = value; }
        }

        private string _inc = string.Empty;
        /// <summary>
        /// inc is the last declared field (49, tag 394, written as 0x8A 0x03). Any higher-numbered
        /// field in incoming data is not mapped to a property and goes to the extension object
        /// instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"inc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string inc
        {
            get { return _inc; }
            set { _inc = value; }
        }
        /// <summary>
        /// Holds field numbers this contract does not declare. It starts null and is created only
        /// when GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This explicit interface implementation is hidden from ordinary callers. protobuf-net
        /// uses it to store unknown fields on read and emit them again on write, which keeps them
        /// through a round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose only field is the repeated item list, which lets a whole table be serialized
    /// as one root message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GOODSITEM_INFO_ARRAY")]
    public class GOODSITEM_INFO_ARRAY : global::ProtoBuf.IExtensible
    {
        public GOODSITEM_INFO_ARRAY() {}
        
        /// <summary>
        /// Read-only with no setter, so protobuf-net adds each decoded field-1 message to this same
        /// list. Deserializing into a non-empty instance therefore appends rather than replaces,
        /// and entries that share an ID are all kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<cylemex.GOODSITEM_INFO> _items = new global::System.Collections.Generic.List<cylemex.GOODSITEM_INFO>();
        /// <summary>
        /// Each element is written as a length-prefixed embedded message under tag 0x0A. An empty
        /// list writes nothing, and reading it back gives an empty list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<cylemex.GOODSITEM_INFO> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

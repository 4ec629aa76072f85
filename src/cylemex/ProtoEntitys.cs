/*
 * Defines protobuf-net message contracts for seven record types, each paired with a matching
 * *_ARRAY class whose only member is a repeated list of that record under field number 1. Decoding
 * goes through the wrapper: the serializer builds the wrapper, then builds each record with its
 * parameterless constructor and fills the properties by matching the field numbers on the wire to
 * the ProtoMember numbers. The field numbers and data formats, not the C# names, fix the binary
 * layout, so renumbering a member or changing its DataFormat makes previously encoded data
 * unreadable. All sixteen classes implement IExtensible, so each instance keeps any fields it does
 * not declare and writes them back when it is serialized again. No state is shared between
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace cylemex
{
    /// <summary>
    /// Record with one required id and four optional numeric fields; the contract Name only affects
    /// generated schemas, not the encoded bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DOLL")]
    public class DOLL : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer because the required id is written whatever its value, so no default
        /// has to match anything.
        /// </summary>
        private uint _id;
        /// <summary>
        /// Each optional field starts at the same value its DefaultValue attribute names, so a new
        /// object and a decoded message that lacked the field hold the same value.
        /// </summary>
        private int _type = default(int);

        private uint _rewards = default(uint);

        private uint _num = default(uint);

        private int _weight = default(int);

        /// <summary>
        /// Holds unknown fields read from the wire; it stays null until protobuf-net asks for it
        /// with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public DOLL() {
        }

        /// <summary>
        /// IsRequired makes protobuf-net write the id even when it is zero; with field 1 as a
        /// varint the key byte is 0x08, so id 5 encodes as 08 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// TwosComplement stores a signed int as a plain varint, so a negative value is
        /// sign-extended to 64 bits and takes ten bytes; -1 costs ten bytes, where ZigZag would
        /// take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Omitted from the output when it is 0 because it matches DefaultValue; a reader that sees
        /// no field 3 leaves the initializer value of 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint rewards {
            get { return this._rewards; }
            set { this._rewards = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint num {
            get { return this._num; }
            set { this._num = value; }
        }

        /// <summary>
        /// Field 5 as a varint gives key byte 0x28, so weight 300 encodes as 28 AC 02, and weight 0
        /// is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int weight {
            get { return this._weight; }
            set { this._weight = value; }
        }

        /// <summary>
        /// Hands protobuf-net the per-instance extension store, creating it on first use only when
        /// createIfMissing is true; this is how undeclared field numbers survive a decode and
        /// re-encode round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper whose encoding is a run of field-1 entries, one length-delimited DOLL per element,
    /// in list order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DOLL_ARRAY")]
    public class DOLL_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created here and never replaced; protobuf-net adds decoded elements to the
        /// existing list, so merging a second message into the same instance appends to the items
        /// rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DOLL> _items = new global::System.Collections.Generic.List<DOLL>();
        /// <summary>
        /// Each element is written as key 0x0A, a varint length and the DOLL bytes; an empty list
        /// writes nothing, and a message with no field 1 decodes to an empty list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DOLL> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Same extension hook as in DOLL, scoped to the wrapper itself, not to its elements.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Record mixing varint ints and uints with two 32-bit float fields; ID is the only required
    /// member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFFECT")]
    public class EFFECT : global::ProtoBuf.IExtensible
    {
        private uint _ID;
        private int _act = default(int);

        /// <summary>
        /// Floats start at 0f so that, like the integers, an unset value is skipped when the object
        /// is serialized.
        /// </summary>
        private float _down = default(float);

        private int _effect_limit = default(int);

        private uint _mutex = default(uint);

        private uint _if_avatar = default(uint);

        private float _round_s = default(float);

        private int _buff_type = default(int);

        private global::ProtoBuf.IExtension extensionObject;

        public EFFECT() {
        }

        /// <summary>
        /// Written even when zero; field 1 varint key is 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID {
            get { return this._ID; }
            set { this._ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"act", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int act {
            get { return this._act; }
            set { this._act = value; }
        }

        /// <summary>
        /// FixedSize stores the float as wire type 5, four little-endian IEEE bytes after key 0x1D,
        /// so 0.5f encodes as 1D 00 00 00 3F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"down", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float down {
            get { return this._down; }
            set { this._down = value; }
        }

        /// <summary>
        /// Signed varint field 4; a negative limit costs ten bytes on the wire, as with every
        /// TwosComplement int here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"effect_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int effect_limit {
            get { return this._effect_limit; }
            set { this._effect_limit = value; }
        }

        /// <summary>
        /// Unsigned varint; values below 128 fit in one byte after key 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mutex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint mutex {
            get { return this._mutex; }
            set { this._mutex = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"if_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint if_avatar {
            get { return this._if_avatar; }
            set { this._if_avatar = value; }
        }

        /// <summary>
        /// Field 7 with wire type 5 gives key 0x3D followed by four bytes; 0f is omitted because it
        /// equals the declared default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"round_s", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float round_s {
            get { return this._round_s; }
            set { this._round_s = value; }
        }

        /// <summary>
        /// Field 8 varint key is 0x40; any changed number here must also change in every writer of
        /// this data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_type {
            get { return this._buff_type; }
            set { this._buff_type = value; }
        }

        /// <summary>
        /// Extension store for EFFECT; unknown fields in an EFFECT are kept per instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing EFFECT records under field 1, each as a length-delimited sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFFECT_ARRAY")]
    public class EFFECT_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Read-only field; decoding appends to this list instead of assigning a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EFFECT> _items = new global::System.Collections.Generic.List<EFFECT>();
        /// <summary>
        /// Repeated, not packed: each EFFECT gets its own 0x0A key and length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EFFECT> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Record keyed by a required level, with two text fields and one unsigned amount.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EQUIPLEVEL")]
    public class EQUIPLEVEL : global::ProtoBuf.IExtensible
    {
        private uint _level;
        /// <summary>
        /// Strings start as empty rather than null, matching DefaultValue(""), so an unset string
        /// is skipped on write and reads back as "".
        /// </summary>
        private string _lv_ID = "";
        private string _lv_num = "";
        private uint _lv_gold = default(uint);

        private global::ProtoBuf.IExtension extensionObject;

        public EQUIPLEVEL() {
        }

        /// <summary>
        /// Written even when 0; key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// Encoded as UTF-8 with a length prefix under key 0x12, so "ab" becomes 12 02 61 62; the
        /// empty string is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv_ID", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string lv_ID {
            get { return this._lv_ID; }
            set { this._lv_ID = value; }
        }

        /// <summary>
        /// Carried as text, not as a number; the codec does no numeric check on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string lv_num {
            get { return this._lv_num; }
            set { this._lv_num = value; }
        }

        /// <summary>
        /// Field 4 varint key is 0x20; 0 is skipped on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint lv_gold {
            get { return this._lv_gold; }
            set { this._lv_gold = value; }
        }

        /// <summary>
        /// Extension store for EQUIPLEVEL.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing EQUIPLEVEL records under field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EQUIPLEVEL_ARRAY")]
    public class EQUIPLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Owned by the wrapper; decoded elements are added here in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EQUIPLEVEL> _items = new global::System.Collections.Generic.List<EQUIPLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EQUIPLEVEL> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Like EQUIPLEVEL, but with an id and a raw byte field inserted first, which moves the shared
    /// fields to numbers 3 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EQUIPMERGE")]
    public class EQUIPMERGE : global::ProtoBuf.IExtensible
    {
        private uint _id;
        /// <summary>
        /// Starts as null; DefaultValue(default(byte[])) is also null, so an unset name is not
        /// written.
        /// </summary>
        private byte[] _name = default(byte[]);
        private string _lv_ID = "";
        private string _lv_num = "";
        private uint _lv_gold = default(uint);

        private global::ProtoBuf.IExtension extensionObject;

        public EQUIPMERGE() {
        }

        /// <summary>
        /// Required id; key 0x08, written even when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Raw bytes carried as a length-delimited field with key 0x12; no text encoding is
        /// applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(byte[]))]
        public byte[] name {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Field 3 here against field 2 in EQUIPLEVEL, so bytes from one type do not decode as the
        /// other even though the property names match.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv_ID", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string lv_ID {
            get { return this._lv_ID; }
            set { this._lv_ID = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string lv_num {
            get { return this._lv_num; }
            set { this._lv_num = value; }
        }

        /// <summary>
        /// Field 5 varint, key 0x28.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint lv_gold {
            get { return this._lv_gold; }
            set { this._lv_gold = value; }
        }

        /// <summary>
        /// Extension store for EQUIPMERGE.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing EQUIPMERGE records under field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EQUIPMERGE_ARRAY")]
    public class EQUIPMERGE_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Decoding appends here; merging into an existing instance keeps earlier items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EQUIPMERGE> _items = new global::System.Collections.Generic.List<EQUIPMERGE>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EQUIPMERGE> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Twelve-field record in which every member, id included, is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FETTER")]
    public class FETTER : global::ProtoBuf.IExtensible
    {
        private uint _id;
        private string _namekey = "";
        private string _deckey = "";
        /// <summary>
        /// Signed ints in this class use plain varints, so negative values take ten bytes each.
        /// </summary>
        private int _buff_from = default(int);

        private int _buff_nature = default(int);

        private int _buff_nature_type = default(int);

        private float _buff_nature_value = default(float);

        private string _camp_ef = "";
        private string _star_num = "";
        private int _star_type = default(int);

        private float _star_value = default(float);

        private string _heromutex = "";
        private global::ProtoBuf.IExtension extensionObject;

        public FETTER() {
        }

        /// <summary>
        /// Unlike the ids in the other records, this id is optional: an id of 0 is left out of the
        /// output and reads back as 0 from the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint id {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Length-delimited UTF-8 under key 0x12; "" is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"namekey", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string namekey {
            get { return this._namekey; }
            set { this._namekey = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"deckey", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string deckey {
            get { return this._deckey; }
            set { this._deckey = value; }
        }

        /// <summary>
        /// Field 4 varint key 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_from {
            get { return this._buff_from; }
            set { this._buff_from = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff_nature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_nature {
            get { return this._buff_nature; }
            set { this._buff_nature = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buff_nature_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_nature_type {
            get { return this._buff_nature_type; }
            set { this._buff_nature_type = value; }
        }

        /// <summary>
        /// Field 7 fixed 32-bit float with key 0x3D; 0f is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buff_nature_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float buff_nature_value {
            get { return this._buff_nature_value; }
            set { this._buff_nature_value = value; }
        }

        /// <summary>
        /// String field 8, key 0x42.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"camp_ef", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string camp_ef {
            get { return this._camp_ef; }
            set { this._camp_ef = value; }
        }

        /// <summary>
        /// Kept as a string on the wire, not as a number, so its contents are not checked by the
        /// codec.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"star_num", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string star_num {
            get { return this._star_num; }
            set { this._star_num = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"star_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int star_type {
            get { return this._star_type; }
            set { this._star_type = value; }
        }

        /// <summary>
        /// Field 11 with wire type 5 gives key 0x5D, then four float bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"star_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float star_value {
            get { return this._star_value; }
            set { this._star_value = value; }
        }

        /// <summary>
        /// Field 12 is length-delimited with key 0x62; field numbers up to 15 keep the key to a
        /// single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"heromutex", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string heromutex {
            get { return this._heromutex; }
            set { this._heromutex = value; }
        }

        /// <summary>
        /// Extension store for FETTER.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing FETTER records under field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FETTER_ARRAY")]
    public class FETTER_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Read-only list filled by appending during decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FETTER> _items = new global::System.Collections.Generic.List<FETTER>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FETTER> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Record keyed by a required mapid, with text fields, signed ints and five numbered uint
    /// slots.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FLOOR")]
    public class FLOOR : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initializer; the required mapid is written whatever its value.
        /// </summary>
        private uint _mapid;
        private string _name = "";
        /// <summary>
        /// Has no initializer, yet it still starts at 0, the same value its DefaultValue names, so
        /// the skip-on-default rule still holds.
        /// </summary>
        private uint _monster;
        private string _miaoshu = "";
        private string _item_show = "";
        private int _power = default(int);

        private int _cost_day = default(int);

        private int _unlock_map = default(int);

        /// <summary>
        /// Five separate scalar fields (9 to 13), not a repeated field, so the slot count is fixed
        /// by the contract and each zero slot is omitted on write.
        /// </summary>
        private uint _position1 = default(uint);

        private uint _position2 = default(uint);

        private uint _position3 = default(uint);

        private uint _position4 = default(uint);

        private uint _position5 = default(uint);

        private global::ProtoBuf.IExtension extensionObject;

        public FLOOR() {
        }

        /// <summary>
        /// Required field 1; key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid {
            get { return this._mapid; }
            set { this._mapid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string name {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Optional despite having no initializer; 0 is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint monster {
            get { return this._monster; }
            set { this._monster = value; }
        }

        /// <summary>
        /// String field 4, key 0x22; "" is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"miaoshu", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string miaoshu {
            get { return this._miaoshu; }
            set { this._miaoshu = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_show", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string item_show {
            get { return this._item_show; }
            set { this._item_show = value; }
        }

        /// <summary>
        /// Field 6 signed varint, key 0x30.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int power {
            get { return this._power; }
            set { this._power = value; }
        }

        /// <summary>
        /// Field 7 signed varint, key 0x38.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cost_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int cost_day {
            get { return this._cost_day; }
            set { this._cost_day = value; }
        }

        /// <summary>
        /// Field 8 signed varint, key 0x40.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unlock_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int unlock_map {
            get { return this._unlock_map; }
            set { this._unlock_map = value; }
        }

        /// <summary>
        /// Field 9 varint key is 0x48; position2 to position5 follow at keys 0x50, 0x58, 0x60 and
        /// 0x68.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"position1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint position1 {
            get { return this._position1; }
            set { this._position1 = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"position2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint position2 {
            get { return this._position2; }
            set { this._position2 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"position3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint position3 {
            get { return this._position3; }
            set { this._position3 = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"position4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint position4 {
            get { return this._position4; }
            set { this._position4 = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"position5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint position5 {
            get { return this._position5; }
            set { this._position5 = value; }
        }

        /// <summary>
        /// Extension store for FLOOR.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing FLOOR records under field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FLOOR_ARRAY")]
    public class FLOOR_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Decoding appends to this list; it is never reassigned.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FLOOR> _items = new global::System.Collections.Generic.List<FLOOR>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FLOOR> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Record with a required ID and five optional numeric fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAMBLE")]
    public class GAMBLE : global::ProtoBuf.IExtensible
    {
        private uint _ID;
        private uint _rewardid = default(uint);

        private int _type = default(int);

        private int _pool = default(int);

        private int _show = default(int);

        private int _weight = default(int);

        private global::ProtoBuf.IExtension extensionObject;

        public GAMBLE() {
        }

        /// <summary>
        /// Required; written even when 0, under key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID {
            get { return this._ID; }
            set { this._ID = value; }
        }

        /// <summary>
        /// Unsigned varint field 2, key 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint rewardid {
            get { return this._rewardid; }
            set { this._rewardid = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Signed varint field 4, key 0x20; negative values take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pool {
            get { return this._pool; }
            set { this._pool = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int show {
            get { return this._show; }
            set { this._show = value; }
        }

        /// <summary>
        /// Field 6 varint key is 0x30, so weight 1 encodes as 30 01 and weight 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int weight {
            get { return this._weight; }
            set { this._weight = value; }
        }

        /// <summary>
        /// Extension store for GAMBLE.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing GAMBLE records under field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAMBLE_ARRAY")]
    public class GAMBLE_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Decoding appends here in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GAMBLE> _items = new global::System.Collections.Generic.List<GAMBLE>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GAMBLE> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Record with no required member: an instance whose fields all hold their defaults serializes
    /// to zero bytes, and zero bytes decode back to such an instance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAMBLE_SET")]
    public class GAMBLE_SET : global::ProtoBuf.IExtensible
    {
        private uint _pool_id = default(uint);

        private string _card_pool_img = "";
        private string _card_pool_icon = "";
        private string _introduce_img = "";
        private global::ProtoBuf.IExtension extensionObject;

        public GAMBLE_SET() {
        }

        /// <summary>
        /// Optional id; 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pool_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint pool_id {
            get { return this._pool_id; }
            set { this._pool_id = value; }
        }

        /// <summary>
        /// Length-delimited UTF-8 under key 0x12; "" is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card_pool_img", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string card_pool_img {
            get { return this._card_pool_img; }
            set { this._card_pool_img = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"card_pool_icon", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string card_pool_icon {
            get { return this._card_pool_icon; }
            set { this._card_pool_icon = value; }
        }

        /// <summary>
        /// Field 4 is length-delimited with key 0x22.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"introduce_img", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string introduce_img {
            get { return this._introduce_img; }
            set { this._introduce_img = value; }
        }

        /// <summary>
        /// Extension store for GAMBLE_SET.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wrapper listing GAMBLE_SET records under field 1; since a default element encodes as 0A 00,
    /// an empty element still counts in the list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GAMBLE_SET_ARRAY")]
    public class GAMBLE_SET_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Read-only list; decoding appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GAMBLE_SET> _items = new global::System.Collections.Generic.List<GAMBLE_SET>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GAMBLE_SET> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Extension store for the wrapper; undeclared fields beside the item list are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

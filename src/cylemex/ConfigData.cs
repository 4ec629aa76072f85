/*
 * Defines protobuf-net message contracts for six kinds of configuration record, each paired with
 * an _ARRAY wrapper that holds a list of those records as repeated field 1, so a whole table
 * travels as one message. Each record keeps its values in private backing fields and exposes them
 * through properties, and the serializer reads and writes those properties by the ProtoMember tag
 * number rather than by name or declaration order. Every type implements IExtensible, so fields
 * with tag numbers that no property claims are kept aside and written back out on the next
 * serialize. Callers deserialize an _ARRAY type and then walk its items list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cylemex
{
	/// <summary>
	/// Record with fifteen unsigned members under tags 1 to 15, of which only id is required. The
	/// Name given to ProtoContract is the message name used in schema output; protobuf bytes carry
	/// no type names, so renaming it does not change the encoded data.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ITEMSHOP")]
	[System.Serializable]
	public class ITEMSHOP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each backing field starts at zero, which matches the DefaultValue on its optional
		/// property. A member that is absent from the input therefore reads back as 0, and a value
		/// of 0 is not written.
		/// </summary>
		private uint _id;
		private uint _itemid;
		private uint _shoptype;
		private uint _pricetype;
		private uint _sellnum;
		private uint _price;
		private uint _weight;
		private uint _new;
		private uint _hot;
		private uint _limitbuy;
		private uint _type_buy;
		private uint _value;
		private uint _reset_lock;
		private uint _sort;
		private uint _agio;
		/// <summary>
		/// Stays null until the serializer or a caller asks for it with createIfMissing set to
		/// true. It then holds the raw data of any fields whose tag number no property here
		/// declares, so that data survives a read followed by a write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// IsRequired true makes the serializer write id even when it is 0, unlike every other
		/// ITEMSHOP member. Changing a tag number breaks the reading of data encoded under the old
		/// number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// IsRequired false combined with DefaultValue 0 means a zero itemid is left out when
		/// writing. On reading, a missing itemid leaves the field at 0, so zero and absent cannot
		/// be told apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		/// <summary>
		/// TwosComplement writes the number as a plain varint: values below 128 take one byte, and
		/// 300 takes two bytes (0xAC 0x02).
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shoptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint shoptype
		{
			get { return _shoptype; }
			set { _shoptype = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pricetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint pricetype
		{
			get { return _pricetype; }
			set { _pricetype = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sellnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sellnum
		{
			get { return _sellnum; }
			set { _sellnum = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint price
		{
			get { return _price; }
			set { _price = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint weight
		{
			get { return _weight; }
			set { _weight = value; }
		}
		/// <summary>
		/// The @ prefix lets the C# keyword new serve as a member name. The wire and schema name
		/// stays "new", as set in the attribute.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"new", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint @new
		{
			get { return _new; }
			set { _new = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint hot
		{
			get { return _hot; }
			set { _hot = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"limitbuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint limitbuy
		{
			get { return _limitbuy; }
			set { _limitbuy = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"type_buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint type_buy
		{
			get { return _type_buy; }
			set { _type_buy = value; }
		}
		/// <summary>
		/// The property is named value, but inside its setter the word value refers to the implicit
		/// setter parameter. So _value = value stores the incoming argument and does not read the
		/// property back.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint value
		{
			get { return _value; }
			set { _value = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"reset_lock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint reset_lock
		{
			get { return _reset_lock; }
			set { _reset_lock = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sort
		{
			get { return _sort; }
			set { _sort = value; }
		}
		/// <summary>
		/// Tag 15 is the highest tag whose field key fits in a single byte. Any member added with
		/// tag 16 or above costs two bytes of key for every value written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"agio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint agio
		{
			get { return _agio; }
			set { _agio = value; }
		}
		
		/// <summary>
		/// Passes the field by ref so the ProtoBuf helper can create the extension object on first
		/// need and store it in this instance. When createIfMissing is false, it returns whatever
		/// is already stored, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wrapper that holds a whole ITEMSHOP table as one message. Each element is written as a
	/// separate occurrence of field 1, in list order, and is read back in that same order.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ITEMSHOP_ARRAY")]
	[System.Serializable]
	public class ITEMSHOP_ARRAY : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list is readonly and created with the object, so it is never null. Because the
		/// property has no setter, the deserializer adds decoded records into this list. Merging
		/// data into an instance that already holds items appends to them rather than replacing
		/// them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ITEMSHOP> _items = new global::System.Collections.Generic.List<ITEMSHOP>();
		/// <summary>
		/// DataFormat.Default encodes each ITEMSHOP as a nested message with a length prefix. An
		/// empty list writes nothing, and it reads back as an empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ITEMSHOP> items
		{
			get { return _items; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Record keyed by a required level, with two unsigned members and two string members. Its tag
    /// numbers do not follow the order in which the backing fields are declared.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HEROLEVEL")]
    [System.Serializable]
    public class HEROLEVEL : global::ProtoBuf.IExtensible
    {
        private uint _level;
        /// <summary>
        /// The string fields start as string.Empty to match DefaultValue(""). A missing string
        /// therefore reads back as empty rather than null, and an empty string is left out when
        /// writing.
        /// </summary>
        private string _lv_ID = string.Empty;
        private string _lv_num = string.Empty;
        private uint _exp;
        private uint _lv_gold;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// exp has tag 2 even though its backing field is declared after _lv_ID. The serializer
        /// orders members by tag number, so the order of the field declarations has no effect on
        /// the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Strings with DataFormat.Default are written as length-prefixed UTF-8. This code does not
        /// parse the text, so whatever structure lv_ID holds is left to its readers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lv_ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lv_ID
        {
            get { return _lv_ID; }
            set { _lv_ID = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lv_num
        {
            get { return _lv_num; }
            set { _lv_num = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lv_gold
        {
            get { return _lv_gold; }
            set { _lv_gold = value; }
        }

        /// <summary>
        /// Same extension hook as in ITEMSHOP: unknown tags read for a HEROLEVEL are kept in
        /// extensionObject and written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the HEROLEVEL table as repeated nested messages under field 1, keeping the order of
    /// the input.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HEROLEVEL_ARRAY")]
    [System.Serializable]
    public class HEROLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Never null and has no setter, so decoded records are appended to this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HEROLEVEL> _items = new global::System.Collections.Generic.List<HEROLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HEROLEVEL> items
        {
            get { return _items; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record with a required id, one optional unsigned member and two optional strings. Each
    /// optional member is omitted when it is 0 or an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"JEU")]
    [System.Serializable]
    public class JEU : global::ProtoBuf.IExtensible
    {
        private uint _id;
        private uint _start;
        private string _item_show = string.Empty;
        private string _namekey = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required, so id is written even when it is 0, and its tag number must stay 1 for
        /// existing data to read correctly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint start
        {
            get { return _start; }
            set { _start = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item_show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_show
        {
            get { return _item_show; }
            set { _item_show = value; }
        }
        /// <summary>
        /// namekey also appears in IMAGE under tag 3, but tag numbers are scoped to each message.
        /// Matching names or numbers across these classes imply no link in the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"namekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string namekey
        {
            get { return _namekey; }
            set { _namekey = value; }
        }

        /// <summary>
        /// Keeps fields with undeclared tags from a JEU so they are written back unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the JEU table as repeated field 1 of nested messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"JEU_ARRAY")]
    [System.Serializable]
    public class JEU_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Created with the object and only ever filled by adding to it, never by assigning a new
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<JEU> _items = new global::System.Collections.Generic.List<JEU>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<JEU> items
        {
            get { return _items; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other record types, IMAGE has no required member. Even id is optional here, so an
    /// IMAGE whose values are all zero or empty encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"IMAGE")]
    [System.Serializable]
    public class IMAGE : global::ProtoBuf.IExtensible
    {
        private uint _id;
        private string _namekey = string.Empty;
        private string _deckey = string.Empty;
        private string _path = string.Empty;
        private uint _type;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Because id is optional and defaults to 0, a record with id 0 writes no id at all, and
        /// reading it back gives 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// type takes tag 2 while its backing field is declared last. The wire order follows the
        /// tag numbers, so the encoded order is id, type, namekey, deckey, path.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"namekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string namekey
        {
            get { return _namekey; }
            set { _namekey = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deckey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deckey
        {
            get { return _deckey; }
            set { _deckey = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string path
        {
            get { return _path; }
            set { _path = value; }
        }
        

        /// <summary>
        /// Unknown tags read for an IMAGE are parked here and re-emitted on write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the IMAGE table as repeated field 1. The list keeps input order, and it reads back
    /// empty when no elements are present.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"IMAGE_ARRAY")]
    [System.Serializable]
    public class IMAGE_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and filled in place by the deserializer, so callers can hold a reference to it
        /// across a read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IMAGE> _items = new global::System.Collections.Generic.List<IMAGE>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IMAGE> items
        {
            get { return _items; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record with thirty-two members under tags 1 to 32, where only mapid is required. Members
    /// from tag 16 onward carry two-byte field keys, and every optional member is left out when it
    /// is 0 or an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MAP_INFO")]
    [System.Serializable]
    public class MAP_INFO : global::ProtoBuf.IExtensible
    {
        private uint _mapid;
        private uint _chapterid;
        private uint _node;
        private string _prefabs = string.Empty;
        private string _name = string.Empty;
        private string _icon = string.Empty;
        private string _coordinate = string.Empty;
        private string _preview = string.Empty;
        private uint _monster;
        private uint _type_str;
        private string _miaoshu = string.Empty;
        private string _cartoon = string.Empty;
        private string _stage_bg = string.Empty;
        private string _after_bg = string.Empty;
        private string _item_show = string.Empty;
        private uint _reward_chance;
        private string _item_reward = string.Empty;
        private string _hang_reward = string.Empty;
        private uint _stage_dia;
        private uint _enter_dia;
        private uint _after_dia;
        private uint _playTheRole;
        private string _unlock_map = string.Empty;
        /// <summary>
        /// The only signed member in the file. With TwosComplement a negative cost_day is written
        /// as a sign-extended 64-bit varint that takes ten bytes; for example, -1 becomes ten
        /// bytes, while 1 takes one byte.
        /// </summary>
        private int _cost_day;
        private uint _monster_desc;
        private uint _position1;
        private uint _position2;
        private uint _position3;
        private uint _position4;
        private uint _position5;
        private string _BGname = string.Empty;
        private uint _soleid;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The single required member of MAP_INFO. It is always written, even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chapterid
        {
            get { return _chapterid; }
            set { _chapterid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"node", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint node
        {
            get { return _node; }
            set { _node = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"prefabs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string prefabs
        {
            get { return _prefabs; }
            set { _prefabs = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"coordinate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string coordinate
        {
            get { return _coordinate; }
            set { _coordinate = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"preview", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string preview
        {
            get { return _preview; }
            set { _preview = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint monster
        {
            get { return _monster; }
            set { _monster = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"type_str", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type_str
        {
            get { return _type_str; }
            set { _type_str = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"miaoshu", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string miaoshu
        {
            get { return _miaoshu; }
            set { _miaoshu = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"cartoon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cartoon
        {
            get { return _cartoon; }
            set { _cartoon = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"stage_bg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string stage_bg
        {
            get { return _stage_bg; }
            set { _stage_bg = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"after_bg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string after_bg
        {
            get { return _after_bg; }
            set { _after_bg = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"item_show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_show
        {
            get { return _item_show; }
            set { _item_show = value; }
        }
        /// <summary>
        /// reward_chance is the first MAP_INFO member with tag 16, so from here on each field key
        /// takes two bytes instead of one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"reward_chance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint reward_chance
        {
            get { return _reward_chance; }
            set { _reward_chance = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"item_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_reward
        {
            get { return _item_reward; }
            set { _item_reward = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"hang_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hang_reward
        {
            get { return _hang_reward; }
            set { _hang_reward = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"stage_dia", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint stage_dia
        {
            get { return _stage_dia; }
            set { _stage_dia = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"enter_dia", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint enter_dia
        {
            get { return _enter_dia; }
            set { _enter_dia = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"after_dia", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint after_dia
        {
            get { return _after_dia; }
            set { _after_dia = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"playTheRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint playTheRole
        {
            get { return _playTheRole; }
            set { _playTheRole = value; }
        }
        /// <summary>
        /// cost_day has tag 23 and unlock_map has tag 24, although their backing fields are
        /// declared in the opposite order. The tag numbers, not the declaration order, fix how the
        /// data is encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"cost_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cost_day
        {
            // A plain int getter with no range check. Whatever signed value was decoded, including
            // a negative one, is returned as it is.
            get { return _cost_day; }
            set { _cost_day = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"unlock_map", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unlock_map
        {
            get { return _unlock_map; }
            set { _unlock_map = value; }
        }
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"monster_desc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint monster_desc
        {
            get { return _monster_desc; }
            set { _monster_desc = value; }
        }
        /// <summary>
        /// position1 to position5 are five separate scalar fields under tags 26 to 30, not one
        /// repeated field. Each one is dropped on write when it is 0, independently of the others.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"position1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position1
        {
            get { return _position1; }
            set { _position1 = value; }
        }
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"position2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position2
        {
            get { return _position2; }
            set { _position2 = value; }
        }
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"position3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position3
        {
            get { return _position3; }
            set { _position3 = value; }
        }
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"position4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position4
        {
            get { return _position4; }
            set { _position4 = value; }
        }
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"position5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position5
        {
            get { return _position5; }
            set { _position5 = value; }
        }
        /// <summary>
        /// soleid takes tag 31 and BGname takes tag 32, though their backing fields are declared
        /// with BGname first. Adding a new member needs a tag above 32 that is not already used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"soleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint soleid
        {
            get { return _soleid; }
            set { _soleid = value; }
        }
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"BGname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BGname
        {
            get { return _BGname; }
            set { _BGname = value; }
        }
        
        /// <summary>
        /// Unknown tags read for a MAP_INFO are stored here and re-emitted on write, so a newer
        /// encoding with extra fields passes through this type without loss.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the MAP_INFO table as repeated nested messages under field 1, in input order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MAP_INFO_ARRAY")]
    [System.Serializable]
    public class MAP_INFO_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Never null and filled by adding to it, so reading into an instance that is not empty
        /// adds to its existing records.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MAP_INFO> _items = new global::System.Collections.Generic.List<MAP_INFO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MAP_INFO> items
        {
            get { return _items; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record keyed by a required ID and holding one byte-array member. Its lv_num and lv_gold use
    /// tags 4 and 5, as they do in HEROLEVEL, but tags are scoped per message, so the two types are
    /// encoded independently.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HEROMERGE")]
    [System.Serializable]
    public class HEROMERGE : global::ProtoBuf.IExtensible
    {
        private uint _ID;
        /// <summary>
        /// Unlike the string fields, this has no initializer, so it starts as null to match
        /// DefaultValue(null). A HEROMERGE read without tag 2 has a null name, so code reading it
        /// must handle null.
        /// </summary>
        private byte[] _name;
        private uint _star;
        private string _lv_num = string.Empty;
        private uint _lv_gold;
        private string _lv_item = string.Empty;
        private string _item_num = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// The byte array is written as length-prefixed raw bytes. No text decoding is applied, so
        /// any meaning of its contents is left to the code that reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Read back as an empty string when absent, because of the string.Empty initializer. This
        /// code applies no parsing to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lv_num
        {
            get { return _lv_num; }
            set { _lv_num = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lv_gold
        {
            get { return _lv_gold; }
            set { _lv_gold = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lv_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lv_item
        {
            get { return _lv_item; }
            set { _lv_item = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"item_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        /// <summary>
        /// Unknown tags read for a HEROMERGE are kept here and written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the HEROMERGE table as repeated field 1, and decodes each element as a nested message
    /// with a length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HEROMERGE_ARRAY")]
    [System.Serializable]
    public class HEROMERGE_ARRAY : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly, created with the object and filled in place by the deserializer. It holds
        /// elements in the order they appeared in the input.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HEROMERGE> _items = new global::System.Collections.Generic.List<HEROMERGE>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HEROMERGE> items
        {
            get { return _items; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

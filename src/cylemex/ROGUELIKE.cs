/*
 * Holds one ROGUELIKE message of thirty-four tagged fields for protobuf-net. The id is required
 * and always written; the other uint and string fields are written only when they differ from
 * their DefaultValue of 0 or an empty string. Most values, including every weight, reward and
 * monster field, travel as strings, and the serializer copies that text as-is without looking
 * inside it. Tags run from 1 to 34 without gaps, and unrecognised tags in incoming data are kept
 * in extensionObject rather than dropped.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ROGUELIKE")]
    public partial class ROGUELIKE : global::ProtoBuf.IExtensible
    {
        public ROGUELIKE() {}
        
        /// <summary>
        /// Required tag 1, written even when 0. As with any protobuf scalar, if the input carries
        /// tag 1 more than once, the last value read is the one kept.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Optional uint, 0 by default. Because 0 matches DefaultValue, an unset field and an
        /// explicit 0 look the same after a round trip.
        /// </summary>
        private uint _chapterid = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chapterid
        {
            get { return _chapterid; }
            set { _chapterid = value; }
        }
        private uint _floor = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint floor
        {
            get { return _floor; }
            set { _floor = value; }
        }
        /// <summary>
        /// Encoded as a varint whose size grows with the value: 127 fits in one byte, 128 needs
        /// two, and the largest uint takes five.
        /// </summary>
        private uint _unlock = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unlock
        {
            get { return _unlock; }
            set { _unlock = value; }
        }
        /// <summary>
        /// First of many string fields. The serializer only handles each as length-delimited UTF-8
        /// and does not interpret the contents, so whatever format the text follows is not
        /// validated here.
        /// </summary>
        private string _square_weight = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"square_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string square_weight
        {
            get { return _square_weight; }
            set { _square_weight = value; }
        }
        private string _smog_weight = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"smog_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_weight
        {
            get { return _smog_weight; }
            set { _smog_weight = value; }
        }
        /// <summary>
        /// Tag 7, optional text. It is written only when non-empty, and an absent field reads back
        /// as the empty-string default.
        /// </summary>
        private string _smog_debuff = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"smog_debuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_debuff
        {
            get { return _smog_debuff; }
            set { _smog_debuff = value; }
        }
        /// <summary>
        /// debuff_weight and debuff_twice (tags 8 and 9) default to empty strings, so an empty
        /// value is never written and reads back as empty.
        /// </summary>
        private string _debuff_weight = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"debuff_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string debuff_weight
        {
            get { return _debuff_weight; }
            set { _debuff_weight = value; }
        }
        private string _debuff_twice = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"debuff_twice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string debuff_twice
        {
            get { return _debuff_twice; }
            set { _debuff_twice = value; }
        }
        /// <summary>
        /// smog_monster1 to smog_monster3 are three separate tags (10, 11 and 12) rather than one
        /// repeated field. Each holds a single string, and reading two values for tag 10 keeps only
        /// the later one.
        /// </summary>
        private string _smog_monster1 = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"smog_monster1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_monster1
        {
            get { return _smog_monster1; }
            set { _smog_monster1 = value; }
        }
        private string _smog_monster2 = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"smog_monster2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_monster2
        {
            get { return _smog_monster2; }
            set { _smog_monster2 = value; }
        }
        private string _smog_monster3 = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"smog_monster3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_monster3
        {
            get { return _smog_monster3; }
            set { _smog_monster3 = value; }
        }
        /// <summary>
        /// smog_reward and smogreward_weight are separate tags, 13 and 14. Nothing in this class
        /// ties their contents together or checks that they agree.
        /// </summary>
        private string _smog_reward = "";
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"smog_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smog_reward
        {
            get { return _smog_reward; }
            set { _smog_reward = value; }
        }
        private string _smogreward_weight = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"smogreward_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string smogreward_weight
        {
            get { return _smogreward_weight; }
            set { _smogreward_weight = value; }
        }
        /// <summary>
        /// Tag 15 is the last whose key fits in one byte: (15 &lt;&lt; 3) | 2 = 122, written as
        /// 0x7A.
        /// </summary>
        private string _buff = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff
        {
            get { return _buff; }
            set { _buff = value; }
        }
        /// <summary>
        /// From tag 16 on, each key needs two varint bytes: (16 &lt;&lt; 3) | 2 = 130, written as
        /// 0x82 0x01. Every field from here down therefore costs one extra byte whenever it is
        /// present.
        /// </summary>
        private string _buff_weight = "";
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"buff_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_weight
        {
            get { return _buff_weight; }
            set { _buff_weight = value; }
        }
        private string _buff_twice = "";
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"buff_twice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_twice
        {
            get { return _buff_twice; }
            set { _buff_twice = value; }
        }
        /// <summary>
        /// boss, boss_reward and boss_weight are independent optional strings. Nothing here
        /// requires them to be set together.
        /// </summary>
        private string _boss = "";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boss
        {
            get { return _boss; }
            set { _boss = value; }
        }
        private string _boss_reward = "";
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"boss_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boss_reward
        {
            get { return _boss_reward; }
            set { _boss_reward = value; }
        }
        private string _boss_weight = "";
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"boss_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boss_weight
        {
            get { return _boss_weight; }
            set { _boss_weight = value; }
        }
        /// <summary>
        /// monster1 to monster3 sit at tags 21 to 23. Swapping tag numbers between them would
        /// silently move data from one property to another when bytes written under the current
        /// tags are read.
        /// </summary>
        private string _monster1 = "";
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"monster1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string monster1
        {
            get { return _monster1; }
            set { _monster1 = value; }
        }
        private string _monster2 = "";
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"monster2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string monster2
        {
            get { return _monster2; }
            set { _monster2 = value; }
        }
        private string _monster3 = "";
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"monster3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string monster3
        {
            get { return _monster3; }
            set { _monster3 = value; }
        }
        private string _monster_reward = "";
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"monster_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string monster_reward
        {
            get { return _monster_reward; }
            set { _monster_reward = value; }
        }
        private string _monster_weight = "";
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"monster_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string monster_weight
        {
            get { return _monster_weight; }
            set { _monster_weight = value; }
        }
        private string _box_reward = "";
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"box_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string box_reward
        {
            get { return _box_reward; }
            set { _box_reward = value; }
        }
        private string _box_weight = "";
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"box_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string box_weight
        {
            get { return _box_weight; }
            set { _box_weight = value; }
        }
        /// <summary>
        /// Tag 28 string, written only when non-empty, like the other text fields of this message.
        /// </summary>
        private string _boss_picture = "";
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"boss_picture", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boss_picture
        {
            get { return _boss_picture; }
            set { _boss_picture = value; }
        }
        /// <summary>
        /// The Name given in ProtoMember is not part of the binary encoding; only the tag number
        /// is. Renaming the property therefore leaves stored bytes readable, while changing the tag
        /// number does not.
        /// </summary>
        private string _mapname_key = "";
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"mapname_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mapname_key
        {
            get { return _mapname_key; }
            set { _mapname_key = value; }
        }
        private string _bosswname_key = "";
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"bosswname_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bosswname_key
        {
            get { return _bosswname_key; }
            set { _bosswname_key = value; }
        }
        /// <summary>
        /// A varint field (wire type 0) with key (31 &lt;&lt; 3) | 0 = 248, written as 0xF8 0x01,
        /// followed by the value.
        /// </summary>
        private uint _unlock_map = default(uint);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"unlock_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unlock_map
        {
            get { return _unlock_map; }
            set { _unlock_map = value; }
        }
        /// <summary>
        /// Carried as text, not as a number. A value "1500" costs a two-byte key (0x82 0x02), a
        /// length byte and four characters, seven bytes in all. As a uint varint it would take
        /// four.
        /// </summary>
        private string _power = "";
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// Tag 33 as a length-delimited string: key (33 &lt;&lt; 3) | 2 = 266, written as 0x8A
        /// 0x02, then the byte length, then the text.
        /// </summary>
        private string _chessboard = "";
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"chessboard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chessboard
        {
            get { return _chessboard; }
            set { _chessboard = value; }
        }
        /// <summary>
        /// The highest tag, 34. A new field needs an unused number such as 35, so existing data
        /// keeps decoding into the same properties. Known fields are emitted in ascending tag
        /// order, but a reader accepts them in any order.
        /// </summary>
        private uint _cost_day = default(uint);
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"cost_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint cost_day
        {
            get { return _cost_day; }
            set { _cost_day = value; }
        }
        /// <summary>
        /// Keeps tags this class does not declare, so they are written back out when the object is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Models one SEND row as a protobuf-net message that declares sixteen fields. namekey is a UTF-8
 * string at tag 2. id, star, time, num, power, super and rewards are unsigned varints, as are
 * order, race, career and herostar with their num companions. id is written on every save. Every
 * other field is skipped while it holds 0 or the empty string, so a sparse row costs only the
 * bytes of its set columns. Reading fills the fields by tag and leaves any absent field at its
 * default.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SEND")]
    public partial class SEND : global::ProtoBuf.IExtensible
    {
        public SEND() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys DispatchDic by it.
        /// </summary>
        private uint _id;
        /// <summary>
        /// IsRequired turns off the skip-on-default rule, so even an id of 0 is written, as the two
        /// bytes 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Stays the empty string, not null, when a row has no tag 2.
        /// </summary>
        private string _namekey = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"namekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string namekey
        {
            get { return _namekey; }
            set { _namekey = value; }
        }
        /// <summary>
        /// A 0 here reads back the same as an absent column. For this and every uint field below, 0
        /// cannot be told apart from unset.
        /// </summary>
        private uint _star = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Dispatch duration in seconds.
        /// </summary>
        private uint _time = default(uint);
        /// <summary>
        /// A one-hour entry stores 3600, which takes two varint bytes after the key byte. A full
        /// day, 86400, needs three.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint time
        {
            get { return _time; }
            set { _time = value; }
        }
        private uint _num = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }
        private uint _power = default(uint);
        /// <summary>
        /// As a uint, power is capped at 4294967295. Any value up to that cap takes at most five
        /// varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint power
        {
            get { return _power; }
            set { _power = value; }
        }
        private uint _super = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"super", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint super
        {
            get { return _super; }
            set { _super = value; }
        }
        private uint _order = default(uint);
        /// <summary>
        /// order and ordernum sit at adjacent tags, as do race, career and herostar with their num
        /// columns, across tags 8 to 15. They are linked by name only, and nothing here checks that
        /// both members of a pair are set together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint order
        {
            get { return _order; }
            set { _order = value; }
        }
        private uint _ordernum = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ordernum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ordernum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }
        private uint _race = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint race
        {
            get { return _race; }
            set { _race = value; }
        }
        private uint _racenum = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"racenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint racenum
        {
            get { return _racenum; }
            set { _racenum = value; }
        }
        private uint _career = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint career
        {
            get { return _career; }
            set { _career = value; }
        }
        private uint _careernum = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"careernum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint careernum
        {
            get { return _careernum; }
            set { _careernum = value; }
        }
        private uint _herostar = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"herostar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint herostar
        {
            get { return _herostar; }
            set { _herostar = value; }
        }
        private uint _herostarnum = default(uint);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"herostarnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint herostarnum
        {
            get { return _herostarnum; }
            set { _herostarnum = value; }
        }
        /// <summary>
        /// A REWARD table id.
        /// </summary>
        private uint _rewards = default(uint);
        /// <summary>
        /// Tag 16 is past the one-byte key range of 1 to 15. Its key (16 &lt;&lt; 3 = 128) encodes
        /// as two bytes, so a set rewards costs at least three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }
        /// <summary>
        /// Collects tags this class does not declare, so they survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Holds one REWARD message of seven tagged fields for protobuf-net. The required ID is always
 * emitted, the rest only when they differ from their DefaultValue, and unrecognised tags are kept
 * in extensionObject. Values such as odds and reward_num are carried as strings, so the serializer
 * moves them as opaque text and does no numeric checking.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"REWARD")]
    public partial class REWARD : global::ProtoBuf.IExtensible
    {
        public REWARD() {}
        
        private uint _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// A signed int under TwosComplement is written as a plain varint. A negative value such as
        /// -1 takes ten bytes on the wire, while a small positive value takes one.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _item = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item
        {
            get { return _item; }
            set { _item = value; }
        }
        private string _odds = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"odds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string odds
        {
            get { return _odds; }
            set { _odds = value; }
        }
        /// <summary>
        /// Same encoding as type. At 0 it matches its DefaultValue and is skipped entirely.
        /// </summary>
        private int _type_num = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type_num
        {
            get { return _type_num; }
            set { _type_num = value; }
        }
        private string _reward_num = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward_num
        {
            get { return _reward_num; }
            set { _reward_num = value; }
        }
        /// <summary>
        /// Passed through as bytes without any character decoding, and omitted while null.
        /// </summary>
        private byte[] _desc = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Holds one SCENARIO message of eleven tagged fields for protobuf-net. The required id is always
 * written, the other fields only when they differ from their DefaultValue, and unknown tags are
 * kept in extensionObject. str_cn, str_en and player_name are raw byte arrays, so no character
 * decoding happens during serialization, while name_key_left and name_key_right are ordinary
 * strings. next is a uint like id, and nothing in this class checks it against any other record.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCENARIO")]
    public partial class SCENARIO : global::ProtoBuf.IExtensible
    {
        public SCENARIO() {}
        
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// A null array is skipped on write. An empty array differs from null: it is written as key
        /// 0x12 followed by length 0x00, so it reads back as empty rather than null.
        /// </summary>
        private byte[] _str_cn = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str_cn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] str_cn
        {
            get { return _str_cn; }
            set { _str_cn = value; }
        }
        private byte[] _str_en = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"str_en", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] str_en
        {
            get { return _str_en; }
            set { _str_en = value; }
        }
        private byte[] _player_name = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        private string _name_key_left = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name_key_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_key_left
        {
            get { return _name_key_left; }
            set { _name_key_left = value; }
        }
        private string _name_key_right = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name_key_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_key_right
        {
            get { return _name_key_right; }
            set { _name_key_right = value; }
        }
        /// <summary>
        /// headicon_L and headicon_R are separate uint tags (7 and 8) that default to 0 and are
        /// omitted at 0.
        /// </summary>
        private uint _headicon_L = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headicon_L", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint headicon_L
        {
            get { return _headicon_L; }
            set { _headicon_L = value; }
        }
        private uint _headicon_R = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headicon_R", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint headicon_R
        {
            get { return _headicon_R; }
            set { _headicon_R = value; }
        }
        /// <summary>
        /// Signed int under TwosComplement, so a negative pos such as -1 is written as ten varint
        /// bytes, while 0 is not written at all.
        /// </summary>
        private int _pos = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Same encoding as pos; only values other than 0 reach the wire.
        /// </summary>
        private int _speaker = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"speaker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int speaker
        {
            get { return _speaker; }
            set { _speaker = value; }
        }
        /// <summary>
        /// Varint uint at tag 11, key 0x58. Since 0 is the default and is omitted, a reader cannot
        /// tell a stored 0 from an absent field.
        /// </summary>
        private uint _next = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"next", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint next
        {
            get { return _next; }
            set { _next = value; }
        }
        /// <summary>
        /// Store for unknown fields, left null until protobuf-net asks for it with createIfMissing
        /// set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

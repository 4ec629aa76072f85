/*
 * Holds one RUNE message of five uint fields for protobuf-net. Unlike the neighbouring messages,
 * none of its fields is required, id included. A RUNE whose fields are all 0 therefore serializes
 * to zero bytes and reads back as an object with every property 0.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RUNE")]
    public partial class RUNE : global::ProtoBuf.IExtensible
    {
        public RUNE() {}
        
        /// <summary>
        /// Optional with DefaultValue 0, so an id of 0 is never written, and after reading a
        /// missing id cannot be told apart from 0.
        /// </summary>
        private uint _id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _buff_from = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_from
        {
            get { return _buff_from; }
            set { _buff_from = value; }
        }
        private uint _buff_nature = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buff_nature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_nature
        {
            get { return _buff_nature; }
            set { _buff_nature = value; }
        }
        private uint _buff_nature_type = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_nature_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_nature_type
        {
            get { return _buff_nature_type; }
            set { _buff_nature_type = value; }
        }
        /// <summary>
        /// Plain varint of a uint. For example, 1000 is written as key 0x28 ((5 &lt;&lt; 3) | 0)
        /// followed by 0xE8 0x07.
        /// </summary>
        private uint _buff_nature_value = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff_nature_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_nature_value
        {
            get { return _buff_nature_value; }
            set { _buff_nature_value = value; }
        }
        /// <summary>
        /// Lazily created holder for unknown tags, so fields beyond tag 5 in incoming data are
        /// carried through a re-serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

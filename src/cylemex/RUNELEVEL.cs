/*
 * Holds one RUNELEVEL message for protobuf-net: a required uint level, plus exp and gold carried
 * as strings. Unknown tags are preserved in extensionObject for round trips.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RUNELEVEL")]
    public partial class RUNELEVEL : global::ProtoBuf.IExtensible
    {
        public RUNELEVEL() {}
        
        /// <summary>
        /// Required, so level 0 is still written, as the two bytes 0x08 0x00.
        /// </summary>
        private uint _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// exp and gold are strings rather than numbers, so the serializer neither parses nor
        /// range-checks them. Empty values match the default and are not written.
        /// </summary>
        private string _exp = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private string _gold = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

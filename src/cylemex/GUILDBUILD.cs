/*
 * Describes one GUILDBUILD row as a protobuf-net message of four unsigned varint fields tagged 1
 * to 4. level is written on every save. exp, skill_num and reset are left out of the bytes
 * whenever they equal 0, and they read back as 0 when absent.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUILD")]
    public partial class GUILDBUILD : global::ProtoBuf.IExtensible
    {
        public GUILDBUILD() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys GuildBuildDic by level.
        /// </summary>
        private uint _level;
        /// <summary>
        /// IsRequired makes protobuf-net write level even when it is 0, so a row with level 0 still
        /// takes two bytes: the key and then the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// With TwosComplement a uint is a plain varint. A value of 127 fits in one byte, 128 needs
        /// two, and 0 is not written at all.
        /// </summary>
        private uint _exp = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private uint _skill_num = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint skill_num
        {
            get { return _skill_num; }
            set { _skill_num = value; }
        }
        private uint _reset = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint reset
        {
            get { return _reset; }
            set { _reset = value; }
        }
        /// <summary>
        /// Holds fields from the data whose tags are not declared here. protobuf-net creates it
        /// only when it asks with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

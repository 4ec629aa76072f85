/*
 * Maps one GUILDLEVEL row to a protobuf-net message whose declared field is level, an unsigned
 * varint at tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDLEVEL")]
    public partial class GUILDLEVEL : global::ProtoBuf.IExtensible
    {
        public GUILDLEVEL() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys GuildLevelDic by level.
        /// </summary>
        private uint _level;
        /// <summary>
        /// IsRequired writes level even when it is 0, so the key never vanishes from the bytes. A
        /// level of 300 encodes as two bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

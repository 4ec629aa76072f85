/*
 * Represents one GUILDMAP row for protobuf-net: mapid is an unsigned varint at tag 1, and name is
 * a UTF-8 string at tag 2.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDMAP")]
    public partial class GUILDMAP : global::ProtoBuf.IExtensible
    {
        public GUILDMAP() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys GuildMapDic by it.
        /// </summary>
        private uint _mapid;
        /// <summary>
        /// IsRequired forces mapid into the bytes even when its value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        /// <summary>
        /// Left out of the bytes while empty. A row read without tag 2 keeps this empty default
        /// instead of null.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

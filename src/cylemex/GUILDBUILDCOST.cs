/*
 * Holds one GUILDBUILDCOST row as a protobuf-net message. costid, type and money_num are unsigned
 * varints at tags 1 to 3, and reward and desc are UTF-8 strings at tags 4 and 5. costid is written
 * on every save. The other fields are skipped while they still hold 0 or the empty string.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUILDCOST")]
    public partial class GUILDBUILDCOST : global::ProtoBuf.IExtensible
    {
        public GUILDBUILDCOST() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys GuildBuildCostDic by it.
        /// </summary>
        private uint _costid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costid
        {
            get { return _costid; }
            set { _costid = value; }
        }
        /// <summary>
        /// 1 pays in gold and 2 in diamonds.
        /// </summary>
        private uint _type = default(uint);
        /// <summary>
        /// A row that omits tag 2 reads back with type 0, which matches neither of the two listed
        /// payment kinds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _money_num = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint money_num
        {
            get { return _money_num; }
            set { _money_num = value; }
        }
        /// <summary>
        /// Starts as the empty string rather than null, so reading a row that has no tag 4 leaves
        /// reward empty.
        /// </summary>
        private string _reward = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private string _desc = "";
        /// <summary>
        /// Strings are length-prefixed. A desc of 3 ASCII characters costs one key byte, one length
        /// byte and 3 data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

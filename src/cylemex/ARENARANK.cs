namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ARENARANK")]
    public partial class ARENARANK : global::ProtoBuf.IExtensible
    {
        public ARENARANK() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ArenaDic by it; a repeated rankid overwrites the
        /// earlier row.
        /// </summary>
        private uint _rankid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rankid
        {
            get { return _rankid; }
            set { _rankid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DESCRIBE_TEXT")]
    public partial class DESCRIBE_TEXT : global::ProtoBuf.IExtensible
    {
        public DESCRIBE_TEXT() {}
        
        /// <summary>
        /// Required. The text table is the one table keyed by string; a repeated KEY overwrites
        /// the earlier row.
        /// </summary>
        private string _KEY;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"KEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string KEY
        {
            get { return _KEY; }
            set { _KEY = value; }
        }
        /// <summary>
        /// Raw UTF-8 bytes, turned into text by DataReadManager.BytesGetString. An absent field
        /// leaves null.
        /// </summary>
        private byte[] _CN = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CN", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] CN
        {
            get { return _CN; }
            set { _CN = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

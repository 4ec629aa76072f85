namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SETTING")]
    public partial class SETTING : global::ProtoBuf.IExtensible
    {
        public SETTING() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys SettingDic by it.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Always text. Each caller parses it as its setting needs: a number, a ';' list or a
        /// text key.
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

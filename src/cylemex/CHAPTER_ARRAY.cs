namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHAPTER_ARRAY")]
    public partial class CHAPTER_ARRAY : global::ProtoBuf.IExtensible
    {
        public CHAPTER_ARRAY() {}
        
        private readonly global::System.Collections.Generic.List<CHAPTER> _items = new global::System.Collections.Generic.List<CHAPTER>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CHAPTER> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

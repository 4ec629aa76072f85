/*
 * Carries the ACTIVEMAP rows as repeated field 1, the single message a whole map table is read
 * from or written as.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVEMAP_ARRAY")]
    public partial class ACTIVEMAP_ARRAY : global::ProtoBuf.IExtensible
    {
        public ACTIVEMAP_ARRAY() {}
        
        /// <summary>
        /// The list is never replaced: protobuf-net appends each decoded row to it, so a second
        /// read into this instance adds to the first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ACTIVEMAP> _items = new global::System.Collections.Generic.List<ACTIVEMAP>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ACTIVEMAP> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

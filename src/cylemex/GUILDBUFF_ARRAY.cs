/*
 * Wraps a list of GUILDBUFF rows as one protobuf-net message, so a whole table is read or written
 * as field 1, repeated once per row.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUFF_ARRAY")]
    public partial class GUILDBUFF_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDBUFF_ARRAY() {}
        
        /// <summary>
        /// The list is readonly and has a getter only, so protobuf-net adds decoded rows to this
        /// existing list. Merging into a used instance appends rows rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GUILDBUFF> _items = new global::System.Collections.Generic.List<GUILDBUFF>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GUILDBUFF> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

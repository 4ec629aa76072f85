/*
 * Holds the rows of a SEND table in one protobuf-net message, with each row nested as a
 * length-prefixed entry under tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SEND_ARRAY")]
    public partial class SEND_ARRAY : global::ProtoBuf.IExtensible
    {
        public SEND_ARRAY() {}
        
        /// <summary>
        /// The list is readonly and initialized here, so the getter never returns null and
        /// protobuf-net adds decoded rows to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SEND> _items = new global::System.Collections.Generic.List<SEND>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SEND> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

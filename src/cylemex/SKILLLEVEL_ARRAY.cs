/*
 * Collects SKILLLEVEL rows in one protobuf-net message so a whole level table is written as
 * repeated tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SKILLLEVEL_ARRAY")]
    public partial class SKILLLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        public SKILLLEVEL_ARRAY() {}
        
        /// <summary>
        /// The list is never null and never reassigned. An empty table serializes to zero bytes and
        /// reads back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SKILLLEVEL> _items = new global::System.Collections.Generic.List<SKILLLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SKILLLEVEL> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Wraps the whole tokenshop table as one protobuf-net message whose repeated field 1 holds the
 * TOKENSHOP rows; ActivityRules.Table deserializes it from tokenshop.bytes and caches the
 * instance.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOKENSHOP_ARRAY")]
    public partial class TOKENSHOP_ARRAY : global::ProtoBuf.IExtensible
    {
        public TOKENSHOP_ARRAY() {}
        
        /// <summary>
        /// The list is readonly with only a getter, so protobuf-net fills this existing list in
        /// place, appending rows in the order read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TOKENSHOP> _items = new global::System.Collections.Generic.List<TOKENSHOP>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TOKENSHOP> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

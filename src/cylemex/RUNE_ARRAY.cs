/*
 * Wraps a repeated list of RUNE messages under tag 1. Each element is a separate length-delimited
 * entry.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RUNE_ARRAY")]
    public partial class RUNE_ARRAY : global::ProtoBuf.IExtensible
    {
        public RUNE_ARRAY() {}
        
        /// <summary>
        /// Never replaced, only appended to. A RUNE with all fields 0 is still written, as a
        /// zero-length entry, so the element count survives a round trip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RUNE> _items = new global::System.Collections.Generic.List<RUNE>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RUNE> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

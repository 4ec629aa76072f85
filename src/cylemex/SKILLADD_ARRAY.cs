/*
 * Bundles SKILLADD rows into one message, each encoded as a nested entry under repeated tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SKILLADD_ARRAY")]
    public partial class SKILLADD_ARRAY : global::ProtoBuf.IExtensible
    {
        public SKILLADD_ARRAY() {}
        
        /// <summary>
        /// The list has a getter only, so deserializing into a reused instance appends to its rows.
        /// Clear it first to load a fresh table.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SKILLADD> _items = new global::System.Collections.Generic.List<SKILLADD>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SKILLADD> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

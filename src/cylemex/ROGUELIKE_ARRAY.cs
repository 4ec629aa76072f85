/*
 * Wraps a repeated list of ROGUELIKE messages under tag 1, so any number of them serialize
 * together as one message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ROGUELIKE_ARRAY")]
    public partial class ROGUELIKE_ARRAY : global::ProtoBuf.IExtensible
    {
        public ROGUELIKE_ARRAY() {}
        
        /// <summary>
        /// Get-only and created with the object, so it is never null. protobuf-net appends decoded
        /// elements in the order read, and nothing here sorts or deduplicates them by id.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ROGUELIKE> _items = new global::System.Collections.Generic.List<ROGUELIKE>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ROGUELIKE> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

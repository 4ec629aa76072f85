/*
 * Wraps SUIT rows in one protobuf-net message, writing each row as a nested entry under repeated
 * tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SUIT_ARRAY")]
    public partial class SUIT_ARRAY : global::ProtoBuf.IExtensible
    {
        public SUIT_ARRAY() {}
        
        /// <summary>
        /// The list is fixed at construction, so code that loads rows adds to it rather than
        /// replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SUIT> _items = new global::System.Collections.Generic.List<SUIT>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SUIT> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

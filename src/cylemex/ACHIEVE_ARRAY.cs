/*
 * Wraps the achievement rows as repeated field 1, so a whole table reads or writes as one message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACHIEVE_ARRAY")]
    public partial class ACHIEVE_ARRAY : global::ProtoBuf.IExtensible
    {
        public ACHIEVE_ARRAY() {}
        
        /// <summary>
        /// Readonly with a getter only, so protobuf-net adds read rows to this list; reading into
        /// the same object twice appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ACHIEVE> _items = new global::System.Collections.Generic.List<ACHIEVE>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ACHIEVE> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

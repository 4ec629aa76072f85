/*
 * Packages SCENARIO rows as one protobuf-net message, with each row a length-prefixed sub-message
 * under tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCENARIO_ARRAY")]
    public partial class SCENARIO_ARRAY : global::ProtoBuf.IExtensible
    {
        public SCENARIO_ARRAY() {}
        
        /// <summary>
        /// The list is never null. Input with no tag 1 entries simply leaves it empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SCENARIO> _items = new global::System.Collections.Generic.List<SCENARIO>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SCENARIO> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

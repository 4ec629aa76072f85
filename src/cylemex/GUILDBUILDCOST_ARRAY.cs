/*
 * Bundles GUILDBUILDCOST rows into one protobuf-net message, with each row encoded as its own
 * length-prefixed entry under tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUILDCOST_ARRAY")]
    public partial class GUILDBUILDCOST_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDBUILDCOST_ARRAY() {}
        
        /// <summary>
        /// There is no setter, so readers and protobuf-net both add to this one list. An empty list
        /// writes no bytes at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GUILDBUILDCOST> _items = new global::System.Collections.Generic.List<GUILDBUILDCOST>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GUILDBUILDCOST> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

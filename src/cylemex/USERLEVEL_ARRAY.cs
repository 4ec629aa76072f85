/*
 * Wraps the user level table as one protobuf-net message whose repeated field 1 holds the
 * USERLEVEL rows, in the order they appear in the data.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"USERLEVEL_ARRAY")]
    public partial class USERLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        public USERLEVEL_ARRAY() {}
        
        /// <summary>
        /// Readonly with no setter: protobuf-net appends the rows it reads into this existing list
        /// rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<USERLEVEL> _items = new global::System.Collections.Generic.List<USERLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<USERLEVEL> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

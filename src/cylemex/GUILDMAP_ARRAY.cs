/*
 * Groups GUILDMAP rows into a single protobuf-net message so a whole table loads in one
 * deserialize call, with one repeated tag 1 entry per row.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDMAP_ARRAY")]
    public partial class GUILDMAP_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDMAP_ARRAY() {}
        
        /// <summary>
        /// Exposed through a getter only, so callers add or clear rows on this list rather than
        /// assigning a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GUILDMAP> _items = new global::System.Collections.Generic.List<GUILDMAP>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GUILDMAP> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Wraps SETTING rows into one protobuf-net message, so the whole settings table is serialized as
 * repeated tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SETTING_ARRAY")]
    public partial class SETTING_ARRAY : global::ProtoBuf.IExtensible
    {
        public SETTING_ARRAY() {}
        
        /// <summary>
        /// Rows keep the order they had in the bytes. Two rows with the same id both land in the
        /// list, because nothing here removes duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SETTING> _items = new global::System.Collections.Generic.List<SETTING>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SETTING> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

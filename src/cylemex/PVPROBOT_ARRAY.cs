/*
 * Wraps a repeated list of PVPROBOT messages under tag 1, each element written as its own
 * length-delimited entry in list order.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPROBOT_ARRAY")]
    public partial class PVPROBOT_ARRAY : global::ProtoBuf.IExtensible
    {
        public PVPROBOT_ARRAY() {}
        
        /// <summary>
        /// Readonly with no setter, so deserialization appends into this same list. Reading into a
        /// non-empty instance adds to what is already there, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PVPROBOT> _items = new global::System.Collections.Generic.List<PVPROBOT>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PVPROBOT> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

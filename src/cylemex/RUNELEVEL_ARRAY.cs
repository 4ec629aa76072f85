/*
 * Wraps a repeated list of RUNELEVEL messages under tag 1, so the whole list serializes as one
 * message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RUNELEVEL_ARRAY")]
    public partial class RUNELEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        public RUNELEVEL_ARRAY() {}
        
        /// <summary>
        /// Get-only and created with the object, so it is never null. protobuf-net appends each
        /// decoded element in the order read, and nothing here sorts or deduplicates them by level.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RUNELEVEL> _items = new global::System.Collections.Generic.List<RUNELEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RUNELEVEL> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

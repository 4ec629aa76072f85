/*
 * Carries a list of ACTIVITY_SET rows as repeated field 1, the same single-list shape as the other
 * table arrays.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVITY_SET_ARRAY")]
    public partial class ACTIVITY_SET_ARRAY : global::ProtoBuf.IExtensible
    {
        public ACTIVITY_SET_ARRAY() {}
        
        /// <summary>
        /// Created with the object and never reassigned, so items is not null and a read adds
        /// decoded rows to whatever is already in it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ACTIVITY_SET> _items = new global::System.Collections.Generic.List<ACTIVITY_SET>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ACTIVITY_SET> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Carries every ACTIVITY row as repeated field 1, so one message holds the whole activity table.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVITY_ARRAY")]
    public partial class ACTIVITY_ARRAY : global::ProtoBuf.IExtensible
    {
        public ACTIVITY_ARRAY() {}
        
        /// <summary>
        /// Only a getter is exposed, so protobuf-net fills this one list in place; an empty message
        /// leaves it empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ACTIVITY> _items = new global::System.Collections.Generic.List<ACTIVITY>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ACTIVITY> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

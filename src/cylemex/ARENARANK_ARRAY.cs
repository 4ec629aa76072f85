/*
 * Carries the ARENARANK rows as repeated field 1, read or written as one message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ARENARANK_ARRAY")]
    public partial class ARENARANK_ARRAY : global::ProtoBuf.IExtensible
    {
        public ARENARANK_ARRAY() {}
        
        /// <summary>
        /// Readonly and filled in place by protobuf-net; rows keep their stored order, so a later
        /// row with the same rankid comes after the one it replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ARENARANK> _items = new global::System.Collections.Generic.List<ARENARANK>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ARENARANK> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Wraps a repeated list of REWARD messages under tag 1, so a whole set can be serialized as one
 * message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"REWARD_ARRAY")]
    public partial class REWARD_ARRAY : global::ProtoBuf.IExtensible
    {
        public REWARD_ARRAY() {}
        
        /// <summary>
        /// Get-only, so protobuf-net fills this existing list by appending. Deserializing twice
        /// into one instance leaves the entries from both reads.
        /// </summary>
        private readonly global::System.Collections.Generic.List<REWARD> _items = new global::System.Collections.Generic.List<REWARD>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<REWARD> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

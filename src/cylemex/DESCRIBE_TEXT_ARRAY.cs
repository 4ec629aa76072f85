/*
 * Carries the DESCRIBE_TEXT rows, each a string KEY with raw CN bytes, as repeated field 1 of one
 * message.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DESCRIBE_TEXT_ARRAY")]
    public partial class DESCRIBE_TEXT_ARRAY : global::ProtoBuf.IExtensible
    {
        public DESCRIBE_TEXT_ARRAY() {}
        
        /// <summary>
        /// Readonly and filled in place; rows keep their stored order, so with a repeated KEY the
        /// later row is the one added last.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DESCRIBE_TEXT> _items = new global::System.Collections.Generic.List<DESCRIBE_TEXT>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DESCRIBE_TEXT> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

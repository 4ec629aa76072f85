/*
 * Serves as the container message for a GUILDBUILD table, holding every row under repeated tag 1
 * in the order the rows appear in the bytes.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUILD_ARRAY")]
    public partial class GUILDBUILD_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDBUILD_ARRAY() {}
        
        private readonly global::System.Collections.Generic.List<GUILDBUILD> _items = new global::System.Collections.Generic.List<GUILDBUILD>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GUILDBUILD> items
        {
            get { return _items; }
        }
  
        /// <summary>
        /// Keeps unknown tags met while reading, such as any tag other than 1, so serializing the
        /// object again does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

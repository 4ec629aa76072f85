/*
 * Carries a whole GUILDLEVEL table in one message, with each row nested under repeated tag 1.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDLEVEL_ARRAY")]
    public partial class GUILDLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDLEVEL_ARRAY() {}
        
        /// <summary>
        /// The list is created once with the instance and never replaced. Deserializing into an
        /// object that already holds rows adds the new rows after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GUILDLEVEL> _items = new global::System.Collections.Generic.List<GUILDLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GUILDLEVEL> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

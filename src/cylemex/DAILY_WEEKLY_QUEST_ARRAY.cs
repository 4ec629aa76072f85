/*
 * Carries daily and weekly quest rows together as repeated field 1; the split by type happens only
 * when the rows are loaded.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DAILY_WEEKLY_QUEST_ARRAY")]
    public partial class DAILY_WEEKLY_QUEST_ARRAY : global::ProtoBuf.IExtensible
    {
        public DAILY_WEEKLY_QUEST_ARRAY() {}
        
        /// <summary>
        /// The list is filled in place by protobuf-net and never replaced, so it is empty rather
        /// than null when the message has no rows.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DAILY_WEEKLY_QUEST> _items = new global::System.Collections.Generic.List<DAILY_WEEKLY_QUEST>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DAILY_WEEKLY_QUEST> items
        {
            get { return _items; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Carries rows that each have a required unsigned bossrankid, a reward string and two unsigned
 * values, start and end, plus a wrapper list that groups many rows under repeated field 1. Unknown
 * fields on either type are preserved through the extension object.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBOSSRANK")]
    public class GUILDBOSSRANK : global::ProtoBuf.IExtensible
    {
        public GUILDBOSSRANK() {}
        
        private uint _bossrankid;
        /// <summary>
        /// Required and always written, so a bossrankid of 0 still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossrankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bossrankid
        {
            get { return _bossrankid; }
            set { _bossrankid = value; }
        }

        private string _reward = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }

        private uint _start;
        /// <summary>
        /// start and end are stored independently and each is omitted when 0. Nothing here orders
        /// them, so any ordering between them is left to the code that reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint start
        {
            get { return _start; }
            set { _start = value; }
        }

        private uint _end;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint end
        {
            get { return _end; }
            set { _end = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBOSSRANK_ARRAY")]
    public class GUILDBOSSRANK_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDBOSSRANK_ARRAY() {}
        
        /// <summary>
        /// The list has no setter. Reading into an existing instance appends rows after any it
        /// already holds and keeps the order found in the data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<cylemex.GUILDBOSSRANK> _items = new global::System.Collections.Generic.List<cylemex.GUILDBOSSRANK>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<cylemex.GUILDBOSSRANK> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

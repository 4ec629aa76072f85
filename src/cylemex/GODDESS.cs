/*
 * Defines two protobuf-net message types: a record keyed by a required unsigned id, with a numeric
 * type and three text fields, and a wrapper whose single repeated field 1 carries a list of those
 * records. Deserializing the wrapper reads each embedded record in order and adds it to items, so
 * a whole table travels as one message. Both types keep any field numbers they do not declare in a
 * lazily created extension object, so such data survives a read-and-write round trip.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GODDESS")]
    public class GODDESS : global::ProtoBuf.IExtensible
    {
        public GODDESS() {}
        
        private uint _id;
        /// <summary>
        /// Required, so id is written even when it is 0. As a varint, the value 300 is written as
        /// the tag byte 0x08 followed by the two bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        private uint _type;
        /// <summary>
        /// Optional, with default 0. A zero type is left out of the output, and a reader that finds
        /// no field 2 keeps the 0 from the field initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Initialized to string.Empty, so an object whose data lacks field 3 reports an empty
        /// string rather than null. An empty value is not written.
        /// </summary>
        private string _target = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }

        private string _reward_exp = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward_exp
        {
            get { return _reward_exp; }
            set { _reward_exp = value; }
        }

        private string _name_KEY = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name_KEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_KEY
        {
            get { return _name_KEY; }
            set { _name_KEY = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GODDESS_ARRAY")]
    public class GODDESS_ARRAY : global::ProtoBuf.IExtensible
    {
        public GODDESS_ARRAY() {}
        
        /// <summary>
        /// Read-only list that the deserializer appends into. Reading into an object that already
        /// holds items adds to them, and entries with the same id are kept as separate elements.
        /// </summary>
        private readonly global::System.Collections.Generic.List<cylemex.GODDESS> _items = new global::System.Collections.Generic.List<cylemex.GODDESS>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<cylemex.GODDESS> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

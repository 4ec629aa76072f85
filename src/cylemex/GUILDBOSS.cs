/*
 * Models entries keyed by a required unsigned mapid, each with a level, name and icon text, two
 * signed integers, an unsigned position1 and a reward string, together with a list wrapper that
 * carries many entries under repeated field 1. Both types are plain data holders for protobuf-net:
 * setters store values unchecked, zero or empty members are left off the wire, and field numbers
 * unknown to the contract are kept in the extension object so they are written back.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBOSS")]
    public class GUILDBOSS : global::ProtoBuf.IExtensible
    {
        public GUILDBOSS() {}
        
        private uint _mapid;
        /// <summary>
        /// Required, so mapid is always written, even at 0, and it is the one member present in
        /// every serialized entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }

        private uint _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _name = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _icon = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _buildlevel;
        /// <summary>
        /// buildlevel and cost_day are signed ints stored as TwosComplement varints. The value 5
        /// takes one byte, but -1 is sign-extended and takes ten bytes, because this format is not
        /// zigzag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buildlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buildlevel
        {
            get { return _buildlevel; }
            set { _buildlevel = value; }
        }

        private int _cost_day;
        /// <summary>
        /// A zero cost_day is omitted and read back as 0; the setter accepts negative values
        /// without any check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cost_day
        {
            get { return _cost_day; }
            set { _cost_day = value; }
        }

        private uint _position1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"position1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint position1
        {
            get { return _position1; }
            set { _position1 = value; }
        }

        private string _reward = string.Empty;
        /// <summary>
        /// reward is an opaque string; this class neither parses it nor checks it against other
        /// members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBOSS_ARRAY")]
    public class GUILDBOSS_ARRAY : global::ProtoBuf.IExtensible
    {
        public GUILDBOSS_ARRAY() {}
        
        /// <summary>
        /// Get-only list that deserialization fills in place, with one GUILDBOSS per field-1
        /// message in the order read. It is not sorted or deduplicated by mapid.
        /// </summary>
        private readonly global::System.Collections.Generic.List<cylemex.GUILDBOSS> _items = new global::System.Collections.Generic.List<cylemex.GUILDBOSS>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<cylemex.GUILDBOSS> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Describes per-level records with a required level number, an exp value, a text buff type, a
 * numeric buff value and a duration, plus a list wrapper that carries many such records under
 * repeated field 1. Nothing here ties the levels together: items keep the order found in the data,
 * and neither uniqueness nor sorting of level is enforced. Unknown field numbers are kept in each
 * object's extension slot and written back out.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GODDESSLEVEL")]
    public class GODDESSLEVEL : global::ProtoBuf.IExtensible
    {
        public GODDESSLEVEL() {}
        
        private uint _level;
        /// <summary>
        /// Required, so level 0 is still written. Binary data identifies members by field number,
        /// not by the Name text, so renumbering a member breaks existing payloads.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private string _bufftype = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bufftype", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bufftype
        {
            get { return _bufftype; }
            set { _bufftype = value; }
        }

        private uint _buffvalue;
        /// <summary>
        /// buffvalue and duration are unsigned varints that are omitted when 0. A value of 127 fits
        /// in one byte, and 128 needs two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buffvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buffvalue
        {
            get { return _buffvalue; }
            set { _buffvalue = value; }
        }

        private uint _duration;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GODDESSLEVEL_ARRAY")]
    public class GODDESSLEVEL_ARRAY : global::ProtoBuf.IExtensible
    {
        public GODDESSLEVEL_ARRAY() {}
        
        /// <summary>
        /// This list has no setter, so deserialization fills this same instance, appending one
        /// GODDESSLEVEL for each field-1 entry in the order read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<cylemex.GODDESSLEVEL> _items = new global::System.Collections.Generic.List<cylemex.GODDESSLEVEL>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<cylemex.GODDESSLEVEL> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

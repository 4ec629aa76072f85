/*
 * Describes one quest row, daily or weekly, as a protobuf-net contract. The type value chooses
 * which of two dictionaries a row goes to. title_KEY and name_KEY hold text keys, and target and
 * award hold text that callers parse. Field numbers 1 to 7 fix each value's place on the wire.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DAILY_WEEKLY_QUEST")]
    public partial class DAILY_WEEKLY_QUEST : global::ProtoBuf.IExtensible
    {
        public DAILY_WEEKLY_QUEST() {}
        
        /// <summary>
        /// Required. Daily and weekly rows may share an id, since they go to separate dictionaries.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 0 is a daily quest and 1 a weekly one. Rows of any other type are dropped on load.
        /// </summary>
        private uint _type = default(uint);
        /// <summary>
        /// Since 0 matches the DefaultValue, a daily row's type is never written and a row with no
        /// type field reads as daily.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _title_KEY = "";
        /// <summary>
        /// title_KEY and name_KEY are kept as read, "" when absent; nothing here looks them up.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title_KEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title_KEY
        {
            get { return _title_KEY; }
            set { _title_KEY = value; }
        }
        private string _name_KEY = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name_KEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_KEY
        {
            get { return _name_KEY; }
            set { _name_KEY = value; }
        }
        private uint _attr_enum = default(uint);
        /// <summary>
        /// Optional with DefaultValue 0, so a 0 is skipped on write and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attr_enum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint attr_enum
        {
            get { return _attr_enum; }
            set { _attr_enum = value; }
        }
        /// <summary>
        /// The goal count as text; callers parse it with uint.Parse and float.Parse.
        /// </summary>
        private string _target = "";
        /// <summary>
        /// The text must be a whole number: "5" gives 5 and 5.0, while "5.5" or the default ""
        /// makes uint.Parse throw FormatException.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }
        private string _award = "";
        /// <summary>
        /// Raw text, kept as read; "" when the field is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string award
        {
            get { return _award; }
            set { _award = value; }
        }
        /// <summary>
        /// Undeclared fields from the data are held here and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

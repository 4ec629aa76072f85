/*
 * Describes one activity row as a protobuf-net contract: a required id, three numeric fields and
 * five text fields. The numbers 1 to 9 on ProtoMember, not the property names, match values on the
 * wire, so renaming a property is harmless while renumbering breaks stored data. condition, param
 * and reward stay raw text here, with condition_type beside them as a plain number. This class
 * only holds values and does no checking or parsing.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVITY")]
    public partial class ACTIVITY : global::ProtoBuf.IExtensible
    {
        public ACTIVITY() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ActivityInfoDic by it.
        /// </summary>
        private uint _id;
        /// <summary>
        /// Required, so the id is written even when 0, and rows left at 0 all land on the same key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _tab_type = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tab_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint tab_type
        {
            get { return _tab_type; }
            set { _tab_type = value; }
        }
        private uint _festival_type = default(uint);
        /// <summary>
        /// festival_type, like tab_type and condition_type, is optional with DefaultValue 0: a 0 is
        /// skipped on write, and an absent field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"festival_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint festival_type
        {
            get { return _festival_type; }
            set { _festival_type = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _deckey = "";
        /// <summary>
        /// Text fields start as "", so an absent one reads back as an empty string, not null, and
        /// callers can split it without a null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deckey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deckey
        {
            get { return _deckey; }
            set { _deckey = value; }
        }
        private uint _condition_type = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"condition_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint condition_type
        {
            get { return _condition_type; }
            set { _condition_type = value; }
        }
        /// <summary>
        /// condition, param and reward are text with ';' between entries and '|' inside an entry.
        /// They are split and parsed by each activity page, not on load.
        /// </summary>
        private string _condition = "";
        /// <summary>
        /// For example "1|2;3|4" splits on ';' into two entries, "1|2" and "3|4", each of which
        /// splits on '|' into two parts; "" splits into a single empty entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        private string _param = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }
        private string _reward = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// Unknown fields read from the data are kept here and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

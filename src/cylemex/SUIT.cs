/*
 * Represents one SUIT row for protobuf-net. id and total are unsigned varints at tags 1 and 3.
 * name, camp_num and the four buff columns are UTF-8 strings at tags 2 and 4 to 8. id is written
 * on every save, and the rest are skipped while they are 0 or empty. The list-valued columns stay
 * plain strings here, so splitting them and matching their entries up is left to whoever reads the
 * row.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SUIT")]
    public partial class SUIT : global::ProtoBuf.IExtensible
    {
        public SUIT() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys SuitDic by it.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _total = default(uint);
        /// <summary>
        /// total is independent of the string columns; nothing here checks it against the number of
        /// entries in camp_num.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint total
        {
            get { return _total; }
            set { _total = value; }
        }
        /// <summary>
        /// The buff columns are ';'-separated lists, one entry per piece count in camp_num.
        /// </summary>
        private string _camp_num = "";
        /// <summary>
        /// With a camp_num of "2;4", each buff column holds two entries: the first is matched to 2
        /// and the second to 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"camp_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string camp_num
        {
            get { return _camp_num; }
            set { _camp_num = value; }
        }
        private string _buff_from = "";
        /// <summary>
        /// Stored as one string. This class does no splitting, so entry counts that differ from
        /// camp_num pass through serialization unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_from
        {
            get { return _buff_from; }
            set { _buff_from = value; }
        }
        private string _buff_nature = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buff_nature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_nature
        {
            get { return _buff_nature; }
            set { _buff_nature = value; }
        }
        private string _buff_nature_type = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buff_nature_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_nature_type
        {
            get { return _buff_nature_type; }
            set { _buff_nature_type = value; }
        }
        private string _buff_nature_value = "";
        /// <summary>
        /// Shares its name with the SKILLADD column but, like the other buff columns here, follows
        /// the camp_num entry count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"buff_nature_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_nature_value
        {
            get { return _buff_nature_value; }
            set { _buff_nature_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

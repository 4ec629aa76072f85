/*
 * Describes one guild buff row as a protobuf-net contract: a required ID, the display texts
 * name_str, icon and name_discrb, and the numbers level, buffup and min. Field numbers 1 to 7
 * match values on the wire, so they must keep their meanings for stored data to load.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GUILDBUFF")]
    public partial class GUILDBUFF : global::ProtoBuf.IExtensible
    {
        public GUILDBUFF() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys GuildBuffDic by it.
        /// </summary>
        private uint _ID;
        /// <summary>
        /// Required, so the ID is written even when 0 and every row has a key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _name_str = "";
        /// <summary>
        /// Text fields start as "" and keep it when absent, so they read back as empty strings
        /// rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_str
        {
            get { return _name_str; }
            set { _name_str = value; }
        }
        private string _icon = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private uint _level = default(uint);
        /// <summary>
        /// level and buffup are optional with DefaultValue 0: a 0 is not written, and an absent one
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _name_discrb = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name_discrb", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_discrb
        {
            get { return _name_discrb; }
            set { _name_discrb = value; }
        }
        private uint _buffup = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buffup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buffup
        {
            get { return _buffup; }
            set { _buffup = value; }
        }
        /// <summary>
        /// Duration in minutes.
        /// </summary>
        private uint _min = default(uint);
        /// <summary>
        /// For example min 30 is a 30-minute buff, 1800 seconds; 0 is both the default and what a
        /// missing field gives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint min
        {
            get { return _min; }
            set { _min = value; }
        }
        /// <summary>
        /// Fields numbered outside 1 to 7 are kept here and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Holds one achievement row as a protobuf-net contract; ACHIEVE_ARRAY carries the whole table as a
 * list of these. Each public property wraps a private field. The ProtoMember number, not the
 * property name, identifies the value on the wire, so stored data keeps loading only while numbers
 * 1 to 5 keep their meanings. Optional fields start at 0 or "", and that start value stays when
 * the field is absent.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACHIEVE")]
    public partial class ACHIEVE : global::ProtoBuf.IExtensible
    {
        public ACHIEVE() {}
        
        /// <summary>
        /// Required, so it is written even when 0. ExcelReadManager keys AchieveDic by it.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _tab_type = default(uint);
        /// <summary>
        /// Optional with DefaultValue 0, so a 0 is left off the wire and an absent field reads back
        /// as 0; the two cases look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tab_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint tab_type
        {
            get { return _tab_type; }
            set { _tab_type = value; }
        }
        /// <summary>
        /// tabsec_type and target are ';'-separated text that the callers split and parse,
        /// for example "2;5". Nothing checks them on load.
        /// </summary>
        private string _tabsec_type = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tabsec_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tabsec_type
        {
            get { return _tabsec_type; }
            set { _tabsec_type = value; }
        }
        private string _name_KEY = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name_KEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name_KEY
        {
            get { return _name_KEY; }
            set { _name_KEY = value; }
        }
        private string _target = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// Keeps any field whose number this class doesn't declare, so it is written back out
        /// instead of lost; it is created only when GetExtensionObject is called with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

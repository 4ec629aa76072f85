/*
 * Describes one chapter row as a protobuf-net contract: a required ID, numeric world and type,
 * then name, prefabs and three star reward texts. Field numbers 1 to 8 identify the values on the
 * wire, so they must keep their meanings for stored data to load. Optional numbers default to 0
 * and texts to "", which is also what a missing field reads back as.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHAPTER")]
    public partial class CHAPTER : global::ProtoBuf.IExtensible
    {
        public CHAPTER() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ChapterDic by it.
        /// </summary>
        private uint _ID;
        /// <summary>
        /// Required and written even when 0, so every row has an ID to key on.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _world = default(uint);
        /// <summary>
        /// Optional with DefaultValue 0: 0 is not written, so a missing world and a world of 0 read
        /// back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint world
        {
            get { return _world; }
            set { _world = value; }
        }
        private uint _type = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _prefabs = "";
        /// <summary>
        /// Kept as raw text; nothing here splits or checks it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prefabs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string prefabs
        {
            get { return _prefabs; }
            set { _prefabs = value; }
        }
        /// <summary>
        /// star10, star20 and star30 hold reward ids as text; an empty value shows no reward.
        /// </summary>
        private string _star10 = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"star10", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string star10
        {
            get { return _star10; }
            set { _star10 = value; }
        }
        private string _star20 = "";
        /// <summary>
        /// Like star10, an empty string here is what a missing field reads back as, so an unset
        /// star20 shows no reward.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"star20", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string star20
        {
            get { return _star20; }
            set { _star20 = value; }
        }
        private string _star30 = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"star30", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string star30
        {
            get { return _star30; }
            set { _star30 = value; }
        }
        /// <summary>
        /// Unknown fields from the data are kept here and written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Describes one ACTIVEMAP row as a protobuf-net contract: a required mapid, then optional
 * chapterid, activetype, name, start and unlock_map. Field numbers 1 to 6 fix where each value
 * sits on the wire. Renumbering one makes stored data land in another property or be kept only as
 * an unknown extension field. Text fields start as "" and numbers as 0, which is what a missing
 * field leaves behind.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVEMAP")]
    public partial class ACTIVEMAP : global::ProtoBuf.IExtensible
    {
        public ACTIVEMAP() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ActiveMapInfoDic by it.
        /// </summary>
        private uint _mapid;
        /// <summary>
        /// Required with no DefaultValue, so every row writes its mapid, 0 included; two rows left
        /// at 0 share one key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        private uint _chapterid = default(uint);
        /// <summary>
        /// Optional: 0 matches the DefaultValue and is not written, so a stored 0 and a missing
        /// chapterid both read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chapterid
        {
            get { return _chapterid; }
            set { _chapterid = value; }
        }
        private uint _activetype = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint activetype
        {
            get { return _activetype; }
            set { _activetype = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Text that the caller searches for the current weekday string; it is not parsed.
        /// </summary>
        private string _start = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string start
        {
            get { return _start; }
            set { _start = value; }
        }
        /// <summary>
        /// 0 means the map needs no other map to unlock it.
        /// </summary>
        private uint _unlock_map = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unlock_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unlock_map
        {
            get { return _unlock_map; }
            set { _unlock_map = value; }
        }
        /// <summary>
        /// Holds fields numbered outside 1 to 6 that were read from the data, so writing this
        /// object back keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Describes one arena rank range as a protobuf-net contract: a required rankid, a rank_min and
 * rank_max pair, and the award text for that range. Field numbers 1 to 4 identify each value on
 * the wire and must keep their meanings for stored data to load. Unset numbers read as 0 and unset
 * award as "".
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ARENARANK")]
    public partial class ARENARANK : global::ProtoBuf.IExtensible
    {
        public ARENARANK() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ArenaDic by it; a repeated rankid overwrites the
        /// earlier row.
        /// </summary>
        private uint _rankid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rankid
        {
            get { return _rankid; }
            set { _rankid = value; }
        }
        private uint _rank_min = default(uint);
        /// <summary>
        /// rank_min and rank_max are separate optional values; nothing here keeps min at or below
        /// max or stops two rows' ranges overlapping. Either one at 0 is not written and reads back
        /// as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint rank_min
        {
            get { return _rank_min; }
            set { _rank_min = value; }
        }
        private uint _rank_max = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint rank_max
        {
            get { return _rank_max; }
            set { _rank_max = value; }
        }
        /// <summary>
        /// The reward ids of the rank range, separated by ';'.
        /// </summary>
        private string _award = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string award
        {
            get { return _award; }
            set { _award = value; }
        }
        /// <summary>
        /// Keeps undeclared fields from the data so they are written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

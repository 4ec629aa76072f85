/*
 * A protobuf-net contract for one row of the activity set table: an activity id and two date
 * texts. UISevenDayActivityPanel reads these rows to pick the seven-day event's activities.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ACTIVITY_SET")]
    public partial class ACTIVITY_SET : global::ProtoBuf.IExtensible
    {
        public ACTIVITY_SET() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys ActivitySetDic by it, so two rows for one activity
        /// make the load throw.
        /// </summary>
        private uint _activity_id;
        /// <summary>
        /// Wire field 1. IsRequired makes protobuf-net always write it, even when the id is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        /// <summary>
        /// date1 and date2 are date text that the callers give to DateTime.Parse.
        /// </summary>
        private string _date1 = "";
        /// <summary>
        /// Optional wire field 2. Because DefaultValue is the empty string, an empty date1 is left
        /// off the wire and reads back as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"date1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string date1
        {
            get { return _date1; }
            set { _date1 = value; }
        }
        private string _date2 = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"date2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string date2
        {
            get { return _date2; }
            set { _date2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields this contract doesn't know, so protobuf-net can carry them through a round
        /// trip. The store is created on the first call with createIfMissing set.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

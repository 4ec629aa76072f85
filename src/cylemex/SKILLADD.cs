/*
 * Describes one SKILLADD row for protobuf-net. ID is an unsigned varint at tag 1, base_value and
 * camp_ef_num are signed varints, camp_ef_percentage and skill_CD are 32-bit floats, and
 * buff_nature_value is a UTF-8 string. ID is always written. Each other field is omitted while it
 * equals 0, 0.0 or the empty string.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SKILLADD")]
    public partial class SKILLADD : global::ProtoBuf.IExtensible
    {
        public SKILLADD() {}
        
        /// <summary>
        /// Required. Shares its ids with SKILL_INFO; ExcelReadManager keys SkillAddInfoDic by it.
        /// </summary>
        private uint _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// The per-level increments are signed like their SKILL_INFO counterparts, so a
        /// negative value takes ten bytes.
        /// </summary>
        private int _base_value = default(int);
        /// <summary>
        /// A small positive increment such as 5 still fits in one byte; the long encoding comes
        /// only from the sign.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"base_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int base_value
        {
            get { return _base_value; }
            set { _base_value = value; }
        }
        private float _camp_ef_percentage = default(float);
        /// <summary>
        /// FixedSize stores the float as four little-endian bytes, so 0.25 and 1000.5 both cost
        /// five bytes with the key. A value of 0.0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"camp_ef_percentage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float camp_ef_percentage
        {
            get { return _camp_ef_percentage; }
            set { _camp_ef_percentage = value; }
        }
        private int _camp_ef_num = default(int);
        /// <summary>
        /// Signed like base_value, so a camp_ef_num of -1 takes ten bytes while 1 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"camp_ef_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int camp_ef_num
        {
            get { return _camp_ef_num; }
            set { _camp_ef_num = value; }
        }
        private string _buff_nature_value = "";
        /// <summary>
        /// Kept as raw text; this class does no parsing of its contents.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff_nature_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string buff_nature_value
        {
            get { return _buff_nature_value; }
            set { _buff_nature_value = value; }
        }
        private float _skill_CD = default(float);
        /// <summary>
        /// Uses the same fixed four-byte float encoding as camp_ef_percentage. A row with no tag 6
        /// reads back a skill_CD of 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skill_CD", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float skill_CD
        {
            get { return _skill_CD; }
            set { _skill_CD = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

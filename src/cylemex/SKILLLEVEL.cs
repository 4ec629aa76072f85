/*
 * Holds one SKILLLEVEL row as a protobuf-net message with two unsigned varints: level at tag 1 and
 * lv_gold at tag 2.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SKILLLEVEL")]
    public partial class SKILLLEVEL : global::ProtoBuf.IExtensible
    {
        public SKILLLEVEL() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys HeroSkillLevelDic by level.
        /// </summary>
        private uint _level;
        /// <summary>
        /// Written even when it is 0 because of IsRequired, unlike lv_gold.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private uint _lv_gold = default(uint);
        /// <summary>
        /// Omitted when 0. A cost of 1500 takes two varint bytes, and any cost up to uint.MaxValue
        /// fits in five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lv_gold
        {
            get { return _lv_gold; }
            set { _lv_gold = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * One row of the user level table as a protobuf-net message of three varint fields, read as a list
 * through USERLEVEL_ARRAY. level is always written, even when 0. exp and givepower are written
 * only while nonzero and read back as 0 when absent.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"USERLEVEL")]
    public partial class USERLEVEL : global::ProtoBuf.IExtensible
    {
        public USERLEVEL() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys UserLevelDic by level.
        /// </summary>
        private uint _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private uint _exp = default(uint);
        /// <summary>
        /// Field numbers 1 to 3 identify the members on the wire; renaming a property leaves
        /// reading unchanged, but renumbering one does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private uint _givepower = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"givepower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint givepower
        {
            get { return _givepower; }
            set { _givepower = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields with numbers this contract lacks are kept in a lazily created extension object,
        /// so they survive a read and write back.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Reply with the goddess level and experience as two uint varints under tags 1 and 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Goddess level and donated experience; the window clamps the level to 1..1000.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryGoddessInfoAck")]
    public partial class CMD_GS_S_QueryGoddessInfoAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_QueryGoddessInfoAck() {}

        private uint _level;
        /// <summary>
        /// A level of 0 is not written, since it equals the DefaultValue, and an absent tag also
        /// reads 0; the reader gets 0 and cannot tell the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _exp;
        /// <summary>
        /// As a uint, exp is never negative; zero experience sends no bytes for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

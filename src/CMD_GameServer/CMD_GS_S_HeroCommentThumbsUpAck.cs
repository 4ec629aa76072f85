/*
 * Reply carrying one uint result under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Reply to a comment like; 0 is success, otherwise an ESessionError_ number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_HeroCommentThumbsUpAck")]
    public partial class CMD_GS_S_HeroCommentThumbsUpAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_HeroCommentThumbsUpAck() {}

        private uint _error;
        /// <summary>
        /// Success, 0, equals the DefaultValue, so a successful reply arrives as an empty message
        /// and the field reads 0 from its absence; only a failure puts bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Any tags beyond tag 1 are kept in extensionObject instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

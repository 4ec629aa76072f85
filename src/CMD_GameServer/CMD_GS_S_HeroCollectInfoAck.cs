/*
 * Reply with an error code under tag 1 and the hero's collect info as a nested message under tag
 * 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Reply to CMD_GS_C_HeroCollectInfoReq: the like and comment counts of one hero. error 0 is
    /// success, otherwise an ESessionError_ number; info is null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_HeroCollectInfoAck")]
    public partial class CMD_GS_S_HeroCollectInfoAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds the reply through this constructor before filling it.
        /// </summary>
        public CMD_GS_S_HeroCollectInfoAck() {}

        /// <summary>
        /// A zero error equals the DefaultValue and is not written, so a success reply may carry
        /// only tag 2, or nothing at all.
        /// </summary>
        private uint _error;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Nested message written length-prefixed; when tag 2 is absent the property stays null,
        /// whatever the error value.
        /// </summary>
        private stHeroCollectInfo _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public stHeroCollectInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Reply on (203, 65) to the guide-step save; CSGoddessMgr also reads the donation reply with
    /// it. error is an int: callers compare it with (int)eGAME_ERROR.GAME_SUCCESS and cast it to
    /// uint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_NewbeeProcessAck")]
    public partial class CMD_GS_S_NewbeeProcessAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_NewbeeProcessAck() {}

        private int _error;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int error
        {
            get { return _error; }
            set { _error = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

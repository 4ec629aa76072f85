#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Holder for the goddess buffs in CMD_GS_S_UserExtraDataNtf.goddess_buff. No file of the first
    /// commit reads a member of it, so it declares none; the class is partial so one can be added
    /// in another file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgGoddessBuffList")]
    public partial class msgGoddessBuffList : global::ProtoBuf.IExtensible
    {
        public msgGoddessBuffList() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Goddess level ranking, kept in CSGoddessMgr.mGoddessLevelRankInfo. No file of the first
    /// commit reads a member of it (its reader, GUICommonRankPopUp, is missing), so it declares
    /// none; the class is partial so the rows can be added in another file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryGoddessRankAck")]
    public partial class CMD_GS_S_QueryGoddessRankAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_QueryGoddessRankAck() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

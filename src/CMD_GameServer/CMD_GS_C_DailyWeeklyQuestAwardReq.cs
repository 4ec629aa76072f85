#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Claims the reward of one daily or weekly quest (sub_index picks the reward step).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_DailyWeeklyQuestAwardReq")]
    public partial class CMD_GS_C_DailyWeeklyQuestAwardReq : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_DailyWeeklyQuestAwardReq() {}

        private uint _quest_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }

        private uint _sub_index;
        /// <summary>
        /// Tag 2 is the field's identity on the wire. A sub_index of 0 equals the DefaultValue, so
        /// protobuf-net leaves it out and the receiver reads the same 0 from its absence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sub_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint sub_index
        {
            get { return _sub_index; }
            set { _sub_index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

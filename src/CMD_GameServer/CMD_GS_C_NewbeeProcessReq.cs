/*
 * Single-field request carrying the guide step id as a varint under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Saves the novice-guide step reached, sent on (203, 64).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_NewbeeProcessReq")]
    public partial class CMD_GS_C_NewbeeProcessReq : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_NewbeeProcessReq() {}

        /// <summary>
        /// A step id of 0 equals the DefaultValue, so protobuf-net sends an empty message for it,
        /// and the receiver reads 0 from the missing tag.
        /// </summary>
        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags this class does not declare land here and survive a round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

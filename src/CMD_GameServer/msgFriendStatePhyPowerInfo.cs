/*
 * Reports the gift states of one friend, keyed by user_id, in three optional protobuf-net fields.
 * A state of 0 is not written and reads back as 0.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// New stamina gift states of one friend after a send or claim. FriendItem copies both states
    /// into its msgFriendInfo with a (uint) cast, so they are int here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgFriendStatePhyPowerInfo")]
    public partial class msgFriendStatePhyPowerInfo : global::ProtoBuf.IExtensible
    {
        public msgFriendStatePhyPowerInfo() {}

        private uint _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// This is a signed varint field. A non-negative state such as 2 is written as 10 02, but a
        /// negative value takes ten bytes, because TwosComplement sign-extends it to 64 bits.
        /// </summary>
        private int _send_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"send_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_state
        {
            get { return _send_state; }
            set { _send_state = value; }
        }

        private int _get_state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"get_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_state
        {
            get { return _get_state; }
            set { _get_state = value; }
        }

        /// <summary>
        /// Created on demand. It keeps fields whose numbers this class does not declare, so they
        /// survive being read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

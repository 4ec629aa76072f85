/*
 * Carries one friend entry through protobuf-net. Each property maps a private backing field to a
 * numbered wire field from 1 to 9, and the extension object keeps any fields this class does not
 * declare. Every field is optional and has a declared default, so a field that holds its default
 * (0 or an empty string) is left out of the written message, and it reads back as that default
 * when it is absent.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// One friend (also a friend request or a blocked player, see CMD_GS_S_UserExtraDataNtf). The
    /// id and the two timestamps are uint like the same fields of PublicMessage.msgUserBriefInfo,
    /// which CommonUserBrief copies into this class. A player counts as online while login_ts is
    /// later than logout_ts. send_state and get_state are the stamina gift states: send_state 1 =
    /// already sent; get_state 0 = nothing to claim, 1 = claimable, 2 = claimed.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgFriendInfo")]
    public partial class msgFriendInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Parameterless constructor for the serializer, which creates the instance and then fills
        /// it through the property setters; until then every field holds its default.
        /// </summary>
        public msgFriendInfo() {}

        private uint _user_id;
        /// <summary>
        /// Field 1 is written as a plain varint: user id 300 becomes the bytes 08 AC 02 (the key
        /// 1&lt;&lt;3, then 300 in 7-bit groups, low group first). An id of 0 is not written at
        /// all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so reading nick from a message without field
        /// 2 gives "" and the default check skips writing it back.
        /// </summary>
        private string _nick = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        private uint _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _head_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"head_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint head_id
        {
            get { return _head_id; }
            set { _head_id = value; }
        }

        private uint _head_frame_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"head_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint head_frame_id
        {
            get { return _head_frame_id; }
            set { _head_frame_id = value; }
        }

        private uint _login_ts;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"login_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint login_ts
        {
            get { return _login_ts; }
            set { _login_ts = value; }
        }

        private uint _logout_ts;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"logout_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint logout_ts
        {
            get { return _logout_ts; }
            set { _logout_ts = value; }
        }

        private uint _send_state;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"send_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint send_state
        {
            get { return _send_state; }
            set { _send_state = value; }
        }

        /// <summary>
        /// get_state 0 is the default, so a friend with nothing to claim sends no field 9. A reader
        /// cannot tell a 0 that was sent from a field that is missing.
        /// </summary>
        private uint _get_state;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"get_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint get_state
        {
            get { return _get_state; }
            set { _get_state = value; }
        }

        /// <summary>
        /// Created only when protobuf-net asks with createIfMissing true, which happens when it
        /// reads a field number this class does not declare. It holds those fields so they are
        /// written out again with the message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

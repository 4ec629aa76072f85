/*
 * Chat message pushed by the server: two uint codes, the sender as a nested message, the text and
 * the send time. Each field is optional on the wire, and an absent one takes its declared default,
 * so a reader sees 0, null or an empty string for it.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// One chat message as the server relays it. chat_type holds an EChatType value (callers cast
    /// it) and msg_type an EChatMsgType value (3 = rogue-like room invite, whose msg is split on
    /// ":"). send_time is a Unix time in seconds.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ChatAck")]
    public partial class CMD_GS_S_ChatAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_ChatAck() {}

        private uint _chat_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chat_type
        {
            get { return _chat_type; }
            set { _chat_type = value; }
        }

        private uint _msg_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint msg_type
        {
            get { return _msg_type; }
            set { _msg_type = value; }
        }

        /// <summary>
        /// from_info is a length-prefixed nested message; when tag 3 is absent the property stays
        /// null, so a reader that uses the sender has to handle null.
        /// </summary>
        private msgFriendInfo _from_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"from_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public msgFriendInfo from_info
        {
            get { return _from_info; }
            set { _from_info = value; }
        }

        /// <summary>
        /// msg starts as the empty string, and a text equal to it is not written, so an empty chat
        /// text and a missing one read the same.
        /// </summary>
        private string _msg = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// Seconds in a uint; a send_time of 0 is not written and reads back as 0.
        /// </summary>
        private uint _send_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"send_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint send_time
        {
            get { return _send_time; }
            set { _send_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

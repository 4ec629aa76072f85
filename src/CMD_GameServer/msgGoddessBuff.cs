/*
 * Describes one goddess buff in five optional uint fields, each written as a protobuf-net varint
 * and left out when it is 0, plus an extension object for undeclared fields. The class itself does
 * no conversion. Whether expired_ts holds a duration or a time depends on the message that carries
 * it, so the reader must know which message the buff came from.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// One timed goddess buff. Sent alone (SUB_S_GS_GODDESS_BUFF_INFO) expired_ts is a duration in
    /// seconds that CSGoddessMgr turns into an absolute time; in a list it is an absolute Unix
    /// time. param1 names the owner (eGodessBuffOwener) and param2 the target for buff types 2 and
    /// 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgGoddessBuff")]
    public partial class msgGoddessBuff : global::ProtoBuf.IExtensible
    {
        public msgGoddessBuff() {}

        private uint _buff_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_type
        {
            get { return _buff_type; }
            set { _buff_type = value; }
        }

        /// <summary>
        /// param1 and param2 are plain uint slots. A value of 0 in either one is not written, so a
        /// reader cannot tell an unset owner or target from one whose id is 0.
        /// </summary>
        private uint _param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private uint _param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        private uint _buff_value;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint buff_value
        {
            get { return _buff_value; }
            set { _buff_value = value; }
        }

        /// <summary>
        /// Field 5, key byte 28. A uint holds up to 4294967295 seconds, so a time stored here can
        /// never be negative or fall before the Unix epoch.
        /// </summary>
        private uint _expired_ts;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"expired_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint expired_ts
        {
            get { return _expired_ts; }
            set { _expired_ts = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

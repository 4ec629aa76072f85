/*
 * Describes one tower ranking entry: a user id, head and frame ids, a nickname, a level, a floor
 * and two time values. protobuf-net serializes it by tags 1 to 8. The user id is always present on
 * the wire; every other field disappears when it holds its default, so a reader cannot tell an
 * unset field from one that was explicitly zero or unchanged. This class holds no ordering rule,
 * so any ranking comes from the order in which entries are placed in whatever message carries
 * them.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgTowerRank")]
    public class msgTowerRank : global::ProtoBuf.IExtensible
    {
        public msgTowerRank() {}
        
        private uint _u_userid;
        /// <summary>
        /// IsRequired keeps tag 1 on the wire even for user id 0. An id of 300 is written as 0x08,
        /// 0xAC, 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }

        private uint _u_headid;
        /// <summary>
        /// Skipped when zero, and an absent tag 2 reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headid
        {
            get { return _u_headid; }
            set { _u_headid = value; }
        }

        private uint _u_headframe;
        /// <summary>
        /// Like the head id, a frame of zero is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headframe
        {
            get { return _u_headframe; }
            set { _u_headframe = value; }
        }

        private string _s_nickname = "";
        /// <summary>
        /// Written length-prefixed under key 0x22, which is tag 4 with wire type 2. It is left out
        /// when unchanged from its initial value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }

        private uint _u_level;
        /// <summary>
        /// A level of 45 takes two bytes: key 0x28 and then 0x2D.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }

        private uint _u_floor;
        /// <summary>
        /// A floor of zero is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_floor
        {
            get { return _u_floor; }
            set { _u_floor = value; }
        }

        private uint _u_usetime;
        /// <summary>
        /// Tag 7, zero not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_usetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_usetime
        {
            get { return _u_usetime; }
            set { _u_usetime = value; }
        }

        private uint _u_passtime;
        /// <summary>
        /// Tag 8. A value of 200 needs two varint bytes, 0xC8 0x01, after key 0x40.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_passtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_passtime
        {
            get { return _u_passtime; }
            set { _u_passtime = value; }
        }
        /// <summary>
        /// Carries tags this class does not declare through a read followed by a write. It is
        /// created only on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

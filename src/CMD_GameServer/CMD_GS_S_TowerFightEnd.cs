/*
 * Returns the outcome of a tower fight: an error code, a uint win flag, an optional nested map
 * award, gold, experience, a list of hero info messages, water drop values and a level.
 * protobuf-net writes it by tags 1 to 9. Only the error code is always on the wire; scalars at
 * zero, a null award and an empty hero list are all left out. A reader that meets a missing field
 * sees its initial value, so a zero, a null or an empty list may mean either "sent as default" or
 * "not sent".
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_TowerFightEnd")]
    public class CMD_GS_S_TowerFightEnd : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_TowerFightEnd() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// IsRequired forces tag 1 out even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        private uint _u_iswin;
        /// <summary>
        /// Stored as a uint rather than a bool, so any nonzero value reaches the reader unchanged.
        /// Zero is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_iswin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_iswin
        {
            get { return _u_iswin; }
            set { _u_iswin = value; }
        }

        /// <summary>
        /// A nested message that starts as null. When it stays null, tag 3 is not written, and a
        /// reader without tag 3 keeps null, so callers must check for null before using it.
        /// </summary>
        private PublicMessage.msgMapAward _m_mapaward = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_mapaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgMapAward m_mapaward
        {
            get { return _m_mapaward; }
            set { _m_mapaward = value; }
        }

        private ulong _u_usergold;
        /// <summary>
        /// Gold is a 64-bit varint. A value of 1000 takes key 0x20 and then two bytes, 0xE8 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_usergold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_usergold
        {
            get { return _u_usergold; }
            set { _u_usergold = value; }
        }

        private uint _u_userexp;
        /// <summary>
        /// Experience, skipped when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_userexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userexp
        {
            get { return _u_userexp; }
            set { _u_userexp = value; }
        }

        /// <summary>
        /// A readonly list filled in place. Each hero is its own length-delimited tag 6 entry, and
        /// reading appends to any items already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo
        {
            get { return _m_heroinfo; }
        }

        private uint _u_waterdrop;
        /// <summary>
        /// Tag 7, omitted at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_waterdrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_waterdrop
        {
            get { return _u_waterdrop; }
            set { _u_waterdrop = value; }
        }

        private ulong _u_waterdroptime;
        /// <summary>
        /// A 64-bit time value under tag 8, omitted at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_waterdroptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_waterdroptime
        {
            get { return _u_waterdroptime; }
            set { _u_waterdroptime = value; }
        }

        private uint _u_userlevel;
        /// <summary>
        /// A level of zero is not written, and an absent tag 9 reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_userlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userlevel
        {
            get { return _u_userlevel; }
            set { _u_userlevel = value; }
        }
        /// <summary>
        /// Holds tags this class does not declare through a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

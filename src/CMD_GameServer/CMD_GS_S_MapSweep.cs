/*
 * Returns a sweep result holding an error code, a list of map award messages, a physical power
 * value with a 64-bit time and a list of hero info messages. protobuf-net writes each nested
 * message length-prefixed under its tag. The two lists are independent of each other and of the
 * scalar fields. Only the error code is always written.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_MapSweep")]
    public class CMD_GS_S_MapSweep : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_MapSweep() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// Forced onto the wire by IsRequired, even as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        /// <summary>
        /// Each award is written as its own length-delimited tag 2 entry. On read, entries are
        /// appended to this fixed list instance, so a list that already holds items grows instead
        /// of being replaced. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PublicMessage.msgMapAward> _m_mapaward = new global::System.Collections.Generic.List<PublicMessage.msgMapAward>();
        [global::ProtoBuf.ProtoMember(2, Name=@"m_mapaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PublicMessage.msgMapAward> m_mapaward
        {
            get { return _m_mapaward; }
        }

        private uint _u_physicalpower;
        /// <summary>
        /// A power value of zero matches DefaultValue and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_physicalpower
        {
            get { return _u_physicalpower; }
            set { _u_physicalpower = value; }
        }

        private ulong _u_physicalpowertime;
        /// <summary>
        /// A 64-bit varint. Large values take up to ten bytes, and zero is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_physicalpowertime
        {
            get { return _u_physicalpowertime; }
            set { _u_physicalpowertime = value; }
        }

        /// <summary>
        /// Same repeated behaviour as the award list: one tag 5 entry per element, appended on
        /// read, nothing written when empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo
        {
            get { return _m_heroinfo; }
        }
        /// <summary>
        /// Holds tags this class does not declare, so they pass through a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

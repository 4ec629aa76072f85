/*
 * Replies to a tower fight start with an error code and a list of hero info messages, under tags 1
 * and 2. protobuf-net writes each hero as its own nested entry.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_TowerFightStart")]
    public class CMD_GS_S_TowerFightStart : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_TowerFightStart() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// Written even when zero because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        /// <summary>
        /// A readonly list that protobuf-net fills by appending, with one length-delimited tag 2
        /// entry per hero. An empty list sends nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo
        {
            get { return _m_heroinfo; }
        }
        /// <summary>
        /// Keeps unknown fields so they survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

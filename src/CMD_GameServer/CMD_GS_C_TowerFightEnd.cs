/*
 * Reports the end of a tower fight from the client side: a user id, a pass string, a list of hero
 * hp values and a time value. protobuf-net writes it by tag, and the hp list keeps its element
 * order on the wire. Nothing ties the length of the hp list to any other field here.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_TowerFightEnd")]
    public class CMD_GS_C_TowerFightEnd : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_TowerFightEnd() {}
        
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }

        private string _s_dynamicpass = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }

        /// <summary>
        /// This is a repeated field backed by a fixed list instance with no setter. Deserializing
        /// adds to whatever the list already holds, and each value is written under its own tag 3
        /// key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<double> _d_herohp = new global::System.Collections.Generic.List<double>();
        [global::ProtoBuf.ProtoMember(3, Name=@"d_herohp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<double> d_herohp
        {
            get { return _d_herohp; }
        }

        private uint _u_usetime;
        /// <summary>
        /// Zero matches DefaultValue and is omitted. A reader that sees no tag 4 leaves the time at
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_usetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_usetime
        {
            get { return _u_usetime; }
            set { _u_usetime = value; }
        }
        /// <summary>
        /// Carries tags this class does not declare through a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

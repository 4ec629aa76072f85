/*
 * Carries a user id, a pass string and a list of 64-bit hero ids in a request that protobuf-net
 * serializes by tag. The hero list is the only repeated field, and its order is kept on the wire.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ModifyHookHero")]
    public class CMD_GS_C_ModifyHookHero : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_ModifyHookHero() {}
        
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
        /// The list has no setter and is created once. protobuf-net adds decoded elements to this
        /// same instance, so reading into an object that already holds ids appends to them. Each
        /// element is written with its own tag 3 key, because the field is not packed. An empty
        /// list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(3, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> u_herouid
        {
            get { return _u_herouid; }
        }
        /// <summary>
        /// Stores tags this class does not know, created lazily when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

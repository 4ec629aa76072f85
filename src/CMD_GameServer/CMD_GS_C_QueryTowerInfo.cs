/*
 * Holds a query that names only a user and a pass string, with no further fields. protobuf-net
 * serializes it by tags 1 and 2.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryTowerInfo")]
    public class CMD_GS_C_QueryTowerInfo : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_QueryTowerInfo() {}
        
        private uint _u_userid;
        /// <summary>
        /// Always written because of IsRequired, so even user id 0 produces key 0x08 and then byte
        /// 0x00.
        /// </summary>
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
        /// Holds any unrecognised tags so they survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

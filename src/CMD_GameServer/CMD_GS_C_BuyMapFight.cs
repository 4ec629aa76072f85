/*
 * Holds a buy request for a map fight, carrying a user id, a pass string, a map id and a count, in
 * a form protobuf-net can write and read. Callers set the properties and hand the object to the
 * serializer, which matches each value to its wire tag (1 to 4) rather than to its position in the
 * class. Nothing here checks the values, so any range rules belong to whoever handles the message.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_BuyMapFight")]
    public class CMD_GS_C_BuyMapFight : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_BuyMapFight() {}
        
        private uint _u_userid;
        /// <summary>
        /// IsRequired makes the serializer write tag 1 every time, even for zero. For example, an
        /// id of 300 goes out as key byte 0x08 and then varint bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }

        private string _s_dynamicpass = "";
        /// <summary>
        /// When the string is left at its initial value, it is not written, and a reader that finds
        /// no tag 2 keeps that same initial value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }

        private uint _u_mapid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_mapid
        {
            get { return _u_mapid; }
            set { _u_mapid = value; }
        }

        private uint _u_buycount;
        /// <summary>
        /// A count of zero is skipped on write and comes back as zero when tag 4 is absent, so zero
        /// and missing cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_buycount
        {
            get { return _u_buycount; }
            set { _u_buycount = value; }
        }
        /// <summary>
        /// Holds fields with tags this class does not declare, so they survive a read followed by a
        /// write. It is created only when a caller asks with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

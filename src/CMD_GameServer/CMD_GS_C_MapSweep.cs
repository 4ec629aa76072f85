/*
 * Holds a map sweep request with the same user id, pass string and map id fields as the buy
 * request, plus a sweep count under tag 4. protobuf-net reads and writes it, and values are
 * matched by tag, so renaming a property is harmless but renumbering a tag breaks the message for
 * the other side.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_MapSweep")]
    public class CMD_GS_C_MapSweep : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_MapSweep() {}
        
        private uint _u_userid;
        /// <summary>
        /// Tag 1 is written even when zero because of IsRequired. Its key byte is (1 &lt;&lt; 3) |
        /// 0 = 0x08, since a uint is sent as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }

        private string _s_dynamicpass = "";
        /// <summary>
        /// The string is length-prefixed under key 0x12, which is tag 2 with wire type 2. It is
        /// left out entirely when unchanged from its initial value.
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

        private uint _u_sweepcount;
        /// <summary>
        /// A value equal to DefaultValue, here zero, is omitted on write. A sweep count of 3 costs
        /// two bytes: key 0x20 and then 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_sweepcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_sweepcount
        {
            get { return _u_sweepcount; }
            set { _u_sweepcount = value; }
        }
        /// <summary>
        /// Keeps unknown tags from a newer sender so they are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

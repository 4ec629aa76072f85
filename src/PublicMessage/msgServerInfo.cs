/*
 * Declares msgServerInfo, a flat protobuf-net message of five uint members and two strings. Only
 * u_serverid is required; every other member is optional, starts at zero or "", and is left out of
 * the bytes while it holds that value.
 */
using System.ComponentModel;

namespace PublicMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgServerInfo")]
    public class msgServerInfo : global::ProtoBuf.IExtensible
    {
        public msgServerInfo() {}

        private uint _u_serverid = default(uint);
        /// <summary>
        /// With IsRequired set and no DefaultValue, this field is always written, even when 0: a
        /// zero id is encoded as 08 00. The other members are written only when they differ from
        /// their defaults.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_serverid
        {
            get { return _u_serverid; }
            set { _u_serverid = value; }
        }
        private uint _u_serverport = default(uint);
        /// <summary>
        /// A plain uint varint, so the type accepts any value up to 4294967295. A value of 8080 is
        /// written as 10 90 3F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_serverport", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_serverport
        {
            get { return _u_serverport; }
            set { _u_serverport = value; }
        }
        private string _s_serveraddr = "";
        /// <summary>
        /// Written as a length-prefixed UTF-8 string under key 0x1A, and omitted when empty, so a
        /// message without an address reads back as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_serveraddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string s_serveraddr
        {
            get { return _s_serveraddr; }
            set { _s_serveraddr = value; }
        }
        private string _s_servername = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"s_servername", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string s_servername
        {
            get { return _s_servername; }
            set { _s_servername = value; }
        }
        private uint _u_onlinecount = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_onlinecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_onlinecount
        {
            get { return _u_onlinecount; }
            set { _u_onlinecount = value; }
        }
        private uint _u_servertype = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_servertype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_servertype
        {
            get { return _u_servertype; }
            set { _u_servertype = value; }
        }
        private uint _u_regionid = default(uint);
        /// <summary>
        /// Zero is not written, so a region of 0 and an absent region are indistinguishable after
        /// loading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_regionid
        {
            get { return _u_regionid; }
            set { _u_regionid = value; }
        }
        /// <summary>
        /// Holds any fields with tags outside 1 to 7, so they survive a read and write back
        /// unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

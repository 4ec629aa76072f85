/*
 * Answers a tower info query with an error code, a floor number, a water drop count and a 64-bit
 * time, under tags 1 to 4. protobuf-net writes the error code every time and drops the other three
 * when they are zero.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryTowerInfo")]
    public class CMD_GS_S_QueryTowerInfo : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_QueryTowerInfo() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// Always written, even as zero, because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        private uint _u_floor;
        /// <summary>
        /// A floor of zero is omitted on write, and an absent tag 2 leaves it at zero, so zero and
        /// missing look the same to a reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_floor
        {
            get { return _u_floor; }
            set { _u_floor = value; }
        }

        private uint _u_waterdrop;
        /// <summary>
        /// A count of 10 is written as key 0x18 and then 0x0A, and zero is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_waterdrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_waterdrop
        {
            get { return _u_waterdrop; }
            set { _u_waterdrop = value; }
        }

        private ulong _u_waterdroptime;
        /// <summary>
        /// A 64-bit varint, omitted when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_waterdroptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_waterdroptime
        {
            get { return _u_waterdroptime; }
            set { _u_waterdroptime = value; }
        }
        /// <summary>
        /// Keeps unrecognised tags so they can be written back unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

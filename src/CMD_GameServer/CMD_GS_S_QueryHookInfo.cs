/*
 * Reports hook state: an error code, a map id, three 64-bit time values, a count and a list of
 * 32-bit ids. protobuf-net identifies each value by its tag and not by where it is declared, so
 * the list's tag 7 appearing before tags 5 and 6 has no effect on the wire. Every field except the
 * error code is omitted when it holds its default of zero or is an empty list.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryHookInfo")]
    public class CMD_GS_S_QueryHookInfo : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_QueryHookInfo() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// IsRequired keeps tag 1 on the wire even when the code is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        private uint _u_mapid;
        /// <summary>
        /// A map id of zero is not written, and a missing tag 2 reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_mapid
        {
            get { return _u_mapid; }
            set { _u_mapid = value; }
        }

        private ulong _u_itemhooktime;
        /// <summary>
        /// A 64-bit varint. A value of 0 is left out, and large values can take up to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_itemhooktime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_itemhooktime
        {
            get { return _u_itemhooktime; }
            set { _u_itemhooktime = value; }
        }

        private ulong _u_treasurehooktime;
        /// <summary>
        /// Behaves like the tag 3 time: it is omitted at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_treasurehooktime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_treasurehooktime
        {
            get { return _u_treasurehooktime; }
            set { _u_treasurehooktime = value; }
        }

        /// <summary>
        /// Declared before tags 5 and 6 but serialized by tag number. It is repeated, non-packed
        /// and appended on read into this readonly list, so changing the 7 would make it unreadable
        /// to any peer still using 7.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _u_heroid = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(7, Name=@"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_heroid
        {
            get { return _u_heroid; }
        }

        private ulong _u_extrahooktime;
        /// <summary>
        /// Tag 5, 64-bit, skipped when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_extrahooktime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_extrahooktime
        {
            get { return _u_extrahooktime; }
            set { _u_extrahooktime = value; }
        }

        private uint _u_extrahookawardcount;
        /// <summary>
        /// Tag 6. A count of 2 is written as key 0x30 and then 0x02, and zero is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_extrahookawardcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_extrahookawardcount
        {
            get { return _u_extrahookawardcount; }
            set { _u_extrahookawardcount = value; }
        }
        /// <summary>
        /// Preserves unknown tags, created only when asked with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

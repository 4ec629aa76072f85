/*
 * Answers a map fight purchase with an error code, a diamond amount and an added count.
 * protobuf-net writes it by tags 1 to 3. Only the error code is always present on the wire; the
 * other two drop out when zero.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_BuyMapFight")]
    public class CMD_GS_S_BuyMapFight : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_BuyMapFight() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// IsRequired means the code is written even when it is 0. A reader therefore always
        /// receives tag 1, whatever value it holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        private uint _u_diamond;
        /// <summary>
        /// Zero is omitted on write, and an absent tag 2 reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_diamond
        {
            get { return _u_diamond; }
            set { _u_diamond = value; }
        }

        private uint _u_addcount;
        /// <summary>
        /// An added count of 5 is written as key 0x18 and then 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_addcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_addcount
        {
            get { return _u_addcount; }
            set { _u_addcount = value; }
        }
        /// <summary>
        /// Retains unrecognised tags from a newer sender.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

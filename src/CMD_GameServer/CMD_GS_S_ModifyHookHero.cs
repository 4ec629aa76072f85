/*
 * Replies to a hook hero change with an error code and two repeated lists, 64-bit ids under tag 2
 * and 32-bit ids under tag 3. protobuf-net writes each list element by element.
 */
namespace CMD_GameServer
{
    using global::System;
    using global::System.Collections.Generic;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ModifyHookHero")]
    public class CMD_GS_S_ModifyHookHero : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_ModifyHookHero() {}
        
        private uint _u_errorcode;
        /// <summary>
        /// Always written because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }

        /// <summary>
        /// A fixed list with no setter. Values are appended on read, one tag 2 key per element.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(2, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> u_herouid
        {
            get { return _u_herouid; }
        }

        /// <summary>
        /// Nothing here ties this list's length or order to the tag 2 list, so two ids with the
        /// same index are not linked by this class.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _u_heroid = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name=@"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_heroid
        {
            get { return _u_heroid; }
        }
        /// <summary>
        /// Keeps unrecognised tags across a read and a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

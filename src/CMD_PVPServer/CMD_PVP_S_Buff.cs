/*
 * Holds two independent lists of unsigned values as repeated protobuf-net fields 1 and 2; nothing
 * in the type ties their lengths together, so any pairing is up to the code that builds and reads
 * the message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_Buff")]
    public class CMD_PVP_S_Buff : IExtensible
    {
        /// <summary>
        /// Each list is read-only and appended to during decode, and every element is tagged
        /// separately because neither field is packed.
        /// </summary>
        private readonly List<uint> _u_buffid = new List<uint>();
        [ProtoMember(1, Name = @"u_buffid", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_buffid
        {
            get { return this._u_buffid; }
        }

        private readonly List<uint> _u_round = new List<uint>();
        [ProtoMember(2, Name = @"u_round", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_round
        {
            get { return this._u_round; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds one user id as required protobuf-net field 1, so the id goes on the wire even when it is
 * zero.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_GiveMaster")]
    public class CMD_PVP_S_GiveMaster : IExtensible
    {

        private uint _u_masteruserid;

        [ProtoMember(1, IsRequired = true, Name = @"u_masteruserid", DataFormat = DataFormat.TwosComplement)]
        public uint u_masteruserid
        {
            get
            {
                return this._u_masteruserid;
            }
            set
            {
                this._u_masteruserid = value;
            }
        }
        /// <summary>
        /// Unknown fields met during decoding are kept here, in a store built only on request, and
        /// are written back when the object is re-encoded.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

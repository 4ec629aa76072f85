/*
 * Wraps a single user id in protobuf-net field 1; because it is required, the id is serialized
 * every time, zero included, rather than skipped as a default.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_KickUser")]
    public class CMD_PVP_C_KickUser : IExtensible
    {

        private uint _u_kickuserid;

        [ProtoMember(1, IsRequired = true, Name = @"u_kickuserid", DataFormat = DataFormat.TwosComplement)]
        public uint u_kickuserid
        {
            get
            {
                return this._u_kickuserid;
            }
            set
            {
                this._u_kickuserid = value;
            }
        }
        /// <summary>
        /// Unrecognized wire fields land in this lazily built extension store and are emitted again
        /// on the next encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries one user id in protobuf-net field 1; the required flag forces it to be written every
 * time, including the value 0.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_KickUser")]
    public class CMD_PVP_S_KickUser : IExtensible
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
        /// Holds any fields the contract does not declare, in a store created lazily, so decoding
        /// and then re-encoding keeps them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

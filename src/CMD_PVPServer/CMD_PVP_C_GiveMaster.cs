/*
 * Holds one user id as protobuf-net field 1, marked required so it is always written, even when it
 * is zero.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_GiveMaster")]
    public class CMD_PVP_C_GiveMaster : IExtensible
    {

        private uint _u_giveuserid;

        [ProtoMember(1, IsRequired = true, Name = @"u_giveuserid", DataFormat = DataFormat.TwosComplement)]
        public uint u_giveuserid
        {
            get
            {
                return this._u_giveuserid;
            }
            set
            {
                this._u_giveuserid = value;
            }
        }
        /// <summary>
        /// Keeps fields with undeclared numbers from a decoded message so they can be written back
        /// out; the store is created only on first request.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

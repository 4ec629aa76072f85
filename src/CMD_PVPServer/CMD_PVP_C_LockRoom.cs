/*
 * Sends one unsigned lock value as optional protobuf-net field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_LockRoom")]
    public class CMD_PVP_C_LockRoom : IExtensible
    {
        private uint _u_islock = default(uint);

        /// <summary>
        /// The default is zero, so a value of 0 is not written at all and a missing field decodes
        /// as 0; the two cannot be told apart on the wire.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_islock", DataFormat = DataFormat.TwosComplement)]
        public uint u_islock
        {
            get
            {
                return this._u_islock;
            }
            set
            {
                this._u_islock = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Encodes one unsigned lock value as optional protobuf-net field 1, with the same wire shape as
 * CMD_PVP_C_LockRoom but a different contract name.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_LockRoom")]
    public class CMD_PVP_S_LockRoom : IExtensible
    {
        private uint _u_islock = default(uint);

        /// <summary>
        /// A value of 0 matches the default and is skipped on write, and a missing field reads back
        /// as 0.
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

/*
 * Reports an unsigned state value and a 64-bit unsigned value as optional protobuf-net fields 1
 * and 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_QueryRogue")]
    public class CMD_PVP_S_QueryRogue : IExtensible
    {
        /// <summary>
        /// The state is written only when nonzero, and a missing field 1 decodes to 0.
        /// </summary>
        private uint _u_state = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_state", DataFormat = DataFormat.TwosComplement)]
        public uint u_state
        {
            get
            {
                return this._u_state;
            }
            set
            {
                this._u_state = value;
            }
        }

        /// <summary>
        /// The value is held as a ulong, so it is not limited to 32 bits. Like the state, it is
        /// left out when 0, and a reader cannot tell an explicit 0 from an absent field.
        /// </summary>
        private ulong _u_fleetime = default(ulong);

        [DefaultValue(default(ulong))]
        [ProtoMember(2, IsRequired = false, Name = @"u_fleetime", DataFormat = DataFormat.TwosComplement)]
        public ulong u_fleetime
        {
            get
            {
                return this._u_fleetime;
            }
            set
            {
                this._u_fleetime = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Encodes one unsigned value as optional protobuf-net field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_Ready")]
    public class CMD_PVP_C_Ready : IExtensible
    {

        /// <summary>
        /// The field has no explicit initializer, but default(uint) is already 0, which matches the
        /// DefaultValue below. So 0 is skipped when writing and assumed when field 1 is absent.
        /// </summary>
        private uint _u_ready;

        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_ready", DataFormat = DataFormat.TwosComplement)]
        public uint u_ready
        {
            get
            {
                return this._u_ready;
            }
            set
            {
                this._u_ready = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries one 64-bit unsigned id as required protobuf-net field 1.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_SelectHero")]
    public class CMD_PVP_C_SelectHero : IExtensible
    {

        private ulong _u_herouid;

        /// <summary>
        /// Because the field is required, the value is written even when it is 0; as a ulong it
        /// takes up to ten varint bytes for the largest ids.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_herouid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_herouid
        {
            get
            {
                return this._u_herouid;
            }
            set
            {
                this._u_herouid = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

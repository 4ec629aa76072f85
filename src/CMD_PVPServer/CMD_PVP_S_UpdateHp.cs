/*
 * Sends a single list of doubles as repeated protobuf-net field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_UpdateHp")]
    public class CMD_PVP_S_UpdateHp : IExtensible
    {
        /// <summary>
        /// The list is read-only and appended to on decode; it is unpacked, so each value gets its
        /// own tag, and an empty list adds nothing.
        /// </summary>
        private readonly List<double> _d_herohp = new List<double>();
        [ProtoMember(1, Name = @"d_herohp", DataFormat = DataFormat.TwosComplement)]
        public List<double> d_herohp
        {
            get { return this._d_herohp; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Holds one list of unsigned values as repeated protobuf-net field 1; CMD_PVP_S_Start nests a list
 * of these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"msgRowInfo")]
    public class msgRowInfo : IExtensible
    {
        /// <summary>
        /// The list is appended to during decode, and each value is written with its own tag
        /// because the field is not packed.
        /// </summary>
        private readonly List<uint> _u_cell = new List<uint>();
        [ProtoMember(1, Name = @"u_cell", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_cell
        {
            get { return this._u_cell; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

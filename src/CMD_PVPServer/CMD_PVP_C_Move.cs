/*
 * Carries a row and column pair as optional protobuf-net fields 1 and 2, each encoded as a plain
 * varint.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_Move")]
    public class CMD_PVP_C_Move : IExtensible
    {

        private uint _u_row = default(uint);

        /// <summary>
        /// Zero is the default, so row 0 is left out of the output, and a decoder that finds no
        /// field 1 leaves the row at 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_row", DataFormat = DataFormat.TwosComplement)]
        public uint u_row
        {
            get
            {
                return this._u_row;
            }
            set
            {
                this._u_row = value;
            }
        }

        private uint _u_col = default(uint);

        /// <summary>
        /// The column follows the same rule, so a move to row 0, column 0 with no extension data
        /// encodes to an empty payload.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"u_col", DataFormat = DataFormat.TwosComplement)]
        public uint u_col
        {
            get
            {
                return this._u_col;
            }
            set
            {
                this._u_col = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries a row and column pair as optional protobuf-net fields 1 and 2, laid out like
 * CMD_PVP_C_Move.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_Move")]
    public class CMD_PVP_S_Move : IExtensible
    {

        private uint _u_row = default(uint);

        /// <summary>
        /// The default is zero, so a row of 0 is not serialized and an absent field 1 decodes to 0;
        /// a reader never sees the difference.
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
        /// The column follows the same rule; for example, row 3, column 0 writes only field 1 with
        /// the value 3.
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

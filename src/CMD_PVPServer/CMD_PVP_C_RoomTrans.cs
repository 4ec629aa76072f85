/*
 * Pairs a numeric type with a variable-length list of unsigned parameters as protobuf-net fields 1
 * and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_RoomTrans")]
    public class CMD_PVP_C_RoomTrans : IExtensible
    {

        private uint _u_type = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_type", DataFormat = DataFormat.TwosComplement)]
        public uint u_type
        {
            get
            {
                return this._u_type;
            }
            set
            {
                this._u_type = value;
            }
        }
        /// <summary>
        /// The list is read-only and created once. The decoder fills it by adding elements, so
        /// decoding into an object that already holds values appends to them instead of replacing
        /// them.
        /// </summary>
        private readonly List<uint> _u_param = new List<uint>();
        /// <summary>
        /// The field is repeated and not packed, so each parameter is written with its own field-2
        /// tag; an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = @"u_param", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_param
        {
            get { return this._u_param; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

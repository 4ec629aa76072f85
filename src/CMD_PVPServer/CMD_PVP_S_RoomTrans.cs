/*
 * Carries a user id, a type value and a list of unsigned parameters as protobuf-net fields 1 to 3.
 * Compared with CMD_PVP_C_RoomTrans, it adds the user id in front and moves type and parameters
 * one field number up.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_RoomTrans")]
    public class CMD_PVP_S_RoomTrans : IExtensible
    {

        private uint _u_userid = default(uint);

        /// <summary>
        /// The field is optional with default 0, so user id 0 is left off the wire and an absent
        /// field 1 reads as 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        public uint u_userid
        {
            get
            {
                return this._u_userid;
            }
            set
            {
                this._u_userid = value;
            }
        }

        private uint _u_type = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"u_type", DataFormat = DataFormat.TwosComplement)]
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
        /// The list is read-only and decoding appends to it; each parameter carries its own field-3
        /// tag, and an empty list adds no bytes.
        /// </summary>
        private readonly List<uint> _u_param = new List<uint>();
        [ProtoMember(3, Name = @"u_param", DataFormat = DataFormat.TwosComplement)]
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

/*
 * Carries a single room id as optional protobuf-net field 1, and keeps any unknown fields so they
 * survive a decode and re-encode.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_EnterRoom")]
    public class CMD_PVP_C_EnterRoom : IExtensible
    {

        private uint _u_roomid = default(uint);

        /// <summary>
        /// The default is zero, so room id 0 is left off the wire, and a payload without field 1
        /// decodes to 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name = @"u_roomid", DataFormat = DataFormat.TwosComplement)]
        public uint u_roomid
        {
            get
            {
                return this._u_roomid;
            }
            set
            {
                this._u_roomid = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries a single unsigned code as required protobuf-net field 1.
 */
using ProtoBuf;
using System;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_RogueError")]
    public class CMD_PVP_S_RogueError : IExtensible
    {

        private uint _u_errorcode;

        /// <summary>
        /// Because the field is required, it is serialized even when the code is 0, instead of
        /// being dropped like the optional zero-default fields of the other messages.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get
            {
                return this._u_errorcode;
            }
            set
            {
                this._u_errorcode = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

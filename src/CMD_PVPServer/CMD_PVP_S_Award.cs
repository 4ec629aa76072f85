/*
 * Wraps a single nested PublicMessage.msgMapAward message as optional protobuf-net field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_Award")]
    public class CMD_PVP_S_Award : IExtensible
    {

        /// <summary>
        /// The field starts as null. A null reference is not written, and decoding a payload
        /// without field 1 leaves it null, so code reading it may find null.
        /// </summary>
        private PublicMessage.msgMapAward _m_mapaward = default(PublicMessage.msgMapAward);

        [DefaultValue((string)null)]
        [ProtoMember(1, IsRequired = false, Name = @"m_mapaward", DataFormat = DataFormat.Default)]
        public PublicMessage.msgMapAward m_mapaward
        {
            get
            {
                return this._m_mapaward;
            }
            set
            {
                this._m_mapaward = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

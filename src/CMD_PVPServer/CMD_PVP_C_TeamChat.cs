/*
 * Carries one text string as optional protobuf-net field 1, encoded as length-prefixed UTF-8.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_C_TeamChat")]
    public class CMD_PVP_C_TeamChat : IExtensible
    {

        /// <summary>
        /// The text starts as empty, not null. With DefaultValue set to the empty string, an empty
        /// text is omitted from the output and reads back as empty.
        /// </summary>
        private string _s_msg = string.Empty;

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"s_msg", DataFormat = DataFormat.Default)]
        public string s_msg
        {
            get
            {
                return this._s_msg;
            }
            set
            {
                this._s_msg = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries a required user id and an optional text string as protobuf-net fields 1 and 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_TeamChat")]
    public class CMD_PVP_S_TeamChat : IExtensible
    {

        private uint _u_userid;

        /// <summary>
        /// The id is always written, even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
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

        /// <summary>
        /// The text starts as empty, not null. Because the default is the empty string, an empty
        /// text is omitted and decodes back as empty, while any other value is sent as
        /// length-prefixed UTF-8.
        /// </summary>
        private string _s_msg = string.Empty;

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"s_msg", DataFormat = DataFormat.Default)]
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

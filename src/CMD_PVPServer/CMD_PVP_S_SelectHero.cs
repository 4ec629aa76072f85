/*
 * Pairs a required user id with an optional nested PublicMessage.msgHeroBriefInfo as protobuf-net
 * fields 1 and 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_SelectHero")]
    public class CMD_PVP_S_SelectHero : IExtensible
    {

        private uint _u_userid;

        /// <summary>
        /// Because the field is required, the id is always written, even when it is 0.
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
        /// The field is null by default. When it is null, field 2 is skipped on write, and a
        /// decoded message without field 2 keeps it null, so code reading it can get null.
        /// </summary>
        private PublicMessage.msgHeroBriefInfo _m_heroinfo = default(PublicMessage.msgHeroBriefInfo);

        [DefaultValue((string)null)]
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        public PublicMessage.msgHeroBriefInfo m_heroinfo
        {
            get
            {
                return this._m_heroinfo;
            }
            set
            {
                this._m_heroinfo = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Bundles a list of doubles, an unsigned value and one nested msgFightData message as protobuf-net
 * fields 1 to 3. The list is repeated; the other two are optional and are dropped from the output
 * when they equal their defaults.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_FightEnd")]
    public class CMD_PVP_S_FightEnd : IExtensible
    {
        /// <summary>
        /// The list is filled by appending during decode, and each double is written as its own
        /// field-1 element because the field is not packed.
        /// </summary>
        private readonly List<double> _d_herohp = new List<double>();
        [ProtoMember(1, Name = @"d_herohp", DataFormat = DataFormat.TwosComplement)]
        public List<double> d_herohp
        {
            get { return this._d_herohp; }
        }

        /// <summary>
        /// The value is omitted when 0, so an absent field and an explicit zero look the same to a
        /// reader.
        /// </summary>
        private uint _u_issendover = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"u_issendover", DataFormat = DataFormat.TwosComplement)]
        public uint u_issendover
        {
            get
            {
                return this._u_issendover;
            }
            set
            {
                this._u_issendover = value;
            }
        }

        /// <summary>
        /// The field is null unless set. A null nested message is not written, and it stays null
        /// after decoding a payload without field 3.
        /// </summary>
        private msgFightData _m_fightdata = default(msgFightData);

        [DefaultValue((string)null)]
        [ProtoMember(3, IsRequired = false, Name = @"m_fightdata", DataFormat = DataFormat.Default)]
        public msgFightData m_fightdata
        {
            get
            {
                return this._m_fightdata;
            }
            set
            {
                this._m_fightdata = value;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

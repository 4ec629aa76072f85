/*
 * Packs a list of PublicMessage.msgHeroInfo, a list of msgRowInfo, two unsigned values named row
 * and column, and two lists of doubles as protobuf-net fields 1 to 6. Every list is read-only and
 * filled by appending. Nothing in the type checks that the lists agree in length or match the row
 * and column values.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CMD_PVPServer
{
    [Serializable, ProtoContract(Name = @"CMD_PVP_S_Start")]
    public class CMD_PVP_S_Start : IExtensible
    {
        private readonly List<PublicMessage.msgHeroInfo> _m_heroinfo = new List<PublicMessage.msgHeroInfo>();
        [ProtoMember(1, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        public List<PublicMessage.msgHeroInfo> m_heroinfo
        {
            get { return this._m_heroinfo; }
        }

        /// <summary>
        /// Each msgRowInfo holds its own list of cell values, so this field is a list of lists
        /// nested one message deep.
        /// </summary>
        private readonly List<msgRowInfo> _m_rowinfo = new List<msgRowInfo>();
        [ProtoMember(2, Name = @"m_rowinfo", DataFormat = DataFormat.Default)]
        public List<msgRowInfo> m_rowinfo
        {
            get { return this._m_rowinfo; }
        }

        private uint _u_row = default(uint);

        /// <summary>
        /// Both u_row and u_col are optional with default 0, so each is skipped on write when 0 and
        /// reads as 0 when absent.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"u_row", DataFormat = DataFormat.TwosComplement)]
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

        [DefaultValue(default(uint))]
        [ProtoMember(4, IsRequired = false, Name = @"u_col", DataFormat = DataFormat.TwosComplement)]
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
        /// <summary>
        /// The doubles are repeated and unpacked, each written with its own field tag, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<double> _d_herohp = new List<double>();
        [ProtoMember(5, Name = @"d_herohp", DataFormat = DataFormat.TwosComplement)]
        public List<double> d_herohp
        {
            get { return this._d_herohp; }
        }
        /// <summary>
        /// Field 6 is a separate list from field 5, and nothing here enforces a pairing between
        /// them by index.
        /// </summary>
        private readonly List<double> _d_fullhp = new List<double>();
        [ProtoMember(6, Name = @"d_fullhp", DataFormat = DataFormat.TwosComplement)]
        public List<double> d_fullhp
        {
            get { return this._d_fullhp; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

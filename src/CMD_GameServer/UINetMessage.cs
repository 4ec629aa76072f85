/*
 * Declares protobuf-net message contracts that hold data only. Each class keeps private backing
 * fields behind properties tagged with ProtoMember numbers, and protobuf-net reads and writes the
 * values by those tag numbers. Integers travel as plain varints, strings as length-prefixed UTF-8,
 * and list properties as one tagged entry per element. An optional member whose value equals its
 * DefaultValue is left off the wire, while a member marked IsRequired is always written. Every
 * class implements IExtensible by passing its extensionObject field to
 * Extensible.GetExtensionObject, so fields with tags these classes do not declare are kept on read
 * and written back out.
 */
namespace CMD_GameServer
{
    using ProtoBuf;
    using PublicMessage;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds an error code, a shop item id and count, six uint counters and one ulong under tags 1
    /// to 9. The backing fields are declared in a different order from the tags. protobuf-net
    /// orders the wire by tag number, not by field order, so moving fields or properties around is
    /// harmless. Changing a tag number breaks peers that still use the old number.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_BuyShopItem")]
    public class CMD_GS_S_BuyShopItem : IExtensible
    {
        private uint _u_errorcode;
        private uint _u_count;
        private uint _u_diamond;
        /// <summary>
        /// The only 64-bit amount in this class, so it can exceed uint.MaxValue (4,294,967,295). As
        /// a varint it takes up to ten bytes on the wire, compared with at most five for the uint
        /// fields.
        /// </summary>
        private ulong _u_gold;
        private uint _u_herocoin;
        private uint _u_honor;
        private uint _u_runechip;
        private uint _u_shopitemid;
        private uint _u_equipcoin;
        /// <summary>
        /// Starts null. Extensible.GetExtensionObject creates the storage only when called with
        /// createIfMissing set to true, such as when the deserializer meets a tag this class does
        /// not declare.
        /// </summary>
        private IExtension extensionObject;

        public CMD_GS_S_BuyShopItem()
        {
        }

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is zero. Tag 1 with varint
        /// wire type gives the key byte 0x08, so an error code of 0 still costs the two bytes 08
        /// 00.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Because the field is optional with a default of zero, a value of 0 is not written. The
        /// reader then leaves the backing field at 0, so "absent" and "zero" look the same on the
        /// receiving side. The same holds for every optional uint in this file.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="u_shopitemid", DataFormat=DataFormat.TwosComplement)]
        public uint u_shopitemid
        {
            get
            {
                return this._u_shopitemid;
            }
            set
            {
                this._u_shopitemid = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="u_count", DataFormat=DataFormat.TwosComplement)]
        public uint u_count
        {
            get
            {
                return this._u_count;
            }
            set
            {
                this._u_count = value;
            }
        }

        /// <summary>
        /// Tag 4 with varint wire type gives key byte 0x20. For example, 300 splits into the
        /// seven-bit groups 0101100 and 10, so it encodes as 20 AC 02.
        /// </summary>
        [DefaultValue(0f), ProtoMember(4, IsRequired=false, Name="u_gold", DataFormat=DataFormat.TwosComplement)]
        public ulong u_gold
        {
            get
            {
                return this._u_gold;
            }
            set
            {
                this._u_gold = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="u_diamond", DataFormat=DataFormat.TwosComplement)]
        public uint u_diamond
        {
            get
            {
                return this._u_diamond;
            }
            set
            {
                this._u_diamond = value;
            }
        }

        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="u_runechip", DataFormat=DataFormat.TwosComplement)]
        public uint u_runechip
        {
            get
            {
                return this._u_runechip;
            }
            set
            {
                this._u_runechip = value;
            }
        }

        [DefaultValue(0L), ProtoMember(7, IsRequired=false, Name="u_equipcoin", DataFormat=DataFormat.TwosComplement)]
        public uint u_equipcoin
        {
            get
            {
                return this._u_equipcoin;
            }
            set
            {
                this._u_equipcoin = value;
            }
        }

        [DefaultValue(0L), ProtoMember(8, IsRequired=false, Name="u_honor", DataFormat=DataFormat.TwosComplement)]
        public uint u_honor
        {
            get
            {
                return this._u_honor;
            }
            set
            {
                this._u_honor = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="u_herocoin", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_herocoin
        {
            get
            {
                return this._u_herocoin;
            }
            set
            {
                this._u_herocoin = value;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through an
        /// IExtensible reference. The field is passed by ref so the helper can store a newly
        /// created extension back into this instance; later reads then find the same storage.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a required user id under tag 1, a string under tag 2 and a shop item id under tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_BuyRmbItem")]
    public class CMD_GS_C_BuyRmbItem : IExtensible
    {
        private uint _u_shopitemid;
        private uint _u_userid;
        /// <summary>
        /// Initialised to string.Empty so a new or deserialized instance never reads null when the
        /// peer sent nothing. Because that matches DefaultValue(""), an empty string is also not
        /// written.
        /// </summary>
        private string _s_dynamicpass = string.Empty;
        private IExtension extensionObject;

        public CMD_GS_C_BuyRmbItem()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="u_userid", DataFormat=DataFormat.TwosComplement)]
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
        /// Strings are written as length-delimited UTF-8 under key byte 0x12 for tag 2. For
        /// example, "ab" becomes 12 02 61 62. A null assigned here is skipped when writing.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="s_dynamicpass", DataFormat=DataFormat.Default), DefaultValue("")]
        public string s_dynamicpass
        {
            get
            {
                return this._s_dynamicpass;
            }
            set
            {
                this._s_dynamicpass = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="u_shopitemid", DataFormat=DataFormat.TwosComplement)]
        public uint u_shopitemid
        {
            get
            {
                return this._u_shopitemid;
            }
            set
            {
                this._u_shopitemid = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a required error code and an optional shop item id with an optional nested award
    /// object under tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_BuyRmbItem")]
    public class CMD_GS_S_BuyRmbItem : IExtensible
    {
        private uint _u_errorcode;
        private uint _u_shopitemid;
        /// <summary>
        /// Stays null unless assigned or unless the peer sent tag 3. Code reading a received
        /// message has to check for null before using it.
        /// </summary>
        private msgMapAward _m_mapaward;
        private IExtension extensionObject;

        public CMD_GS_S_BuyRmbItem()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="u_shopitemid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_shopitemid
        {
            get
            {
                return this._u_shopitemid;
            }
            set
            {
                this._u_shopitemid = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(3, IsRequired=false, Name="m_mapaward", DataFormat=DataFormat.Default)]
        public msgMapAward m_mapaward
        {
            get
            {
                return this._m_mapaward;
            }
            // Assigning null removes tag 3 from the next serialization; assigning an object makes
            // it written as a nested field.
            set
            {
                this._m_mapaward = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// All four fields are optional here, including the user id. A message whose values are all
    /// zero therefore serializes to zero bytes, and the receiver cannot tell which fields were
    /// meant to be present.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_DealOrder")]
    public class CMD_GS_S_DealOrder : IExtensible
    {
        private uint _u_userid;
        /// <summary>
        /// A 64-bit value, so it can hold values above uint.MaxValue. It is written under tag 2
        /// only when non-zero.
        /// </summary>
        private ulong _u_orderid;
        private uint _u_result;
        private uint _u_shopitemid;
        private IExtension extensionObject;

        public CMD_GS_S_DealOrder()
        {
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="u_userid", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0f), ProtoMember(2, IsRequired=false, Name="u_orderid", DataFormat=DataFormat.TwosComplement)]
        public ulong u_orderid
        {
            get
            {
                return this._u_orderid;
            }
            set
            {
                this._u_orderid = value;
            }
        }

        /// <summary>
        /// An optional result code under tag 3. As with the other optional uints, a result of 0 is
        /// not sent and reads back as 0.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="u_result", DataFormat=DataFormat.TwosComplement)]
        public uint u_result
        {
            get
            {
                return this._u_result;
            }
            set
            {
                this._u_result = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="u_shopitemid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_shopitemid
        {
            get
            {
                return this._u_shopitemid;
            }
            set
            {
                this._u_shopitemid = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses the same first two tags and types as the purchase request above (user id under required
    /// tag 1, string under tag 2). The bytes alone do not say which of the two classes they belong
    /// to; the reader must pick the type.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_QueryPaymentReq")]
    public class CMD_GS_C_QueryPaymentReq : IExtensible
    {
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        private IExtension extensionObject;

        public CMD_GS_C_QueryPaymentReq()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="u_userid", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="s_dynamicpass", DataFormat=DataFormat.Default), DefaultValue("")]
        public string s_dynamicpass
        {
            get
            {
                return this._s_dynamicpass;
            }
            set
            {
                this._s_dynamicpass = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="CMD_GS_S_QueryPaymentAck")]
    public class CMD_GS_S_QueryPaymentAck : IExtensible
    {
        /// <summary>
        /// Has no setter and is created once, so the list is never null. Senders fill it with Add.
        /// On read, protobuf-net adds decoded entries to this same instance. Deserializing into an
        /// instance that already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<uint> _m_order_record = new List<uint>();
        private uint _u_errorcode;
        private IExtension extensionObject;

        public CMD_GS_S_QueryPaymentAck()
        {
        }

        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// A repeated field without IsPacked, so each element gets its own key. For example, the
        /// entries 7 and 9 encode as 10 07 10 09. An empty list writes nothing for tag 2.
        /// </summary>
        [ProtoMember(2, Name="m_order_record", DataFormat=DataFormat.TwosComplement)]
        public List<uint> m_order_record
        {
            get
            {
                return this._m_order_record;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Describes one ranked entry with seven optional fields. CMD_GS_S_QueryRankAck sends a list of
    /// these under its tag 2. Since every field is optional, an entry with all defaults serializes
    /// to zero bytes but still occupies a slot in the list.
    /// </summary>
    [Serializable, ProtoContract(Name="msgRankInfo")]
    public class msgRankInfo : IExtensible
    {
        private uint _u_headframe;
        private uint _u_headid;
        private uint _u_level;
        private uint _u_rank_val;
        private uint _u_userid;
        private string _s_nickname;
        private string _server_name;
        private IExtension extensionObject;

        /// <summary>
        /// Sets both strings to empty so neither is null on a new instance or after reading a
        /// message that omits tag 2 or tag 5. This has the same effect as the field initialisers
        /// used in the other classes.
        /// </summary>
        public msgRankInfo()
        {
            this._s_nickname = string.Empty;
            this._server_name = string.Empty;
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="u_userid", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="s_nickname", DataFormat=DataFormat.Default), DefaultValue("")]
        public string s_nickname
        {
            get
            {
                return this._s_nickname;
            }
            set
            {
                this._s_nickname = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="u_level", DataFormat=DataFormat.TwosComplement)]
        public uint u_level
        {
            get
            {
                return this._u_level;
            }
            set
            {
                this._u_level = value;
            }
        }

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="u_rank_val", DataFormat=DataFormat.TwosComplement)]
        public uint u_rank_val
        {
            get
            {
                return this._u_rank_val;
            }
            set
            {
                this._u_rank_val = value;
            }
        }

        /// <summary>
        /// The server name sits at tag 5 between the level-related tags and the head tags. It is
        /// written only when non-empty.
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="server_name", DataFormat=DataFormat.Default)]
        public string server_name
        {
            get
            {
                return this._server_name;
            }
            set
            {
                this._server_name = value;
            }
        }

        /// <summary>
        /// The head id and head frame take tags 6 and 7 even though their backing fields are
        /// declared first. The wire order still runs 1 to 7.
        /// </summary>
        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="u_headid", DataFormat=DataFormat.TwosComplement)]
        public uint u_headid
        {
            get
            {
                return this._u_headid;
            }
            set
            {
                this._u_headid = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="u_headframe", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_headframe
        {
            get
            {
                return this._u_headframe;
            }
            set
            {
                this._u_headframe = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a single enum under tag 1. The enum is written as its underlying integer in varint
    /// form.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_QueryRankReq")]
    public class CMD_GS_C_QueryRankReq : IExtensible
    {
        private enumRankType _type;
        private IExtension extensionObject;

        public CMD_GS_C_QueryRankReq()
        {
        }

        /// <summary>
        /// When the value equals RankType_Level, protobuf-net leaves tag 1 out, so a request for
        /// that type arrives as an empty body.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(enumRankType.RankType_Level)]
        public enumRankType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeats the requested enum under tag 1, carries a list of msgRankInfo under tag 2, and has a
    /// separate uint under tag 3. The uint is declared in source after the list, but that does not
    /// affect encoding.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_QueryRankAck")]
    public class CMD_GS_S_QueryRankAck : IExtensible
    {
        private enumRankType _type;
        private uint _self_rank;
        /// <summary>
        /// Read-only and never null. The sender adds entries, and on read protobuf-net appends
        /// decoded entries to this instance.
        /// </summary>
        private readonly List<msgRankInfo> _rank_info = new List<msgRankInfo>();
        private IExtension extensionObject;

        public CMD_GS_S_QueryRankAck()
        {
        }

        [DefaultValue(enumRankType.RankType_Level), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public enumRankType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Each msgRankInfo is written as its own length-delimited entry under key byte 0x12, in
        /// list order. The receiver therefore rebuilds the list in the order the sender added it.
        /// </summary>
        [ProtoMember(2, Name="rank_info", DataFormat=DataFormat.Default)]
        public List<msgRankInfo> rank_info
        {
            get
            {
                return this._rank_info;
            }
        }

        /// <summary>
        /// Optional, so a value of 0 is not sent and reads back as 0 on the receiving side.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="self_rank", DataFormat=DataFormat.TwosComplement)]
        public uint self_rank
        {
            get
            {
                return this._self_rank;
            }
            set
            {
                this._self_rank = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to an empty byte sequence. The exception is
    /// when its extension object holds unknown fields captured from an earlier read.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_BuyGrowFundReq")]
    public class CMD_GS_C_BuyGrowFundReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Unlike the earlier acknowledgements, its error code is optional. An ack carrying 0 therefore
    /// serializes to an empty body, and a receiver reads 0 both for a sent 0 and for an absent
    /// field.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_BuyGrowFundAck")]
    public class CMD_GS_S_BuyGrowFundAck : IExtensible
    {
        private uint _errcode;
        private IExtension extensionObject;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="errcode", DataFormat=DataFormat.TwosComplement)]
        public uint errcode
        {
            get
            {
                return this._errcode;
            }
            set
            {
                this._errcode = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one string under tag 1. An empty code is not written at all.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_UseGiftCodeReq")]
    public class CMD_GS_C_UseGiftCodeReq : IExtensible
    {
        /// <summary>
        /// Set to string.Empty in the constructor, so it reads empty rather than null when the peer
        /// omits tag 1.
        /// </summary>
        private string _code;
        private IExtension extensionObject;

        public CMD_GS_C_UseGiftCodeReq()
        {
            this._code = string.Empty;
        }

        [ProtoMember(1, IsRequired=false, Name="code", DataFormat=DataFormat.Default), DefaultValue("")]
        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same layout as CMD_GS_S_BuyGrowFundAck: an optional uint under tag 1 that is left
    /// off the wire when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_UseGiftCodeAck")]
    public class CMD_GS_S_UseGiftCodeAck : IExtensible
    {
        private uint _errcode;
        private IExtension extensionObject;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="errcode", DataFormat=DataFormat.TwosComplement)]
        public uint errcode
        {
            get
            {
                return this._errcode;
            }
            set
            {
                this._errcode = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds two independent repeated fields: uints under tag 1 (unpacked, one key byte 0x08 per
    /// entry) and strings under tag 2 (each length-prefixed under key byte 0x12). Nothing in this
    /// class keeps the two lists the same length. Any pairing by index is up to the code that fills
    /// them.
    /// </summary>
    [Serializable, ProtoContract(Name="msgUserGiftCodeRecord")]
    public class msgUserGiftCodeRecord : IExtensible
    {
        /// <summary>
        /// Both lists are read-only and start empty. protobuf-net appends to them on read, and
        /// senders fill them with Add.
        /// </summary>
        private readonly List<string> _code_record = new List<string>();
        private readonly List<uint> _type_record = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="type_record", DataFormat=DataFormat.TwosComplement)]
        public List<uint> type_record
        {
            get
            {
                return this._type_record;
            }
        }

        [ProtoMember(2, Name="code_record", DataFormat=DataFormat.Default)]
        public List<string> code_record
        {
            get
            {
                return this._code_record;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same wire shape as CMD_GS_C_UseGiftCodeReq (one string under tag 1). The bytes are
    /// interchangeable, so only the type chosen by the reader separates the two.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_UseInviteCodeReq")]
    public class CMD_GS_C_UseInviteCodeReq : IExtensible
    {
        private string _code;
        private IExtension extensionObject;

        public CMD_GS_C_UseInviteCodeReq()
        {
            this._code = string.Empty;
        }

        [ProtoMember(1, IsRequired=false, Name="code", DataFormat=DataFormat.Default), DefaultValue("")]
        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs an optional uint under tag 1 with an optional nested object under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_UseInviteCodeAck")]
    public class CMD_GS_S_UseInviteCodeAck : IExtensible
    {
        private uint _errcode;
        /// <summary>
        /// Null until assigned or until the peer sends tag 2. Readers must allow for it being
        /// absent, for example when only an error code is returned.
        /// </summary>
        private msgUserBriefInfo _user_info;
        private IExtension extensionObject;

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="errcode", DataFormat=DataFormat.TwosComplement)]
        public uint errcode
        {
            get
            {
                return this._errcode;
            }
            set
            {
                this._errcode = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(2, IsRequired=false, Name="user_info", DataFormat=DataFormat.Default)]
        public msgUserBriefInfo user_info
        {
            get
            {
                return this._user_info;
            }
            set
            {
                this._user_info = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one optional uint under tag 1. A hero id of 0 produces an empty body.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_HeroThumbsUpReq")]
    public class CMD_GS_C_HeroThumbsUpReq : IExtensible
    {
        private uint _hero_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names its single uint error rather than errcode, but it sits on the same tag 1 with the same
    /// varint encoding as the other acknowledgements. A value of 0 is omitted.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_HeroThumbsUpAck")]
    public class CMD_GS_S_HeroThumbsUpAck : IExtensible
    {
        private uint _error;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="error", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint error
        {
            get
            {
                return this._error;
            }
            set
            {
                this._error = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The hero id goes under tag 1 and the comment text under tag 2, even though the string field
    /// is declared first. The constructor sets the string to empty so it is never null after
    /// construction or after a read that omits tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_HeroGiveCommentReq")]
    public class CMD_GS_C_HeroGiveCommentReq : IExtensible
    {
        private string _comment;
        private uint _hero_id;
        private IExtension extensionObject;

        public CMD_GS_C_HeroGiveCommentReq()
        {
            this._comment = string.Empty;
        }

        [ProtoMember(1, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="comment", DataFormat=DataFormat.Default), DefaultValue("")]
        public string comment
        {
            get
            {
                return this._comment;
            }
            set
            {
                this._comment = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same layout as CMD_GS_S_HeroThumbsUpAck: one optional uint under tag 1 that is
    /// omitted when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_S_HeroGiveCommentAck")]
    public class CMD_GS_S_HeroGiveCommentAck : IExtensible
    {
        private uint _error;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="error", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint error
        {
            get
            {
                return this._error;
            }
            set
            {
                this._error = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds an id, two uint counters and two bool flags, all optional. A record whose values are
    /// all zero or false serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name="stHeroCollectInfo")]
    public class stHeroCollectInfo : IExtensible
    {
        private uint _hero_id;
        private uint _thumbs_up_cnt;
        private uint _comment_cnt;
        private bool _is_give_comment;
        private bool _is_thumbs_up;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="thumbs_up_cnt", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint thumbs_up_cnt
        {
            get
            {
                return this._thumbs_up_cnt;
            }
            set
            {
                this._thumbs_up_cnt = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="comment_cnt", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint comment_cnt
        {
            get
            {
                return this._comment_cnt;
            }
            set
            {
                this._comment_cnt = value;
            }
        }

        /// <summary>
        /// Bools are written as varint 0 or 1. True under tag 4 encodes as 20 01, and false is
        /// omitted because it matches the default.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="is_give_comment", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool is_give_comment
        {
            get
            {
                return this._is_give_comment;
            }
            set
            {
                this._is_give_comment = value;
            }
        }

        /// <summary>
        /// Under tag 5 the key byte is 0x28, so true encodes as 28 01. When false, nothing is
        /// written and the reader keeps false.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="is_thumbs_up", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool is_thumbs_up
        {
            get
            {
                return this._is_thumbs_up;
            }
            set
            {
                this._is_thumbs_up = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one optional uint under tag 1. An id of 0 serializes to an empty body, the same as
    /// CMD_GS_C_HeroThumbsUpReq.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_GS_C_HeroCollectInfoReq")]
    public class CMD_GS_C_HeroCollectInfoReq : IExtensible
    {
        private uint _hero_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

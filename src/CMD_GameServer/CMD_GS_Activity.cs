/*
 * Declares protobuf-net message contracts for two features, a claw-doll machine and reward mail;
 * none of the classes has any logic beyond field storage. Most feature steps are a pair of
 * classes. The C_ class carries u_userid and s_dynamicpass plus step-specific arguments. The S_
 * class starts with a required u_errorcode and adds results such as coin totals, doll id lists or
 * item lists. Each class keeps an extension object so unknown fields survive a read-then-write
 * round trip. On the wire only the ProtoMember numbers and encodings matter, so renaming a
 * property is harmless but renumbering or retyping one breaks the peers that exchange these
 * messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using PublicMessage;

namespace CMD_GameServer
{
    //------------------------------娃娃机 
    // 请求游戏币信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_QueryKursaalInfo")]
    public class CMD_GS_C_QueryKursaalInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for the required user id; IsRequired makes protobuf-net write field 1 even
        /// when the id is 0, so the value is always on the wire.
        /// </summary>
        private uint _u_userid;
        /// <summary>
        /// The Name given here is only the schema name; field number 1 identifies the value on the
        /// wire, and TwosComplement encodes the uint as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// The initializer must equal the DefaultValue attribute below. protobuf-net skips writing
        /// a string equal to the default, and a reader then keeps the initializer, so both sides
        /// see an empty string.
        /// </summary>
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Holds fields the contract does not declare, created lazily through
        /// Extensible.GetExtensionObject only when createIfMissing is true, so a message built from
        /// known fields alone carries no extra object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer to the coin-info query: u_errorcode is always written, while the info block is
    /// optional and may be absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_QueryKursaalInfo")]
    public class CMD_GS_S_QueryKursaalInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required like every u_errorcode in this file, so a zero code is still serialized and a
        /// reader can tell it was sent.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Null by default and skipped when null, so a reader gets null unless the sender set it;
        /// callers must null-check before reading the nested msgKursaalInfo.
        /// </summary>
        private msgKursaalInfo _m_kursaalinfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"m_kursaalinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public msgKursaalInfo m_kursaalinfo
        {
            get { return _m_kursaalinfo; }
            set { _m_kursaalinfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 购买游戏币
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_BuyGameCoin")]
    public class CMD_GS_C_BuyGameCoin : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Identifies the buyer; required, so it is written even when the id is 0.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Optional count with default 0: a count of 0 is not written at all, and the reader falls
        /// back to the initializer, so an explicit 0 and a missing count look the same.
        /// </summary>
        private uint _u_count = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_count
        {
            get { return _u_count; }
            set { _u_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer to a coin purchase: a required error code followed by two optional uint totals.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_BuyGameCoin")]
    public class CMD_GS_S_BuyGameCoin : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Omitted when 0 and restored as 0 on read. For example, a message with u_gamecoin = 0 and
        /// u_diamond = 25 puts only fields 1 and 3 on the wire.
        /// </summary>
        private uint _u_gamecoin = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_gamecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_gamecoin
        {
            get { return _u_gamecoin; }
            set { _u_gamecoin = value; }
        }
        /// <summary>
        /// Field 3 follows the same default rule as field 2; keep the initializer and DefaultValue
        /// equal, or an omitted value would read back as the initializer instead of 0.
        /// </summary>
        private uint _u_diamond = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_diamond
        {
            get { return _u_diamond; }
            set { _u_diamond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 抓取娃娃
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_ClawDoll")]
    public class CMD_GS_C_ClawDoll : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required user id, field 1, written even when zero.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Repeated field with a read-only, getter-only list: protobuf-net fills it by calling Add
        /// during deserialization, so callers add ids to the existing list rather than assigning a
        /// new one. With no IsPacked option each id is written under its own tag, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<uint> _u_dollid = new List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name = @"u_dollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_dollid
        {
            get { return _u_dollid; }
        }

        /// <summary>
        /// Kept as a uint, not a bool, so any value is passed through unchanged; 0 is the default
        /// and is not written.
        /// </summary>
        private uint _u_issafe = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_issafe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_issafe
        {
            get { return _u_issafe; }
            set { _u_issafe = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Result of a claw attempt: error code, zero or more items, updated counters and the doll ids
    /// involved.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_ClawDoll")]
    public class CMD_GS_S_ClawDoll : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Each msgItemInfo is embedded as its own length-delimited sub-message under field 2; the
        /// list starts empty and is filled by Add on read.
        /// </summary>
        private readonly List<PublicMessage.msgItemInfo> _m_iteminfo = new List<PublicMessage.msgItemInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PublicMessage.msgItemInfo> m_iteminfo
        {
            get { return _m_iteminfo; }
        }

        /// <summary>
        /// Optional counter, omitted when 0 and read back as 0.
        /// </summary>
        private uint _u_gamecoin = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_gamecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_gamecoin
        {
            get { return _u_gamecoin; }
            set { _u_gamecoin = value; }
        }
        /// <summary>
        /// Another optional counter under field 4 with the same default-0 rule.
        /// </summary>
        private uint _u_clawcount = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_clawcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_clawcount
        {
            get { return _u_clawcount; }
            set { _u_clawcount = value; }
        }
        /// <summary>
        /// Uses field number 5 here while the request uses 3 for u_dollid. Numbers are scoped to
        /// each message, so the matching name carries no meaning on the wire.
        /// </summary>
        private readonly List<uint> _u_dollid = new List<uint>();
        [global::ProtoBuf.ProtoMember(5, Name = @"u_dollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_dollid
        {
            get { return _u_dollid; }
        }
        /// <summary>
        /// Optional field 6, omitted when 0; it is the highest number in this message, so new
        /// fields would take numbers from 7 up.
        /// </summary>
        private uint _u_runechip = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"u_runechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_runechip
        {
            get { return _u_runechip; }
            set { _u_runechip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 投币
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_InsertClawCoin")]
    public class CMD_GS_C_InsertClawCoin : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required user id for the insert step, written even when 0.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Optional count, default 0, not written when 0.
        /// </summary>
        private uint _u_count = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_count
        {
            get { return _u_count; }
            set { _u_count = value; }
        }
        /// <summary>
        /// Stored as a uint rather than a bool; only 0 is treated as the default and omitted, while
        /// any other value is written as given.
        /// </summary>
        private uint _u_isfree = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_isfree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_isfree
        {
            get { return _u_isfree; }
            set { _u_isfree = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer to the insert step; its layout matches CMD_GS_S_QueryKursaalInfo, a required code
    /// under field 1 and the optional msgKursaalInfo under field 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_InsertClawCoin")]
    public class CMD_GS_S_InsertClawCoin : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Null unless set; when null, field 2 is absent and the reader gets null again, so callers
        /// must handle a response without the info block.
        /// </summary>
        private msgKursaalInfo _m_kursaalinfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"m_kursaalinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public msgKursaalInfo m_kursaalinfo
        {
            get { return _m_kursaalinfo; }
            set { _m_kursaalinfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 托管抓取娃娃
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_AutoClawDoll")]
    public class CMD_GS_C_AutoClawDoll : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required user id; the request has only this and s_dynamicpass, with no count or doll
        /// ids.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer to the automated claw: error code, then doll ids, items and two optional counters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_AutoClawDoll")]
    public class CMD_GS_S_AutoClawDoll : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Here the doll id list is field 2 and the item list field 3, the reverse of
        /// CMD_GS_S_ClawDoll; field numbers, not declaration order, decide the layout.
        /// </summary>
        private readonly List<uint> _u_dollid = new List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name = @"u_dollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_dollid
        {
            get { return _u_dollid; }
        }

        /// <summary>
        /// Repeated embedded messages, filled through Add on read; an empty list puts nothing on
        /// the wire.
        /// </summary>
        private readonly List<PublicMessage.msgItemInfo> _m_iteminfo = new List<PublicMessage.msgItemInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PublicMessage.msgItemInfo> m_iteminfo
        {
            get { return _m_iteminfo; }
        }
        /// <summary>
        /// Omitted when 0; a reader cannot tell an explicit 0 from a missing value.
        /// </summary>
        private uint _u_gamecoin = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_gamecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_gamecoin
        {
            get { return _u_gamecoin; }
            set { _u_gamecoin = value; }
        }
        /// <summary>
        /// Field 5, same default-0 handling as u_gamecoin above.
        /// </summary>
        private uint _u_runechip = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_runechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_runechip
        {
            get { return _u_runechip; }
            set { _u_runechip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 重置开始游戏
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_ResetDoll")]
    public class CMD_GS_C_ResetDoll : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Same two leading fields as every request in the claw group: a required user id under 1
        /// and an optional string under 2.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answer to the reset: error code, an optional counter and the list of doll ids.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_ResetDoll")]
    public class CMD_GS_S_ResetDoll : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Optional uint with default 0, skipped when 0 and restored as 0 on read.
        /// </summary>
        private uint _u_dollresetcount = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_dollresetcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_dollresetcount
        {
            get { return _u_dollresetcount; }
            set { _u_dollresetcount = value; }
        }
        /// <summary>
        /// Repeated uint field 3; each id is a separate varint entry because the field is not
        /// packed.
        /// </summary>
        private readonly List<uint> _u_dollid = new List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name = @"u_dollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_dollid
        {
            get { return _u_dollid; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }



    //------------------------------奖励邮件相关 
    // 邮件基本信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgEmailInfo")]
	public class msgEmailInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No member of msgEmailInfo is required, so an empty byte stream deserializes to an object
		/// holding only initializer values; the id is a 64-bit varint and is omitted when 0.
		/// </summary>
		private ulong _u_emailid = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_emailid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong u_emailid
		{
			get { return _u_emailid; }
			set { _u_emailid = value; }
		}
		/// <summary>
		/// Empty string by default and skipped when empty, matching the DefaultValue attribute.
		/// </summary>
		private string _s_title = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string s_title
		{
			get { return _s_title; }
			set { _s_title = value; }
		}
		/// <summary>
		/// Same empty-string default rule as s_title, under field 4's neighbour number 3.
		/// </summary>
		private string _s_content = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string s_content
		{
			get { return _s_content; }
			set { _s_content = value; }
		}
		/// <summary>
		/// An enum sent as a varint. MailState_Init is both the initializer and the DefaultValue,
		/// so a mail in that state omits field 4 and still reads back as MailState_Init.
		/// </summary>
		private enumMailState _u_state = enumMailState.MailState_Init;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(enumMailState.MailState_Init)]
		public enumMailState u_state
		{
			get { return _u_state; }
			set { _u_state = value; }
		}
		/// <summary>
		/// Optional uint, omitted when 0; nothing in this file gives the value a unit.
		/// </summary>
		private uint _u_recv_time = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_recv_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint u_recv_time
		{
			get { return _u_recv_time; }
			set { _u_recv_time = value; }
		}
		/// <summary>
		/// Nested award map, null by default and skipped when null, so readers must null-check
		/// before use.
		/// </summary>
		private msgMapAward _awards = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public msgMapAward awards
		{
			get { return _awards; }
			set { _awards = value; }
		}

        /// <summary>
        /// Keeps undeclared fields of a mail entry; created only when protobuf-net asks with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 邮件操作请求
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_OperateMailReq")]
    public class CMD_GS_C_OperateMailReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// 64-bit id with default 0. An id of 0 is not written, so it arrives as the default and
        /// cannot be told apart from a request that sent no id.
        /// </summary>
        private ulong _mail_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        /// <summary>
        /// Defaults to MailOperateType_Read in both the initializer and the attribute. A Read
        /// request therefore carries no field 2, and the reader restores Read. Changing just one of
        /// the two would make omitted Read requests decode as a different type.
        /// </summary>
        private enumMailOperateType _type = enumMailOperateType.MailOperateType_Read;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(enumMailOperateType.MailOperateType_Read)]
        public enumMailOperateType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 邮件操作响应
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_OperateMailAck")]
    public class CMD_GS_S_OperateMailAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required error code under field 1, which pushes mail_id and type to numbers 2 and 3
        /// here, one higher than in the request.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Same 64-bit id and default-0 rule as in the request, but under field 2.
        /// </summary>
        private ulong _mail_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        /// <summary>
        /// Same default-Read rule as in the request; a Read ack omits field 3.
        /// </summary>
        private enumMailOperateType _type = enumMailOperateType.MailOperateType_Read;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(enumMailOperateType.MailOperateType_Read)]
        public enumMailOperateType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 通知邮件信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_AddMailNtf")]
    public class CMD_GS_S_AddMailNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only member of the notification, used under its name as it stands; each msgEmailInfo
        /// is embedded as a sub-message, and an empty list yields a zero-length message.
        /// </summary>
        private readonly List<msgEmailInfo> _mali_list = new List<msgEmailInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mali_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<msgEmailInfo> mali_list
        {
            get { return _mali_list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 执行发送邮件请求
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_SendMailReq")]
    public class CMD_GS_C_SendMailReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated target ids, unpacked, one tag per id; the read-only list is filled by Add on
        /// read.
        /// </summary>
        private readonly List<uint> _user_id_set = new List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name = @"user_id_set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> user_id_set
        {
            get { return _user_id_set; }
        }

        /// <summary>
        /// Typed uint in this message, written as a varint and omitted when 0, with the same
        /// default rule as the other optional numbers.
        /// </summary>
        private uint _mail_id = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        /// <summary>
        /// Repeated uint ids under field 3, independent of the awards map in field 4; either may be
        /// empty or absent.
        /// </summary>
        private readonly List<uint> _award_id_set = new List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name = @"award_id_set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> award_id_set
        {
            get { return _award_id_set; }
        }

        /// <summary>
        /// Optional nested award map, null by default and not written when null.
        /// </summary>
        private msgMapAward _awards = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public msgMapAward awards
        {
            get { return _awards; }
            set { _awards = value; }
        }
        /// <summary>
        /// Three free-form string fields, each empty by default and omitted when empty; this file
        /// gives them no fixed meaning.
        /// </summary>
        private string _param1 = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }
        private string _param2 = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }
        private string _param3 = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }
        /// <summary>
        /// Keeps any undeclared fields of the send request so they are carried along if the message
        /// is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }





}

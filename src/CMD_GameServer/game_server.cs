/*
 * Protocol-buffer message contracts for protobuf-net, grouped by namespace into one game-server
 * set, one logon-server set and one PVP-server set. Each class holds only fields and an extension
 * slot; protobuf-net reads the attributes to map each property to a numbered wire field, so any
 * encoding or decoding is done by the library and not here. Most fields are optional, with a
 * DefaultValue equal to their initial value, so a field still at zero, false or "" is left off the
 * wire and reads back as that same value. The u_errorcode fields are marked required and so are
 * written every time. Messages refer to each other only through lists of nested messages.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{

    /// <summary>
    /// The contract Name and the member numbers are what go on the wire; renaming the C# class or
    /// property is harmless, but changing a Name, a number or a DataFormat breaks decoding against
    /// any peer that uses the old layout.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_RecordPhysicalPower")]
    [global::System.Serializable]
    public class CMD_GS_C_RecordPhysicalPower : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for u_userid; starts at 0, which matches the DefaultValue below, so a
        /// message that never sets it writes no bytes for field 1.
        /// </summary>
        private uint _u_userid;
        /// <summary>
        /// TwosComplement on an unsigned type is the plain varint encoding, so for example 300 is
        /// written as the two bytes 0xAC 0x02 after the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// Backing field for i_physical; as a signed int with TwosComplement, any negative value is
        /// sign-extended to 64 bits and costs ten varint bytes, while 0 is skipped entirely.
        /// </summary>
        private int _i_physical;
        /// <summary>
        /// Field 2 in the message; the number must stay unique within this class and unchanged for
        /// existing peers to keep reading it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"i_physical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int i_physical
        {
            get { return _i_physical; }
            set { _i_physical = value; }
        }
        private uint _u_type;
        /// <summary>
        /// ProtoMemberAttribute is the same attribute as ProtoMember written with its full name, so
        /// this member behaves like the two above it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_type
        {
            get { return _u_type; }
            set { _u_type = value; }
        }
        /// <summary>
        /// Holds any fields with numbers this class does not declare, so a message from a newer
        /// peer can be read and written back without dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store lazily: with createIfMissing false it can return null when
        /// no unknown field was ever read, and only asks for allocation when true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same field layout as CMD_LS_C_SignReq in the logon namespace, but a separate type with its
    /// own contract Name, so the two are not interchangeable in code.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_SignReq")]
    [global::System.Serializable]
    public class CMD_GS_C_SignReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as string.Empty to agree with DefaultValue(""), so an unset or empty string is
        /// omitted and a reader that sees no field 1 leaves it as "" rather than null.
        /// </summary>
        private string _s_signstr = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"s_signstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_signstr
        {
            get { return _s_signstr; }
            set { _s_signstr = value; }
        }
        /// <summary>
        /// Optional varint field 2; 0 is the default and is therefore never sent.
        /// </summary>
        private uint _u_platform;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_platform
        {
            get { return _u_platform; }
            set { _u_platform = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single string, field 1, which is omitted when empty, so an all-default reply
    /// encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_SignAck")]
    [global::System.Serializable]
    public class CMD_GS_S_SignAck : global::ProtoBuf.IExtensible
    {
        private string _sign = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with a varint field 1 and a length-prefixed string field 2; either can be absent on
    /// the wire and decodes to its default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_PayOrderIdReq")]
    [global::System.Serializable]
    public class CMD_GS_C_PayOrderIdReq : global::ProtoBuf.IExtensible
    {
        private uint _goods_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }
        /// <summary>
        /// Strings are written as UTF-8 with a length prefix under DataFormat.Default.
        /// </summary>
        private string _goods_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"goods_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string goods_name
        {
            get { return _goods_name; }
            set { _goods_name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with five optional fields; only those that differ from their defaults are written, so
    /// a reply carrying just error = 0 is empty on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_PayOrderIdAck")]
    [global::System.Serializable]
    public class CMD_GS_S_PayOrderIdAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Signed error code: 0 is the default and is not sent, and a negative code such as -1
        /// takes ten bytes because TwosComplement does not zigzag-encode.
        /// </summary>
        private int _error;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// A 64-bit unsigned varint, so values up to 2^64-1 fit, taking between one and ten bytes;
        /// 0 is not sent.
        /// </summary>
        private ulong _cp_order_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cp_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong cp_order_id
        {
            get { return _cp_order_id; }
            set { _cp_order_id = value; }
        }
        /// <summary>
        /// Length-prefixed string field 3, omitted when empty.
        /// </summary>
        private string _call_back_url = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"call_back_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string call_back_url
        {
            get { return _call_back_url; }
            set { _call_back_url = value; }
        }
        /// <summary>
        /// Field 4 repeats the goods_id used as field 1 in CMD_GS_C_PayOrderIdReq; the numbers
        /// differ between the two classes, so each message must be decoded with its own type.
        /// </summary>
        private uint _goods_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }
        /// <summary>
        /// Optional string field 5, kept as "" when absent.
        /// </summary>
        private string _extra_info = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"extra_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extra_info
        {
            get { return _extra_info; }
            set { _extra_info = value; }
        }
        /// <summary>
        /// Unknown fields from a peer are kept here as in the other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request pairing a 64-bit varint with a string; its field numbers 1 and 2 are independent of
    /// the numbering used by the ack classes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_QueryPayOrderStatusReq")]
    [global::System.Serializable]
    public class CMD_GS_C_QueryPayOrderStatusReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same 64-bit encoding as cp_order_id in the acks, but numbered 1 here.
        /// </summary>
        private ulong _cp_order_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cp_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong cp_order_id
        {
            get { return _cp_order_id; }
            set { _cp_order_id = value; }
        }
        /// <summary>
        /// Length-prefixed string; whatever format its content has is not checked by this class.
        /// </summary>
        private string _query_json_str = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"query_json_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string query_json_str
        {
            get { return _query_json_str; }
            set { _query_json_str = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply whose bool and numeric fields fall back to false or 0 when absent, so a reader cannot
    /// tell an unsent field from one set to its default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_QueryPayOrderStatusAck")]
    [global::System.Serializable]
    public class CMD_GS_S_QueryPayOrderStatusAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Bool is written as a single-byte varint 1 when true; false matches the default and is
        /// left out.
        /// </summary>
        private bool _finish;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool finish
        {
            get { return _finish; }
            set { _finish = value; }
        }
        /// <summary>
        /// String field 2, "" when absent.
        /// </summary>
        private string _platform_order_id = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"platform_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platform_order_id
        {
            get { return _platform_order_id; }
            set { _platform_order_id = value; }
        }
        /// <summary>
        /// Numbered 3 here, unlike in CMD_GS_C_QueryPayOrderStatusReq, where it is 1.
        /// </summary>
        private ulong _cp_order_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cp_order_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong cp_order_id
        {
            get { return _cp_order_id; }
            set { _cp_order_id = value; }
        }
        /// <summary>
        /// Numbered 4, varint, 0 when absent.
        /// </summary>
        private uint _goods_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace CMD_LogonServer
{

    /// <summary>
    /// One-field result message; because the field is required it is always written, so even a code
    /// of 0 produces the tag and a one-byte value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_OperateResult")]
    [global::System.Serializable]
    public class CMD_LS_S_OperateResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No DefaultValue is given, and with IsRequired set protobuf-net writes the field
        /// regardless of its value.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with one required string and two optional fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_RegisterAccount")]
    [global::System.Serializable]
    public class CMD_LS_C_RegisterAccount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as null, not string.Empty, and has no DefaultValue; being required, it is meant
        /// to be set before the message is written.
        /// </summary>
        private string _s_account;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="s_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string s_account
        {
            get { return _s_account; }
            set { _s_account = value; }
        }
        /// <summary>
        /// Optional string field 2; "" is the default and is not sent.
        /// </summary>
        private string _s_logonpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_logonpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_logonpass
        {
            get { return _s_logonpass; }
            set { _s_logonpass = value; }
        }
        /// <summary>
        /// Optional varint field 3; 0 is not sent.
        /// </summary>
        private uint _u_region_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_region_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_region_id
        {
            get { return _u_region_id; }
            set { _u_region_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result with a required error code and an optional id that is left off when 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_RegisterResult")]
    [global::System.Serializable]
    public class CMD_LS_S_RegisterResult : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Field 2 is optional, so a reply with no account id set carries only field 1.
        /// </summary>
        private uint _u_account_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_account_id
        {
            get { return _u_account_id; }
            set { _u_account_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Nested message used only as an element type of CMD_LS_S_LogonResult.user_list in the shown
    /// code; its three varint fields are all optional.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"msgServerUser")]
    [global::System.Serializable]
    public class msgServerUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three members use the fully spelled ProtoMemberAttribute form, which is the same
        /// attribute as ProtoMember.
        /// </summary>
        private uint _u_head_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="u_head_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_head_id
        {
            get { return _u_head_id; }
            set { _u_head_id = value; }
        }
        private uint _u_region_id;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="u_region_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_region_id
        {
            get { return _u_region_id; }
            set { _u_region_id = value; }
        }
        /// <summary>
        /// Unsigned 32-bit varint; its unit is not fixed by this class, and 0 is the default and is
        /// not sent.
        /// </summary>
        private uint _u_login_time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="u_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_login_time
        {
            get { return _u_login_time; }
            set { _u_login_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same numbering as CMD_LS_C_RegisterAccount for fields 1 and 2, but field 3 here is
    /// u_platform_id where that class has u_region_id, so bytes from one type misread as the other
    /// would land in the wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_LogonAccount")]
    [global::System.Serializable]
    public class CMD_LS_C_LogonAccount : global::ProtoBuf.IExtensible
    {
        private string _s_account;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="s_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string s_account
        {
            get { return _s_account; }
            set { _s_account = value; }
        }
        private string _s_logonpass = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_logonpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_logonpass
        {
            get { return _s_logonpass; }
            set { _s_logonpass = value; }
        }
        /// <summary>
        /// Optional varint field 3; 0 is not sent.
        /// </summary>
        private uint _u_platform_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_platform_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_platform_id
        {
            get { return _u_platform_id; }
            set { _u_platform_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single required string field, starting as null with no DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_VisitorLogon")]
    [global::System.Serializable]
    public class CMD_LS_C_VisitorLogon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1, written as a length-prefixed string every time because it is required.
        /// </summary>
        private string _s_machineid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="s_machineid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string s_machineid
        {
            get { return _s_machineid; }
            set { _s_machineid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply combining a required error code, an optional id, a repeated nested message and two
    /// optional strings.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_LogonResult")]
    [global::System.Serializable]
    public class CMD_LS_S_LogonResult : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Optional, so an account id of 0 is absent from the wire and reads back as 0.
        /// </summary>
        private uint _u_account_id;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="u_account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_account_id
        {
            get { return _u_account_id; }
            set { _u_account_id = value; }
        }
        /// <summary>
        /// The list is created once and the field is readonly, so callers add to or clear it but
        /// never replace it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CMD_LogonServer.msgServerUser> _user_list = new global::System.Collections.Generic.List<CMD_LogonServer.msgServerUser>();
        /// <summary>
        /// A repeated field: each msgServerUser is written as its own length-prefixed field 3
        /// entry, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"user_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CMD_LogonServer.msgServerUser> user_list
        {
            // Get-only property: protobuf-net fills this same list when reading, adding items to
            // whatever it already holds, so decoding into a reused instance appends rather than
            // replaces.
            get { return _user_list; }
        }

        /// <summary>
        /// Optional string field 4, "" when absent.
        /// </summary>
        private string _s_dynamicpass = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Optional string field 5, "" when absent.
        /// </summary>
        private string _s_sdk_ret = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="s_sdk_ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_sdk_ret
        {
            get { return _s_sdk_ret; }
            set { _s_sdk_ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with a required varint field 1 and two optional strings.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_BindAccount")]
    [global::System.Serializable]
    public class CMD_LS_C_BindAccount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required unsigned field written every time, including when 0.
        /// </summary>
        private uint _u_accountid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_accountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_accountid
        {
            get { return _u_accountid; }
            set { _u_accountid = value; }
        }
        /// <summary>
        /// Unlike the s_account in CMD_LS_C_LogonAccount, this one is optional and starts as "", so
        /// an empty value is not sent.
        /// </summary>
        private string _s_account = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="s_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_account
        {
            get { return _s_account; }
            set { _s_account = value; }
        }
        private string _s_logonpass = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="s_logonpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_logonpass
        {
            get { return _s_logonpass; }
            set { _s_logonpass = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same optional string fields as CMD_LS_C_BindAccount, plus a required error code in field 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_BindAccount")]
    [global::System.Serializable]
    public class CMD_LS_S_BindAccount : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Optional string field 2, omitted when empty.
        /// </summary>
        private string _s_account = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="s_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_account
        {
            get { return _s_account; }
            set { _s_account = value; }
        }
        private string _s_logonpass = string.Empty;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="s_logonpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_logonpass
        {
            get { return _s_logonpass; }
            set { _s_logonpass = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds only a repeated message field, so an empty server list encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"CMD_LS_S_ServerList")]
    [global::System.Serializable]
    public class CMD_LS_S_ServerList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Element type comes from the PublicMessage namespace; the list is readonly and shared
        /// across reads in the same way as user_list above.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PublicMessage.msgServerInfo> _m_serverlist = new global::System.Collections.Generic.List<PublicMessage.msgServerInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"m_serverlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PublicMessage.msgServerInfo> m_serverlist
        {
            get { return _m_serverlist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Field layout identical to CMD_GS_C_SignReq: string 1 and varint 2, both optional.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_SignReq")]
    [global::System.Serializable]
    public class CMD_LS_C_SignReq : global::ProtoBuf.IExtensible
    {
        private string _s_signstr = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"s_signstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_signstr
        {
            get { return _s_signstr; }
            set { _s_signstr = value; }
        }
        private uint _u_platform;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_platform
        {
            get { return _u_platform; }
            set { _u_platform = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single optional string reply; empty means nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_SignAck")]
    [global::System.Serializable]
    public class CMD_LS_S_SignAck : global::ProtoBuf.IExtensible
    {
        private string _sign = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request whose only field is an optional region id, so a request for region 0 is an empty
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_C_QueryGameServerReq")]
    [global::System.Serializable]
    public class CMD_LS_C_QueryGameServerReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Varint field 1; 0 is the default and is not sent.
        /// </summary>
        private uint _u_region_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_region_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_region_id
        {
            get { return _u_region_id; }
            set { _u_region_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Reply with three optional fields that decode to 0 or "" when absent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_LS_S_QueryGameServerAck")]
    [global::System.Serializable]
    public class CMD_LS_S_QueryGameServerAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unsigned here, unlike the signed error in CMD_GS_S_PayOrderIdAck, so values encode as
        /// plain varints with no ten-byte negative case.
        /// </summary>
        private uint _error;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Length-prefixed string field 2, "" when absent.
        /// </summary>
        private string _server_ip = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"server_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string server_ip
        {
            get { return _server_ip; }
            set { _server_ip = value; }
        }
        /// <summary>
        /// A uint, so the type itself does not limit it to 0-65535; 0 is not sent.
        /// </summary>
        private uint _server_port;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"server_port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint server_port
        {
            get { return _server_port; }
            set { _server_port = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace CMD_PVPServer
{

    /// <summary>
    /// Same shape and field number as CMD_LS_S_OperateResult, with a different contract Name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_S_OperateResult")]
    [global::System.Serializable]
    public class CMD_PVP_S_OperateResult : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one optional varint; a user id of 0 leaves the message empty on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_C_RegUser")]
    [global::System.Serializable]
    public class CMD_PVP_C_RegUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1, unsigned varint, omitted when 0.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the lazily made store of unknown fields, as in every class here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006

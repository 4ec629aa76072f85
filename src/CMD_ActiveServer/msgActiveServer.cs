#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_ActiveServer
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgCardUser")]
    public partial class msgCardUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// msgCardUser describes one participant, and CMD_AT_S_StartCard holds a list of them. The
        /// wire identifies each field only by its tag, 1 to 8 here. Renaming a C# property leaves
        /// the encoding unchanged, but renumbering a tag breaks compatibility with any peer built
        /// from the same schema.
        /// </summary>
        private uint _u_userid;
        /// <summary>
        /// TwosComplement on a uint gives a plain varint, so small ids take one or two bytes. A
        /// value of 0 equals the DefaultValue and is not written, and a reader then gets 0 back
        /// from the field's initial value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// The field starts as the empty string so that it agrees with DefaultValue(""). An unset
        /// nickname is therefore not serialized, and a message that lacks tag 2 deserializes to ""
        /// rather than null.
        /// </summary>
        private string _s_nickname = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }
        /// <summary>
        /// u_score and u_grade are tags 3 and 4 in this class. msgUserCardInfo uses the same names
        /// with different tags, so the two types cannot be read in place of each other.
        /// </summary>
        private uint _u_score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_score
        {
            get { return _u_score; }
            set { _u_score = value; }
        }
        private uint _u_grade;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_grade
        {
            get { return _u_grade; }
            set { _u_grade = value; }
        }
        private uint _u_headid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headid
        {
            get { return _u_headid; }
            set { _u_headid = value; }
        }
        private uint _u_headframe;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headframe
        {
            get { return _u_headframe; }
            set { _u_headframe = value; }
        }
        private uint _u_level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        /// <summary>
        /// No numeric field here checks its range. Any uint round-trips unchanged, and 0 cannot be
        /// told apart from a field that was never set.
        /// </summary>
        private uint _u_seat;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_seat
        {
            get { return _u_seat; }
            set { _u_seat = value; }
        }
        /// <summary>
        /// Holds wire fields whose tags this class does not declare. protobuf-net stores them here
        /// while reading and writes them back while serializing, so a relayed message keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false, GetExtensionObject returns the current store, which stays
        /// null until an unknown field has been read. With true it allocates the store first. The
        /// explicit interface implementation keeps this method off the class's public members.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserCardInfo")]
    public partial class msgUserCardInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags start again at 1 here. u_score and u_grade are tags 1 and 2 in this class but 3 and
        /// 4 in msgCardUser, so the bytes of one decode into the wrong fields of the other.
        /// </summary>
        private uint _u_score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_score
        {
            get { return _u_score; }
            set { _u_score = value; }
        }
        private uint _u_grade;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_grade
        {
            get { return _u_grade; }
            set { _u_grade = value; }
        }
        /// <summary>
        /// The three counters are separate uints. The class keeps no relation between the win count
        /// and the two streak counts, so any consistency between them depends on the code that
        /// fills them.
        /// </summary>
        private uint _u_wincount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_wincount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_wincount
        {
            get { return _u_wincount; }
            set { _u_wincount = value; }
        }
        private uint _u_seqwincount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_seqwincount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_seqwincount
        {
            get { return _u_seqwincount; }
            set { _u_seqwincount = value; }
        }
        /// <summary>
        /// Like every optional field here, 0 is both the default and the value a reader sees when
        /// the field is absent.
        /// </summary>
        private uint _u_seqlosecount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_seqlosecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_seqlosecount
        {
            get { return _u_seqlosecount; }
            set { _u_seqlosecount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_QueryCardInfo")]
    public partial class CMD_AT_S_QueryCardInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// IsRequired true with no DefaultValue makes protobuf-net write this field even when it is
        /// 0. A reader therefore always finds tag 1 in a message produced by this class.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// This nested message is written as a length-delimited field. When it is null it is left
        /// out, and a reader gets null back, so check it before reading score or grade. Under
        /// protobuf rules, repeated tag-2 entries on the wire are merged into one instance.
        /// </summary>
        private msgUserCardInfo _m_cardinfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_cardinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(msgUserCardInfo))]
        public msgUserCardInfo m_cardinfo
        {
            get { return _m_cardinfo; }
            set { _m_cardinfo = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded elements to
        /// this existing list. Merging into an instance that already has entries appends to them
        /// rather than replacing them. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgCardRank> _m_rank = new global::System.Collections.Generic.List<msgCardRank>();
        /// <summary>
        /// IsPacked is not set, so each element is written as its own tag-3 entry. Elements go out
        /// in list order and are read back in that order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"m_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgCardRank> m_rank
        {
            get { return _m_rank; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_C_MatchOperate")]
    public partial class CMD_AT_C_MatchOperate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds a single operation code. The file gives its values no meaning, and a value of 0
        /// reads back the same as an absent field.
        /// </summary>
        private uint _u_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_type
        {
            get { return _u_type; }
            set { _u_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_StartCard")]
    public partial class CMD_AT_S_StartCard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds one msgCardUser per entry, written in list order. A receiver sees the entries in
        /// the order the sender added them, and an empty list leaves tag 1 off the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgCardUser> _m_carduser = new global::System.Collections.Generic.List<msgCardUser>();
        [global::ProtoBuf.ProtoMember(1, Name=@"m_carduser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgCardUser> m_carduser
        {
            get { return _m_carduser; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_SendCard")]
    public partial class CMD_AT_S_SendCard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Card values travel as raw uints, with no encoding defined by this class. Each element is
        /// a separate varint under tag 1 for u_public or tag 2 for u_hand, and either list may be
        /// empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _u_public = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name=@"u_public", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_public
        {
            get { return _u_public; }
        }

        private readonly global::System.Collections.Generic.List<uint> _u_hand = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"u_hand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_hand
        {
            get { return _u_hand; }
        }

        /// <summary>
        /// u_turn follows the two lists at tag 3. A message that carries cards with u_turn 0 leaves
        /// tag 3 off the wire entirely.
        /// </summary>
        private uint _u_turn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_turn
        {
            get { return _u_turn; }
            set { _u_turn = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_C_UserOperate")]
    public partial class CMD_AT_C_UserOperate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This class gives u_type tag 2 and declares no tag 1, whereas CMD_AT_C_MatchOperate gives
        /// its u_type tag 1. A peer must send tag 2 for the value to land here, and any tag-1 field
        /// that arrives is kept only in the extension store.
        /// </summary>
        private uint _u_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_type
        {
            get { return _u_type; }
            set { _u_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_UserOperate")]
    public partial class CMD_AT_S_UserOperate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Here u_turn and u_operateuser take tags 1 and 2, and u_type takes tag 3. If these bytes
        /// were parsed as CMD_AT_C_UserOperate, the tag-2 u_operateuser value would be read as its
        /// u_type.
        /// </summary>
        private uint _u_turn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_turn
        {
            get { return _u_turn; }
            set { _u_turn = value; }
        }
        /// <summary>
        /// Holds a uint id for the acting user. As with the other optional fields, an id of 0 is
        /// not written and reads back as 0.
        /// </summary>
        private uint _u_operateuser;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_operateuser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_operateuser
        {
            get { return _u_operateuser; }
            set { _u_operateuser = value; }
        }
        private uint _u_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_type
        {
            get { return _u_type; }
            set { _u_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_CardEnd")]
    public partial class CMD_AT_S_CardEnd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The required error code is always written, while the result fields after it are
        /// optional. A receiver therefore cannot tell a winner id or score of 0 from one that was
        /// never set.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private uint _u_winnerid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_winnerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_winnerid
        {
            get { return _u_winnerid; }
            set { _u_winnerid = value; }
        }
        private uint _u_score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_score
        {
            get { return _u_score; }
            set { _u_score = value; }
        }
        private uint _u_grade;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_grade
        {
            get { return _u_grade; }
            set { _u_grade = value; }
        }
        /// <summary>
        /// The two hand lists sit at tags 5 and 6. Nothing ties either list to u_winnerid, and an
        /// empty list leaves its tag off the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _u_hand1 = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(5, Name=@"u_hand1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_hand1
        {
            get { return _u_hand1; }
        }

        private readonly global::System.Collections.Generic.List<uint> _u_hand2 = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(6, Name=@"u_hand2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_hand2
        {
            get { return _u_hand2; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_C_BuyTicket")]
    public partial class CMD_AT_C_BuyTicket : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The default count of 0 is not serialized. The class places no lower or upper bound on
        /// the requested count.
        /// </summary>
        private uint _u_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_AT_S_BuyTicket")]
    public partial class CMD_AT_S_BuyTicket : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Ids are ulong, so a value above the uint range is carried as a varint of up to ten
        /// bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(1, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> u_itemuid
        {
            get { return _u_itemuid; }
        }

        /// <summary>
        /// This list is not linked to u_itemuid, and the two lengths are never checked against each
        /// other. A reader that pairs the two lists by index has to check both counts first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _u_count = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> u_count
        {
            get { return _u_count; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
namespace CMD_GameServer
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_OperateResult")]
    public partial class CMD_GS_S_OperateResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries only the required error code, so tag 1 is on the wire even when the code is 0.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_RegisterUser")]
    public partial class CMD_GS_C_RegisterUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// u_accountid is required and always written. The other four fields are optional and are
        /// skipped when they equal their defaults: the empty string for the text fields and 0 for
        /// the numbers.
        /// </summary>
        private uint _u_accountid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_accountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_accountid
        {
            get { return _u_accountid; }
            set { _u_accountid = value; }
        }
        private string _s_nickname = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }
        /// <summary>
        /// Written as a standard protobuf string, which is UTF-8 bytes with a length prefix. This
        /// contract applies no transformation of its own to the value.
        /// </summary>
        private string _s_dynamicpass = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        private uint _u_gender;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_gender
        {
            get { return _u_gender; }
            set { _u_gender = value; }
        }
        /// <summary>
        /// The platform id is an optional uint at tag 5. A value of 0 is not written, and a reader
        /// sees 0 when the tag is missing.
        /// </summary>
        private uint _u_platform_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_platform_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_platform_id
        {
            get { return _u_platform_id; }
            set { _u_platform_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_RegisterUser")]
    public partial class CMD_GS_S_RegisterUser : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// This nested message comes from the PublicMessage namespace. It is null by default and is
        /// then left out, so a reply can carry only the error code, and a reader gets null when tag
        /// 2 is absent.
        /// </summary>
        private global::PublicMessage.msgUserInfo _m_userinfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_userinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::PublicMessage.msgUserInfo))]
        public global::PublicMessage.msgUserInfo m_userinfo
        {
            get { return _m_userinfo; }
            set { _m_userinfo = value; }
        }
        /// <summary>
        /// This ulong varint has no unit fixed by this contract. Its value 0 is both the default
        /// and what a reader sees when the field was not sent.
        /// </summary>
        private ulong _u_servertime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_servertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_servertime
        {
            get { return _u_servertime; }
            set { _u_servertime = value; }
        }
        /// <summary>
        /// Elements are appended one by one under tag 4 while reading, and the list is empty by
        /// default. The element type comes from the PublicMessage namespace.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo> _m_serverinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"m_serverinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo> m_serverinfo
        {
            get { return _m_serverinfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_LogonGameServer")]
    public partial class CMD_GS_C_LogonGameServer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike CMD_GS_C_RegisterUser, where s_dynamicpass is tag 3 after s_nickname, this class
        /// puts s_dynamicpass at tag 2. Each request must be read with its own class, or the pass
        /// field lands in the wrong property.
        /// </summary>
        private uint _u_accountid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_accountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_accountid
        {
            get { return _u_accountid; }
            set { _u_accountid = value; }
        }
        private string _s_dynamicpass = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_LogonGameServer")]
    public partial class CMD_GS_S_LogonGameServer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field layout matches CMD_GS_S_RegisterUser exactly, with tags 1 to 4 and the same
        /// types. The bytes of either reply therefore decode as the other without loss.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private global::PublicMessage.msgUserInfo _m_userinfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_userinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::PublicMessage.msgUserInfo))]
        public global::PublicMessage.msgUserInfo m_userinfo
        {
            get { return _m_userinfo; }
            set { _m_userinfo = value; }
        }
        private ulong _u_servertime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_servertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_servertime
        {
            get { return _u_servertime; }
            set { _u_servertime = value; }
        }
        private readonly global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo> _m_serverinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"m_serverinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::PublicMessage.msgServerInfo> m_serverinfo
        {
            get { return _m_serverinfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_LogonError")]
    public partial class CMD_GS_S_LogonError : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds only a required error code. Its encoding is identical to CMD_GS_S_OperateResult,
        /// so the payload alone does not show which of the two messages it is.
        /// </summary>
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryPhysicalPower")]
    public partial class CMD_GS_C_QueryPhysicalPower : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Keyed by u_userid, not the u_accountid used by the register and logon requests. Both are
        /// required tag-1 uints, so the bytes do not show which kind of id is meant.
        /// </summary>
        private uint _u_userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        private string _s_dynamicpass = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryPhysicalPower")]
    public partial class CMD_GS_S_QueryPhysicalPower : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// A uint at tag 2 that is left out when it is 0. Like every optional field here, it has no
        /// range check.
        /// </summary>
        private uint _u_physicalpower;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_physicalpower
        {
            get { return _u_physicalpower; }
            set { _u_physicalpower = value; }
        }
        /// <summary>
        /// A ulong whose unit this contract does not define. When omitted it reads back as 0, the
        /// same as its default.
        /// </summary>
        private ulong _u_physicalpowertime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_physicalpowertime
        {
            get { return _u_physicalpowertime; }
            set { _u_physicalpowertime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006

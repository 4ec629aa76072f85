/*
 * Declares msgUserInfo, a flat protobuf-net message of one player's numbers, strings and uint
 * lists, with a nested UserInfoType enum whose constants name many of those members. Every scalar
 * member is optional and starts at zero or "", matching its DefaultValue, and is not written while
 * it holds that value. A message can therefore carry only the members that differ from zero. The
 * three lists are read-only, start empty, and are filled by protobuf-net through their getters.
 * The enum numbers its constants separately from the field tags, so converting between the two
 * needs an explicit mapping.
 */
using System.ComponentModel;
using System.Collections.Generic;
using global::ProtoBuf;
using System;
using global::ProtoBuf.Meta;


namespace PublicMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserInfo")]
    public class msgUserInfo : global::ProtoBuf.IExtensible
    {
        public msgUserInfo() {}

        private uint _u_userid = default(uint);
        /// <summary>
        /// A user id of 0 equals the default and produces no bytes, so a reader cannot tell 0 from
        /// absent; a value of 1 is written as 08 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// The length prefix counts UTF-8 bytes, not characters, so a three-character nickname made
        /// of two-byte characters gets a prefix of 6.
        /// </summary>
        private string _s_nickname = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }
        private uint _u_physicalpower = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_physicalpower
        {
            get { return _u_physicalpower; }
            set { _u_physicalpower = value; }
        }
        /// <summary>
        /// This is the only currency member held as a ulong. Copying it into one of the uint
        /// members needs an explicit cast, which keeps only the low 32 bits unless done in a
        /// checked context.
        /// </summary>
        private ulong _u_gold = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_gold
        {
            get { return _u_gold; }
            set { _u_gold = value; }
        }
        /// <summary>
        /// As a uint, this takes a one- to five-byte varint, and zero is not written.
        /// </summary>
        private uint _u_diamond = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_diamond
        {
            get { return _u_diamond; }
            set { _u_diamond = value; }
        }
        private uint _u_gender = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_gender
        {
            get { return _u_gender; }
            set { _u_gender = value; }
        }
        private uint _u_level = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        private uint _u_herobagcapacity = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_herobagcapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_herobagcapacity
        {
            get { return _u_herobagcapacity; }
            set { _u_herobagcapacity = value; }
        }
        /// <summary>
        /// This is a list rather than a single value. Its length and what each index stands for are
        /// not fixed by this class, and deserializing into a reused instance appends to existing
        /// entries.
        /// </summary>
        private readonly List<uint> _u_itembagcapacity = new List<uint>();
        [global::ProtoBuf.ProtoMember(9, Name=@"u_itembagcapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_itembagcapacity
        {
            get { return _u_itembagcapacity; }
        }

        private readonly List<uint> _u_hadmaterials = new List<uint>();
        /// <summary>
        /// The list is unpacked, so each element carries its own key: [1, 2] under tag 10 is
        /// written as 50 01 50 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name=@"u_hadmaterials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_hadmaterials
        {
            get { return _u_hadmaterials; }
        }
        private uint _u_runechip = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"u_runechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_runechip
        {
            get { return _u_runechip; }
            set { _u_runechip = value; }
        }
        private ulong _u_physicalpowertime = default(ulong);
        /// <summary>
        /// Held as a ulong, while u_last_login_ts and u_last_logout_ts are uint, so C# comparisons
        /// between them widen the uint side to ulong first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_physicalpowertime
        {
            get { return _u_physicalpowertime; }
            set { _u_physicalpowertime = value; }
        }
        private uint _u_headid = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headid
        {
            get { return _u_headid; }
            set { _u_headid = value; }
        }
        private uint _u_headframe = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_headframe
        {
            get { return _u_headframe; }
            set { _u_headframe = value; }
        }
        /// <summary>
        /// As with every scalar here, zero produces no bytes, so a message with 0 experience and
        /// one without the field load the same.
        /// </summary>
        private uint _u_exp = default(uint);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"u_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_exp
        {
            get { return _u_exp; }
            set { _u_exp = value; }
        }
        /// <summary>
        /// From tag 16 onward, keys take two bytes: this string's key is (16 &lt;&lt; 3) | 2 = 130,
        /// written 82 01 before the length and text.
        /// </summary>
        private string _s_dynamicpass = "";
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// This is a uint, unlike the ulong time-like members in this class; a value above
        /// 4294967295 cannot be stored here.
        /// </summary>
        private uint _u_last_login_ts = default(uint);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"u_last_login_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_last_login_ts
        {
            get { return _u_last_login_ts; }
            set { _u_last_login_ts = value; }
        }
        private uint _u_last_logout_ts = default(uint);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"u_last_logout_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_last_logout_ts
        {
            get { return _u_last_logout_ts; }
            set { _u_last_logout_ts = value; }
        }
        private uint _u_equipcoin = default(uint);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"u_equipcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_equipcoin
        {
            get { return _u_equipcoin; }
            set { _u_equipcoin = value; }
        }
        private uint _u_honor = default(uint);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"u_honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_honor
        {
            get { return _u_honor; }
            set { _u_honor = value; }
        }
        /// <summary>
        /// The key for tag 21 is A8 01, followed by the count's varint, and a count of 0 is not
        /// written.
        /// </summary>
        private uint _u_herobagbuycount = default(uint);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"u_herobagbuycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_herobagbuycount
        {
            get { return _u_herobagbuycount; }
            set { _u_herobagbuycount = value; }
        }
        private uint _u_herocoin = default(uint);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"u_herocoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_herocoin
        {
            get { return _u_herocoin; }
            set { _u_herocoin = value; }
        }
        /// <summary>
        /// This and u_freedrawequiptime are separate ulong members with tags 23 and 24, and each
        /// can take a varint of up to ten bytes.
        /// </summary>
        private ulong _u_freedrawherotime = default(ulong);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"u_freedrawherotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_freedrawherotime
        {
            get { return _u_freedrawherotime; }
            set { _u_freedrawherotime = value; }
        }
        private ulong _u_freedrawequiptime = default(ulong);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"u_freedrawequiptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_freedrawequiptime
        {
            get { return _u_freedrawequiptime; }
            set { _u_freedrawequiptime = value; }
        }

        /// <summary>
        /// This is the third uint list. Each element is written with key C8 01 ((25 &lt;&lt; 3) |
        /// 0), and the list is never null.
        /// </summary>
        private readonly List<uint> _u_buygoldcount = new List<uint>();
        [global::ProtoBuf.ProtoMember(25, Name=@"u_buygoldcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> u_buygoldcount
        {
            get { return _u_buygoldcount; }
        }
        private uint _u_buyphysicalcount = default(uint);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"u_buyphysicalcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_buyphysicalcount
        {
            get { return _u_buyphysicalcount; }
            set { _u_buyphysicalcount = value; }
        }
        private uint _u_unioncoin = default(uint);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"u_unioncoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_unioncoin
        {
            get { return _u_unioncoin; }
            set { _u_unioncoin = value; }
        }
        private uint _u_dollcoin = default(uint);
        /// <summary>
        /// Tag 31 gives key (31 &lt;&lt; 3) | 0 = 248, written F8 01. Incoming fields numbered 28
        /// to 30 match no member here, so they go into the extension object rather than into a
        /// property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"u_dollcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_dollcoin
        {
            get { return _u_dollcoin; }
            set { _u_dollcoin = value; }
        }
        /// <summary>
        /// Keeps fields with tags this class does not declare, so a message read and written again
        /// carries them forward unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Marked as a protobuf-net contract so a UserInfoType value is written as its integer; the
        /// Value in each ProtoEnum equals the C# constant beside it.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"UserInfoType")]
        public enum UserInfoType
        {
            
            /// <summary>
            /// Zero is the C# default for this enum, so an unassigned UserInfoType variable reads
            /// as USERID.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"USERID", Value=0)]
            USERID = 0,
            /// <summary>
            /// Enum numbers do not line up with msgUserInfo tags: NICKNAME is 1 but s_nickname is
            /// tag 2, so an enum value cannot be used as a field number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"NICKNAME", Value=1)]
            NICKNAME = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"PHYSICALPOWER", Value=2)]
            PHYSICALPOWER = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"GOLD", Value=3)]
            GOLD = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"DIAMOND", Value=4)]
            DIAMOND = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"GENDER", Value=5)]
            GENDER = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"LEVEL", Value=6)]
            LEVEL = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"HEROBAGCAPACITY", Value=7)]
            HEROBAGCAPACITY = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"ITEMBAGCAPACITY", Value=8)]
            ITEMBAGCAPACITY = 8,
            [global::ProtoBuf.ProtoEnum(Name=@"HADMATERIALS", Value=9)]
            HADMATERIALS = 9,
            [global::ProtoBuf.ProtoEnum(Name=@"RUNECHIP", Value=10)]
            RUNECHIP = 10,
            /// <summary>
            /// PHYSICALPOWERTIME is 11, while u_physicalpowertime is tag 12, the same off-by-one as
            /// the earlier constants.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"PHYSICALPOWERTIME", Value=11)]
            PHYSICALPOWERTIME = 11,
            /// <summary>
            /// msgUserInfo has no member with this name; its draw times are u_freedrawherotime and
            /// u_freedrawequiptime, tags 23 and 24.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"FREEDRAWCARDTIME", Value=12)]
            FREEDRAWCARDTIME = 12,
            [global::ProtoBuf.ProtoEnum(Name=@"HEADID", Value=13)]
            HEADID = 13,
            [global::ProtoBuf.ProtoEnum(Name=@"HEADFRAME", Value=14)]
            HEADFRAME = 14,
            [global::ProtoBuf.ProtoEnum(Name=@"EXP", Value=15)]
            EXP = 15,
            [global::ProtoBuf.ProtoEnum(Name=@"DYNAMICPASS", Value=16)]
            DYNAMICPASS = 16,
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_LOGIN_TS", Value=17)]
            LAST_LOGIN_TS = 17,
            [global::ProtoBuf.ProtoEnum(Name=@"LAST_LOGOUT_TS", Value=18)]
            LAST_LOGOUT_TS = 18,
            /// <summary>
            /// Here the offset is still one: HONOR is 19, and u_honor is tag 20.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"HONOR", Value=19)]
            HONOR = 19,
			/// <summary>
			/// From here the gap widens: UNION_COIN is 20, but u_unioncoin is tag 27.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"UNION_COIN", Value=20)]
             UNION_COIN = 20,
			
			/// <summary>
			/// DOLL_COIN is 21, while u_dollcoin is tag 31, the largest gap between a constant and
			/// its member's tag.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"DOLL_COIN", Value=21)]
			 DOLL_COIN = 21,
            
        }
    
    }
}

/*
 * Declares protobuf-net message contracts for hero operations, as plain data holders with no
 * logic. Each class is a request (contract name with C_) or a reply (with S_). Requests carry a
 * required numeric tag 1, an optional string, and usually repeated ulong or uint lists. Replies
 * always carry a required uint u_errorcode at tag 1, plus optional hero data or values. Lists have
 * no setter, so callers fill them through the getter before serializing. Each class keeps its
 * state per instance and keeps undeclared wire fields in an extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace CMD_GameServer {
    /// <summary>
    /// 扩展英雄栏回复
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_ExtendHeroBag")]
    public partial class CMD_GS_S_ExtendHeroBag : IExtensible {
        /// <summary>
        /// Backing field for the required reply code. A fresh instance holds 0, so an unset reply
        /// is sent as code 0.
        /// </summary>
        private uint _u_errorcode;

        /// <summary>
        /// IsRequired = true makes protobuf-net write tag 1 even when the value is 0, so the
        /// encoded reply always holds an explicit error code entry.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        private uint _u_diamond;

        /// <summary>
        /// With IsRequired = false and a DefaultValue of 0, protobuf-net skips writing u_diamond
        /// when it is 0. A reader gets 0 both for an explicit 0 and for a missing field, and cannot
        /// tell the two apart.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"u_diamond", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_diamond {
            get { return _u_diamond; }
            set { _u_diamond = value; }
        }
        private uint _u_herobagcapacity;

        /// <summary>
        /// Same skip rule as tag 2. A capacity of 0 is not written at all, while a capacity of 40
        /// is written as tag 3 followed by a one-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"u_herobagcapacity", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_herobagcapacity {
            get { return _u_herobagcapacity; }
            set { _u_herobagcapacity = value; }
        }
        private uint _u_herobagbuycount;

        /// <summary>
        /// TwosComplement encodes the uint as a plain varint without zigzag. For example, 300 is
        /// written as the two bytes 0xAC 0x02 after the tag-4 key.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"u_herobagbuycount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_herobagbuycount {
            get { return _u_herobagbuycount; }
            set { _u_herobagbuycount = value; }
        }
        /// <summary>
        /// Starts null. It holds any fields read from the wire whose tags this class does not
        /// declare, so they are written back out on re-serialization instead of being lost.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Delegates to protobuf-net's Extensible helper. With createIfMissing true it creates and
        /// stores the object on first use. With false it returns whatever exists, possibly null.
        /// The serializer calls this when it meets an undeclared tag and when it writes those
        /// stored fields back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄升级(多个英雄参与的升级，继承升级类型)
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroUpgradeLevel")]
    public partial class CMD_GS_C_HeroUpgradeLevel : IExtensible {
        /// <summary>
        /// Tag 1, required and ulong, so it is always written. A large 64-bit value can take up to
        /// ten varint bytes.
        /// </summary>
        private ulong _u_uniqueid;
        private uint _u_userid;
        /// <summary>
        /// Initialized to string.Empty, so the getter returns a non-null value on a fresh instance.
        /// The setter stores whatever it is given without checking, including null, which
        /// protobuf-net then leaves unwritten.
        /// </summary>
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// The list reference is readonly and has no setter. Callers add elements through the
        /// getter, and deserialization appends into this same list instance rather than replacing
        /// it.
        /// </summary>
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        /// <summary>
        /// Nothing in this class ties the length or order of u_itemcount to u_itemuid. Any index
        /// pairing between the two lists is left to whatever code builds or reads the message.
        /// </summary>
        private readonly List<uint> _u_itemcount = new List<uint>();
        private uint _u_upgradetype;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_uniqueid {
            get { return _u_uniqueid; }
            set { _u_uniqueid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Written as an unpacked repeated field: each element becomes its own tag-4 entry, so [5,
        /// 7] emits two tag-4 varints. An empty list emits nothing, so an empty list and an absent
        /// field read back the same.
        /// </summary>
        [ProtoMember(4, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            get { return _u_itemuid; }
        }

        /// <summary>
        /// Same unpacked encoding at tag 5, but with uint elements. Values above uint.MaxValue
        /// cannot be stored here, whereas the ulong list at tag 4 can hold them.
        /// </summary>
        [ProtoMember(5, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }

        /// <summary>
        /// Optional uint at tag 6. The value 0 is skipped on write and reads back as 0. This class
        /// does not interpret what the numbers mean.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"u_upgradetype", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_upgradetype {
            get { return _u_upgradetype; }
            set { _u_upgradetype = value; }
        }
        /// <summary>
        /// Same extension hook as in the other messages. Tags not declared above are kept here
        /// across a read/write round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄升级(多个英雄参与的升级，继承升级类型)
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroUpgradeLevel")]
    public partial class CMD_GS_S_HeroUpgradeLevel : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Starts null and stays null unless a reply sets it or a tag-2 message is read.
        /// </summary>
        private PublicMessage.msgHeroInfo _m_heroinfo;
        /// <summary>
        /// The tags here jump from 2 to 4. This class declares no tag 3, so a tag-3 field read from
        /// the wire lands in extensionObject rather than in any property.
        /// </summary>
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:升级材料扣除元素货币不足
        /// 1001:升级材料扣除游戏货币不足
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// DataFormat.Default for a message-typed member means a nested length-delimited message.
        /// Null is not written, and a reply read without tag 2 leaves the property null, so readers
        /// must check for null before dereferencing it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgHeroInfo m_heroinfo {
            get { return _m_heroinfo; }
            set { _m_heroinfo = value; }
        }
        /// <summary>
        /// 废弃，不用
        /// </summary>
        [ProtoMember(4, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            // Even though these lists are marked as unused, they are still serialized at tags 4
            // and 5 whenever they hold elements, and they are filled on read if the peer sends
            // those tags.
            get { return _u_itemuid; }
        }

        /// <summary>
        /// 废弃，不用
        /// </summary>
        [ProtoMember(5, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄升星
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroUpgradeStar")]
    public partial class CMD_GS_C_HeroUpgradeStar : IExtensible {
        private ulong _u_uniqueid;
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// This request carries three independent lists: hero uids at tag 4, item uids at tag 5 and
        /// counts at tag 6. The class enforces no relation among their lengths.
        /// </summary>
        private readonly List<ulong> _u_herouid = new List<ulong>();
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_uniqueid {
            get { return _u_uniqueid; }
            set { _u_uniqueid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Unpacked repeated ulong. Each entry is a separate tag-4 varint, and duplicates are kept
        /// as-is, since the list does no deduplication.
        /// </summary>
        [ProtoMember(4, Name = @"u_herouid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_herouid {
            get { return _u_herouid; }
        }

        [ProtoMember(5, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            get { return _u_itemuid; }
        }

        [ProtoMember(6, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }
        /// <summary>
        /// Extension hook as above. Unknown tags survive a round trip through this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄升星
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroUpgradeStar")]
    public partial class CMD_GS_S_HeroUpgradeStar : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Unlike the request lists, which hold ulong item uids, this reply's item list holds uint
        /// values, so the request and reply lists are not interchangeable without conversion.
        /// </summary>
        private readonly List<uint> _u_itemid = new List<uint>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:升星道具不足
        /// 1001:升基础星级道具不足
        /// 1002:元素材料不足
        /// 1003:回复晶石材料元素货币不足
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Unpacked repeated uint at tag 2. An empty list writes nothing and reads back as an empty
        /// list, not null, because the field initializer already created it.
        /// </summary>
        [ProtoMember(2, Name = @"u_itemid", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemid {
            get { return _u_itemid; }
        }

        /// <summary>
        /// Count list at tag 3. Like the requests, the class keeps no length match with u_itemid.
        /// </summary>
        [ProtoMember(3, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }

        /// <summary>
        /// Extension hook. This reply declares tags 1 to 3 only, so anything higher is stored here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄镀金
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroPlateGold")]
    public partial class CMD_GS_C_HeroPlateGold : IExtensible {
        private ulong _u_uniqueid;
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// Although marked as unused, these lists are still encoded at tags 4 and 5 if a caller
        /// adds elements. An untouched instance sends neither tag.
        /// </summary>
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;

        /// <summary>
        /// Required tag 1, written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_uniqueid {
            get { return _u_uniqueid; }
            set { _u_uniqueid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// 废弃，不用
        /// </summary>
        [ProtoMember(4, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            get { return _u_itemuid; }
        }

        /// <summary>
        /// 废弃，不用
        /// </summary>
        [ProtoMember(5, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }
        /// <summary>
        /// Extension hook, keeping undeclared tags of this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄镀金
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroPlateGold")]
    public partial class CMD_GS_S_HeroPlateGold : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Nested hero data for the reply. Null by default, and omitted from the output while it is
        /// null.
        /// </summary>
        private PublicMessage.msgHeroInfo _m_heroinfo;
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:英雄未达到最高等级
        /// 1001:英雄未达到最高星级
        /// 1002:扣除材料游戏货币不足
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Length-delimited nested message at tag 2. Its absence on read leaves the property null,
        /// so null checks are needed before use.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgHeroInfo m_heroinfo {
            get { return _m_heroinfo; }
            set { _m_heroinfo = value; }
        }
        /// <summary>
        /// Extension hook for this reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄吞噬
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroDevour")]
    public partial class CMD_GS_C_HeroDevour : IExtensible {
        private ulong _u_uniqueid;
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// Separate list of hero uids at tag 4, alongside the item uid and count lists at tags 5
        /// and 6. All three start empty and are appended to on read.
        /// </summary>
        private readonly List<ulong> _u_herouid = new List<ulong>();
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_uniqueid {
            get { return _u_uniqueid; }
            set { _u_uniqueid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Unpacked repeated ulong. Nothing here rejects a uid that equals u_uniqueid. Per the
        /// status codes of the matching reply, that case is reported through its error code rather
        /// than prevented by this class.
        /// </summary>
        [ProtoMember(4, Name = @"u_herouid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_herouid {
            get { return _u_herouid; }
        }

        [ProtoMember(5, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            get { return _u_itemuid; }
        }

        [ProtoMember(6, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }
        /// <summary>
        /// Extension hook for this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄吞噬
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroDevour")]
    public partial class CMD_GS_S_HeroDevour : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Null until set, and not serialized while null.
        /// </summary>
        private PublicMessage.msgHeroInfo _m_heroinfo;
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:自已不能吞噬自已
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Nested message at tag 2. Readers receive null whenever the sender left it unset.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgHeroInfo m_heroinfo {
            get { return _m_heroinfo; }
            set { _m_heroinfo = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄装备操作
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroEquipOperate")]
    public partial class CMD_GS_C_HeroEquipOperate : IExtensible {
        /// <summary>
        /// In this request, tag 1 is the required u_userid rather than a ulong uid, so it is always
        /// written, even when 0.
        /// </summary>
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// A single optional hero uid at tag 3. The value 0 is skipped on write and reads back as
        /// 0, so 0 cannot be told apart from unset.
        /// </summary>
        private ulong _u_herouid;
        private readonly List<ulong> _u_equipuid = new List<ulong>();
        private uint _u_operatetype;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"u_herouid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_herouid {
            get { return _u_herouid; }
            set { _u_herouid = value; }
        }
        /// <summary>
        /// A list of equipment uids at tag 4, written as one entry per element. An empty list sends
        /// no tag 4 at all.
        /// </summary>
        [ProtoMember(4, Name = @"u_equipuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_equipuid {
            get { return _u_equipuid; }
        }

        /// <summary>
        /// An optional uint at tag 5, with no meaning assigned in this class. The value 0 is the
        /// default and is never written, so a reader sees 0 whenever the sender left it unset.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"u_operatetype", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_operatetype {
            get { return _u_operatetype; }
            set { _u_operatetype = value; }
        }
        /// <summary>
        /// Extension hook for this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 装备回复
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroEquipOperate")]
    public partial class CMD_GS_S_HeroEquipOperate : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Nested hero data for the equipment reply, null until assigned.
        /// </summary>
        private PublicMessage.msgHeroInfo _m_heroinfo;
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:当前位置已经装备 1001:装备唯一id错误 1002:扣除金币不足 1003:已经装备
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Length-delimited message at tag 2. A null value is not written, and it reads back as
        /// null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgHeroInfo m_heroinfo {
            get { return _m_heroinfo; }
            set { _m_heroinfo = value; }
        }
        /// <summary>
        /// Extension hook for this reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄技能升级
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroSkillUpgrade")]
    public partial class CMD_GS_C_HeroSkillUpgrade : IExtensible {
        private ulong _u_uniqueid;
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        /// <summary>
        /// Backing field for the skill id, which uses wire tag 3 even though it is declared after
        /// the string.
        /// </summary>
        private uint _u_skillid;
        private readonly List<ulong> _u_itemuid = new List<ulong>();
        private readonly List<uint> _u_itemcount = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
        public ulong u_uniqueid {
            get { return _u_uniqueid; }
            set { _u_uniqueid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// The string uses tag 4 and u_skillid uses tag 3, so declaration order differs from tag
        /// order. The encoding follows the tag numbers alone: moving properties around changes
        /// nothing, but swapping the numbers would make a peer decode each value into the other
        /// field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        /// <summary>
        /// Optional uint at tag 3. The value 0 is skipped on write.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"u_skillid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_skillid {
            get { return _u_skillid; }
            set { _u_skillid = value; }
        }
        /// <summary>
        /// In this request the lists sit at tags 5 and 6, and tags 3 and 4 are taken by the skill
        /// id and the string.
        /// </summary>
        [ProtoMember(5, Name = @"u_itemuid", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> u_itemuid {
            get { return _u_itemuid; }
        }

        [ProtoMember(6, Name = @"u_itemcount", DataFormat = DataFormat.TwosComplement)]
        public List<uint> u_itemcount {
            get { return _u_itemcount; }
        }
        /// <summary>
        /// Extension hook for this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄技能升级回复
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroSkillUpgrade")]
    public partial class CMD_GS_S_HeroSkillUpgrade : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// A plain uint result field. It stays 0 unless set, and 0 is not written.
        /// </summary>
        private uint _u_skilllevel;
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:金币不足
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Optional at tag 2. A reader cannot distinguish a level of 0 from a reply that omitted
        /// the field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"u_skilllevel", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_skilllevel {
            get { return _u_skilllevel; }
            set { _u_skilllevel = value; }
        }
        /// <summary>
        /// Extension hook for this reply.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄符文操作
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_C_HeroRuneOperate")]
    public partial class CMD_GS_C_HeroRuneOperate : IExtensible {
        /// <summary>
        /// This request holds only scalar fields and no lists, with u_userid as required tag 1.
        /// </summary>
        private uint _u_userid;
        private string _s_dynamicpass = string.Empty;
        private ulong _u_herouid;
        /// <summary>
        /// Optional ulong at tag 4. The value 0 is skipped on write, like u_herouid at tag 3.
        /// </summary>
        private ulong _u_runeuid;
        private uint _u_operatetype;
        private uint _u_position;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = DataFormat.TwosComplement)]
        public uint u_userid {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string s_dynamicpass {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"u_herouid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_herouid {
            get { return _u_herouid; }
            set { _u_herouid = value; }
        }
        [ProtoMember(4, IsRequired = false, Name = @"u_runeuid", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong u_runeuid {
            get { return _u_runeuid; }
            set { _u_runeuid = value; }
        }
        /// <summary>
        /// Optional uint at tag 5, not interpreted in this class. The value 0 is never written and
        /// reads back as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"u_operatetype", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_operatetype {
            get { return _u_operatetype; }
            set { _u_operatetype = value; }
        }
        /// <summary>
        /// Optional uint at tag 6. A position of 0 is not sent and is indistinguishable from an
        /// unset position.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"u_position", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint u_position {
            get { return _u_position; }
            set { _u_position = value; }
        }
        /// <summary>
        /// Extension hook for this request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 英雄符文操作回复
    /// </summary>
    [Serializable, ProtoContract(Name = @"CMD_GS_S_HeroRuneOperate")]
    public partial class CMD_GS_S_HeroRuneOperate : IExtensible {
        private uint _u_errorcode;
        /// <summary>
        /// Nested hero data for the rune reply, null unless set.
        /// </summary>
        private PublicMessage.msgHeroInfo _m_heroinfo;
        private IExtension extensionObject;
        /// <summary>
        /// 状态码
        /// 0：成功
        /// 1000:金币不足
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = DataFormat.TwosComplement)]
        public uint u_errorcode {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Length-delimited message at tag 2. It is omitted while null, so readers must null-check
        /// it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"m_heroinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PublicMessage.msgHeroInfo m_heroinfo {
            get { return _m_heroinfo; }
            set { _m_heroinfo = value; }
        }
        /// <summary>
        /// Extension hook for this reply, keeping any tags beyond 1 and 2.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{

  /// <summary>
  /// Carries the user fields at tags 1 and 2, then three optional uint selectors. The same first
  /// two tags recur in CMD_GS_C_ExchangeItemReq, CMD_GS_C_QueryShopInfo, CMD_GS_C_RefreshShop and
  /// CMD_GS_C_BuyShopItem, so those two fields are encoded identically in each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_QueryGetActivityAwardReq")]
  public class CMD_GS_C_QueryGetActivityAwardReq : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is 0. With tag 1 and the varint
    /// wire type the key byte is (1 &lt;&lt; 3) | 0 = 0x08, so a u_userid of 0 goes out as 08 00
    /// and a u_userid of 300 as 08 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    /// <summary>
    /// The field starts as string.Empty to match the DefaultValue of "" below. protobuf-net skips a
    /// member equal to its DefaultValue, and a field absent from the input keeps its start value,
    /// so an empty string is neither sent nor lost. If the two disagreed, an omitted field would
    /// read back as the initializer while writing treated the attribute value as the default.
    /// </summary>
    private string _s_dynamicpass = string.Empty;
    /// <summary>
    /// Length-delimited under key 0x12 (tag 2, wire type 2), followed by the UTF-8 byte count and
    /// the bytes; a null assigned here is not written, so the receiver sees the empty start value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    /// <summary>
    /// Optional uint with DefaultValue 0: a zero is left off the wire entirely, so a receiver can't
    /// tell 0 from absent, and both read back as 0.
    /// </summary>
    private uint _u_activity_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_activity_id
    {
      get { return _u_activity_id; }
      set { _u_activity_id = value; }
    }
    /// <summary>
    /// u_main_index and u_sub_index follow the same zero-is-omitted rule at tags 4 and 5; nothing
    /// in this class checks their range.
    /// </summary>
    private uint _u_main_index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_main_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_main_index
    {
      get { return _u_main_index; }
      set { _u_main_index = value; }
    }
    private uint _u_sub_index;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_sub_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_sub_index
    {
      get { return _u_sub_index; }
      set { _u_sub_index = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class doesn't declare, so they are written
    /// back out when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member. Extensible.GetExtensionObject returns the stored extension and
    /// creates one in the field only when createIfMissing is true, so an instance that never met an
    /// unknown field keeps this null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds only a required u_errorcode, so even a 0 code is written, as 08 00; the meaning of each
  /// code is not defined here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_QueryGetActivityAwardAck")]
  public class CMD_GS_S_QueryGetActivityAwardAck : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Wraps one PublicMessage.msgMapAward at tag 1. Left null it is not written, and a receiver then
  /// gets null, so readers need to check m_award before use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_PopAwardNtf")]
  public class CMD_GS_S_PopAwardNtf : global::ProtoBuf.IExtensible
  {
    private PublicMessage.msgMapAward _m_award = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"m_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PublicMessage.msgMapAward m_award
    {
      get { return _m_award; }
      set { _m_award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs a PublicMessage.msgUserInfo with a 64-bit mask at tag 2. Either can be absent: user_info
  /// then reads as null and mask as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_UpdateUserInfoNtf")]
  public class CMD_GS_S_UpdateUserInfoNtf : global::ProtoBuf.IExtensible
  {
    private PublicMessage.msgUserInfo _user_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PublicMessage.msgUserInfo user_info
    {
      get { return _user_info; }
      set { _user_info = value; }
    }
    private ulong _mask;
    /// <summary>
    /// The mask travels as a plain varint, so small values take one byte, while a value with the
    /// top bit set takes ten bytes (64 bits in 7-bit groups).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong mask
    {
      get { return _mask; }
      set { _mask = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One entry of a type plus collect_info text; it is the element type of the collect_info lists
  /// in CMD_GS_S_UserColloctInfoNtf and CMD_GS_S_UserExtraDataNtf.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUserCollectInfo")]
  public class msgUserCollectInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing field has no initializer, so a new instance holds the enum's zero value. On
    /// write, protobuf-net skips the field only when it equals the DefaultValue member
    /// CollectType_Invalid, and the enum goes out as a varint of its integer value.
    /// </summary>
    private enumCollectType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(enumCollectType.CollectType_Invalid)]
    public enumCollectType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _collect_info = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"collect_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string collect_info
    {
      get { return _collect_info; }
      set { _collect_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Sends a list of msgUserCollectInfo under tag 1. Each element is written as its own
  /// length-delimited record repeating the same key, and an empty list writes nothing at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_UserColloctInfoNtf")]
  public class CMD_GS_S_UserColloctInfoNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and has no setter: protobuf-net fills it by adding to this instance
    /// during a read, and callers add entries rather than replacing the list. Merging into an
    /// object that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUserCollectInfo> _collect_info = new global::System.Collections.Generic.List<msgUserCollectInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"collect_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUserCollectInfo> collect_info
    {
      get { return _collect_info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Describes one goods entry with three optional uints, each omitted when 0. expired_time is
  /// 32-bit unsigned, so it cannot hold anything above 4294967295.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgTimeShopGoods")]
  public class msgTimeShopGoods : global::ProtoBuf.IExtensible
  {
    private uint _shop_goods_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shop_goods_id
    {
      get { return _shop_goods_id; }
      set { _shop_goods_id = value; }
    }
    private uint _expired_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expired_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint expired_time
    {
      get { return _expired_time; }
      set { _expired_time = value; }
    }
    private uint _shop_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shop_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint shop_index
    {
      get { return _shop_index; }
      set { _shop_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a repeated msgTimeShopGoods so the whole list fits in one optional field of another
  /// message. Because the wrapper is a reference, a sender can distinguish no list (null, not
  /// written) from an empty list (a zero-length record at the outer tag).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgTimeShopGoodsList")]
  public class msgTimeShopGoodsList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same readonly-list pattern as collect_info above: entries are added in place, and each one
    /// is written as a separate record keyed 0x0A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgTimeShopGoods> _goods_list = new global::System.Collections.Generic.List<msgTimeShopGoods>();
    [global::ProtoBuf.ProtoMember(1, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgTimeShopGoods> goods_list
    {
      get { return _goods_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Delivers a msgTimeShopGoodsList together with an is_refresh flag; shop_item reads as null when
  /// the sender left it unset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_NewTimeShopItemNtf")]
  public class CMD_GS_S_NewTimeShopItemNtf : global::ProtoBuf.IExtensible
  {
    private msgTimeShopGoodsList _shop_item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgTimeShopGoodsList shop_item
    {
      get { return _shop_item; }
      set { _shop_item = value; }
    }
    /// <summary>
    /// false equals the DefaultValue and is not sent, while true goes out as varint 1 under key
    /// 0x10 (tag 2 shifted left by 3), that is, 10 01.
    /// </summary>
    private bool _is_refresh;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_refresh
    {
      get { return _is_refresh; }
      set { _is_refresh = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Names one item by a 64-bit item_uid with a 32-bit count; it is the element type of
  /// CMD_GS_C_ExchangeItemReq.o_item_data. Either field equal to 0 is omitted and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"stItemData")]
  public class stItemData : global::ProtoBuf.IExtensible
  {
    private ulong _item_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong item_uid
    {
      get { return _item_uid; }
      set { _item_uid = value; }
    }
    private uint _item_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_count
    {
      get { return _item_count; }
      set { _item_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Besides the user fields, carries activity_id, u_index, a repeated stItemData list at tag 5 and
  /// u_count at tag 6. Nothing in the class relates u_count to the number of o_item_data entries,
  /// so the two are set and read independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_ExchangeItemReq")]
  public class CMD_GS_C_ExchangeItemReq : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private uint _activity_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private uint _u_index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_index
    {
      get { return _u_index; }
      set { _u_index = value; }
    }
    /// <summary>
    /// Readonly and filled in place like the other lists. Each stItemData is written as its own
    /// record under key 0x2A, and an empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<stItemData> _o_item_data = new global::System.Collections.Generic.List<stItemData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"o_item_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<stItemData> o_item_data
    {
      get { return _o_item_data; }
    }

    private uint _u_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_count
    {
      get { return _u_count; }
      set { _u_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A protobuf payload carries no type name, so this ack with code 5 serializes to the same bytes,
  /// 08 05, as CMD_GS_S_QueryGetActivityAwardAck. Whatever routes these messages has to tell them
  /// apart by other means.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_ExchangeItemAck")]
  public class CMD_GS_S_ExchangeItemAck : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Bundles several per-user collections in one message. For anything the sender left out, a
  /// receiver gets empty lists and an empty invite_code, and gets null for time_goods and
  /// goddess_buff.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_UserExtraDataNtf")]
  public class CMD_GS_S_UserExtraDataNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Optional nested list wrapper at tag 1; the null default means it is written only when a
    /// sender assigns one.
    /// </summary>
    private msgTimeShopGoodsList _time_goods = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time_goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgTimeShopGoodsList time_goods
    {
      get { return _time_goods; }
      set { _time_goods = value; }
    }
    private readonly global::System.Collections.Generic.List<msgUserCollectInfo> _collect_info = new global::System.Collections.Generic.List<msgUserCollectInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"collect_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUserCollectInfo> collect_info
    {
      get { return _collect_info; }
    }

    /// <summary>
    /// Same empty-string default pairing as s_dynamicpass, so an empty invite_code is not sent and
    /// still reads back as empty.
    /// </summary>
    private string _invite_code = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"invite_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string invite_code
    {
      get { return _invite_code; }
      set { _invite_code = value; }
    }
    /// <summary>
    /// friend_list, apply_list and black_list share one element type and are told apart only by
    /// tags 4, 5 and 6. Swapping their tag numbers would move entries between lists for any reader
    /// still using the old numbers.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgFriendInfo> _friend_list = new global::System.Collections.Generic.List<msgFriendInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgFriendInfo> friend_list
    {
      get { return _friend_list; }
    }

    private readonly global::System.Collections.Generic.List<msgFriendInfo> _apply_list = new global::System.Collections.Generic.List<msgFriendInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"apply_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgFriendInfo> apply_list
    {
      get { return _apply_list; }
    }

    private readonly global::System.Collections.Generic.List<msgFriendInfo> _black_list = new global::System.Collections.Generic.List<msgFriendInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"black_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgFriendInfo> black_list
    {
      get { return _black_list; }
    }

    /// <summary>
    /// Nested msgGoddessBuffList at tag 7, null by default and then not written.
    /// </summary>
    private msgGoddessBuffList _goddess_buff = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goddess_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgGoddessBuffList goddess_buff
    {
      get { return _goddess_buff; }
      set { _goddess_buff = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds one shop's state: a type, refresh counters, two repeated uint lists and three ulong
  /// fields. u_shopitemid and u_buycount are separate repeated fields, and nothing here makes their
  /// lengths equal or pairs their entries by index.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUserShopInfo")]
  public class msgUserShopInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_shoptype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_shoptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_shoptype
    {
      get { return _u_shoptype; }
      set { _u_shoptype = value; }
    }
    private uint _u_refreshcount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_refreshcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_refreshcount
    {
      get { return _u_refreshcount; }
      set { _u_refreshcount = value; }
    }
    /// <summary>
    /// Declared without IsPacked, so protobuf-net writes each uint under its own key: the list [3,
    /// 7] at tag 3 goes out as 18 03 18 07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_shopitemid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"u_shopitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_shopitemid
    {
      get { return _u_shopitemid; }
    }

    /// <summary>
    /// Same per-element encoding keyed 0x20 for tag 4; its count may differ from u_shopitemid's,
    /// since each list is filled separately.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_buycount = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_buycount
    {
      get { return _u_buycount; }
    }

    /// <summary>
    /// u_refreshtime, u_showtime and u_countrefreshtime are ulong varints, omitted when 0, so an
    /// unset value and a real 0 look the same to a receiver.
    /// </summary>
    private ulong _u_refreshtime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_refreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_refreshtime
    {
      get { return _u_refreshtime; }
      set { _u_refreshtime = value; }
    }
    private ulong _u_showtime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_showtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_showtime
    {
      get { return _u_showtime; }
      set { _u_showtime = value; }
    }
    /// <summary>
    /// The two refresh counters at tags 7 and 8 are independent of u_refreshcount at tag 2; no code
    /// here derives one from another.
    /// </summary>
    private uint _u_diamondrefreshcount;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_diamondrefreshcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamondrefreshcount
    {
      get { return _u_diamondrefreshcount; }
      set { _u_diamondrefreshcount = value; }
    }
    private uint _u_freerefreshcount;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_freerefreshcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_freerefreshcount
    {
      get { return _u_freerefreshcount; }
      set { _u_freerefreshcount = value; }
    }
    private ulong _u_countrefreshtime;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_countrefreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_countrefreshtime
    {
      get { return _u_countrefreshtime; }
      set { _u_countrefreshtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Asks for one shop by u_type at tag 3. A u_type of 0 equals the default and is not sent, so a
  /// receiver sees the same message whether the sender set 0 or left it alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_QueryShopInfo")]
  public class CMD_GS_C_QueryShopInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Answers with a required u_errorcode, an optional msgUserShopInfo and a u_diamond value.
  /// m_shopinfo stays null whenever the sender did not set it, so readers need to check it before
  /// touching its lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_S_QueryShopInfo")]
  public class CMD_GS_S_QueryShopInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private msgUserShopInfo _m_shopinfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_shopinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgUserShopInfo m_shopinfo
    {
      get { return _m_shopinfo; }
      set { _m_shopinfo = value; }
    }
    /// <summary>
    /// Optional uint at tag 3, omitted when 0, so a zero balance and an absent field both read as
    /// 0.
    /// </summary>
    private uint _u_diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Has the same three fields and tags as CMD_GS_C_QueryShopInfo, so equal values produce
  /// identical bytes; which request was meant has to be conveyed outside the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_RefreshShop")]
  public class CMD_GS_C_RefreshShop : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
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
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Requests u_count units of u_shopitemid for the user named at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_GS_C_BuyShopItem")]
  public class CMD_GS_C_BuyShopItem : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private uint _u_shopitemid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_shopitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_shopitemid
    {
      get { return _u_shopitemid; }
      set { _u_shopitemid = value; }
    }
    /// <summary>
    /// A u_count of 0 is not written and reads back as 0; this class puts no upper bound on it
    /// beyond the uint range.
    /// </summary>
    private uint _u_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_count
    {
      get { return _u_count; }
      set { _u_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006

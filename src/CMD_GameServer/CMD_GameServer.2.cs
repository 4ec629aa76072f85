/*
 * Protocol-buffer message contracts for protobuf-net, grouped in request and reply pairs for tower
 * rank, water-drop purchase and a family of dispatch-task operations. Each request here carries a
 * required u_userid at tag 1 and an optional s_dynamicpass string at tag 2, followed by the fields
 * for that operation. Each reply carries u_errorcode at tag 1, followed by its payload.
 * msgDispatchTaskInfo is the one record defined here that other messages embed, alone or in lists.
 * None of the classes has logic beyond field storage, so wire compatibility rests entirely on the
 * ProtoMember tag numbers and data formats.
 */
namespace CMD_GameServer {
  /// <summary>
  /// Reply with a numeric status and a list of msgTowerRank entries. Unlike the other replies in
  /// this namespace, its u_errorcode is optional rather than required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryTowerRank")]
  public class CMD_GS_S_QueryTowerRank : global::ProtoBuf.IExtensible {
    public CMD_GS_S_QueryTowerRank() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// Because this field is not required and carries DefaultValue 0, protobuf-net omits it when it
    /// is zero. A success reply with code 0 therefore puts no bytes for tag 1 on the wire, and the
    /// reader ends up with 0 either way. A code of 5 is written as key 0x08 followed by 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// The list is readonly and exposed through a getter only, so callers fill it with Add rather
    /// than by assignment. Each entry is written as a separate length-delimited sub-message under
    /// key 0x12. An empty list writes nothing. Deserializing into an existing instance appends to
    /// whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgTowerRank> _m_towerrank = new global::System.Collections.Generic.List<msgTowerRank>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_towerrank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgTowerRank> m_towerrank {
      get { return _m_towerrank; }
    }
    
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they can be
    /// written back out unchanged. The field stays null until something asks for the extension
    /// object with creation allowed.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that passes the backing field by reference to
    /// protobuf-net's Extensible helper. The helper allocates the extension store on demand only
    /// when createIfMissing is true. Every class in this namespace repeats this same pair of
    /// members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying a user id, the dynamicpass string and a count for the water-drop purchase.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_BuyWaterDrop")]
  public class CMD_GS_C_BuyWaterDrop : global::ProtoBuf.IExtensible {
    public CMD_GS_C_BuyWaterDrop() {}
    
    private uint _u_userid;
    /// <summary>
    /// IsRequired forces the serializer to write this field even when it is zero. User id 0 still
    /// costs two bytes on the wire: 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    /// <summary>
    /// Starts as the empty string so that it matches DefaultValue(""). A fresh instance therefore
    /// writes nothing for tag 2. A value such as "abc" is written as key 0x12, length 0x03, and
    /// then the three bytes.
    /// </summary>
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private uint _u_count;
    /// <summary>
    /// TwosComplement on a uint gives a plain varint. A count of 300 is written as key 0x18
    /// followed by 0xAC 0x02. A count of 0 equals the default and is omitted, so the reader cannot
    /// tell an explicit zero from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_count {
      get { return _u_count; }
      set { _u_count = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the water-drop purchase. ProtoContractAttribute and ProtoMemberAttribute are the same
  /// attributes as ProtoContract and ProtoMember, spelled out in full, so they have no effect on
  /// the encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_GS_S_BuyWaterDrop")]
  public class CMD_GS_S_BuyWaterDrop : global::ProtoBuf.IExtensible {
    public CMD_GS_S_BuyWaterDrop() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// Required here, so unlike in the tower-rank reply a zero code is still sent, as 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private uint _u_waterdrop;
    /// <summary>
    /// Optional water-drop amount. When it is zero it is left off the wire and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_waterdrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_waterdrop {
      get { return _u_waterdrop; }
      set { _u_waterdrop = value; }
    }
    private ulong _u_waterdroptime;
    /// <summary>
    /// A 64-bit varint at tag 3. Small values take one or two bytes, while values near the top of
    /// the ulong range take up to ten. Zero is omitted as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_waterdroptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_waterdroptime {
      get { return _u_waterdroptime; }
      set { _u_waterdroptime = value; }
    }
    private uint _u_diamond;
    /// <summary>
    /// Optional uint at tag 4. As with the other optional numbers, zero never appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Record for one dispatch task. It is embedded as a single message in the start and scroll
  /// replies, and as a repeated list in the query and refresh replies. Its tag numbers therefore
  /// fix the layout for all four of those replies at once.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"msgDispatchTaskInfo")]
  public class msgDispatchTaskInfo : global::ProtoBuf.IExtensible {
    public msgDispatchTaskInfo() {}
    
    private ulong _u_uniqueid;
    /// <summary>
    /// A 64-bit value at tag 1. Several requests below carry a ulong under this same name at tag 3,
    /// and the finish and cancel replies carry one at tags 7 and 2. Only the tag numbers tie a
    /// field to its place on the wire, so a match in name does not share any layout between these
    /// messages.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    private uint _u_taskid;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_taskid {
      get { return _u_taskid; }
      set { _u_taskid = value; }
    }
    private ulong _u_starttime;
    /// <summary>
    /// Optional ulong at tag 3. It is written only when it is non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_starttime {
      get { return _u_starttime; }
      set { _u_starttime = value; }
    }
    /// <summary>
    /// Repeated ulong with no IsPacked setting, so protobuf-net writes each element under its own
    /// key, 0x20. Two entries produce two separate key-and-varint pairs, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_herouid {
      get { return _u_herouid; }
    }
    
    /// <summary>
    /// Another repeated field, at tag 5. Nothing in this class ties its length to u_herouid or
    /// u_herolevel. Any pairing of these lists by index is left to whichever code fills and reads
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_heroid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_heroid {
      get { return _u_heroid; }
    }
    
    /// <summary>
    /// Repeated uint at tag 6, encoded one element per key in the same way as the lists above.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_herolevel = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"u_herolevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_herolevel {
      get { return _u_herolevel; }
    }
    
    private uint _u_heropower;
    /// <summary>
    /// Single optional uint at tag 7, omitted when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"u_heropower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_heropower {
      get { return _u_heropower; }
      set { _u_heropower = value; }
    }
    private uint _u_tasktype;
    /// <summary>
    /// Raw uint at tag 8. No enumeration or range check is applied here, so any 32-bit value
    /// round-trips unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"u_tasktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_tasktype {
      get { return _u_tasktype; }
      set { _u_tasktype = value; }
    }
    private uint _u_state;
    /// <summary>
    /// Raw uint at tag 9. Its default of 0 is omitted on the wire, so a reader sees 0 both for an
    /// explicit zero and for a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"u_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_state {
      get { return _u_state; }
      set { _u_state = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with only the two common fields: the required user id and the optional dynamicpass.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryDispatchInfo")]
  public class CMD_GS_C_QueryDispatchInfo : global::ProtoBuf.IExtensible {
    public CMD_GS_C_QueryDispatchInfo() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    /// <summary>
    /// Optional string at tag 2. It is left off the wire while it equals the empty default.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding a status and the list of dispatch task records.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryDispatchInfo")]
  public class CMD_GS_S_QueryDispatchInfo : global::ProtoBuf.IExtensible {
    public CMD_GS_S_QueryDispatchInfo() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// Always written, including zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Each msgDispatchTaskInfo is serialized as a nested length-delimited message under key 0x12.
    /// The refresh reply below uses the same tag and element type for its list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgDispatchTaskInfo> _m_dispatchinfo = new global::System.Collections.Generic.List<msgDispatchTaskInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"m_dispatchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgDispatchTaskInfo> m_dispatchinfo {
      get { return _m_dispatchinfo; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one u_uniqueid value and a list of ulong values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_DispatchStart")]
  public class CMD_GS_C_DispatchStart : global::ProtoBuf.IExtensible {
    public CMD_GS_C_DispatchStart() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_uniqueid;
    /// <summary>
    /// Optional ulong at tag 3. A value of 0 is not sent, so the receiver reads 0 for it.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// Repeated ulong at tag 4, written unpacked with one 0x20 key per element. This is the same
    /// tag and format as u_herouid in msgDispatchTaskInfo. The bytes of the list would read the
    /// same in either type, but the two messages are still separate contracts.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_herouid {
      get { return _u_herouid; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying a status and at most one msgDispatchTaskInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_DispatchStart")]
  public class CMD_GS_S_DispatchStart : global::ProtoBuf.IExtensible {
    public CMD_GS_S_DispatchStart() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// Required status, written even when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private msgDispatchTaskInfo _m_dispatchinfo;
    /// <summary>
    /// The default is null, and a null nested message is not written. When tag 2 is absent from the
    /// input, the property stays null after decoding, so readers must check for null before using
    /// it. A present value is written as a length-delimited sub-message under key 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"m_dispatchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(msgDispatchTaskInfo))]
    public msgDispatchTaskInfo m_dispatchinfo {
      get { return _m_dispatchinfo; }
      set { _m_dispatchinfo = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the common pair plus a single u_uniqueid at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_DispatchFinish")]
  public class CMD_GS_C_DispatchFinish : global::ProtoBuf.IExtensible {
    public CMD_GS_C_DispatchFinish() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_uniqueid;
    /// <summary>
    /// Optional ulong that is omitted when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with the widest payload in this group: a status, a msgMapAward, several user totals, a
  /// hero list, a ulong at tag 7 and two further uints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_DispatchFinish")]
  public class CMD_GS_S_DispatchFinish : global::ProtoBuf.IExtensible {
    public CMD_GS_S_DispatchFinish() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Nested message type taken from the PublicMessage namespace. It defaults to null, is omitted
    /// when null, and stays null after decoding if tag 2 is absent.
    /// </summary>
    private PublicMessage.msgMapAward _m_mapaward;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"m_mapaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PublicMessage.msgMapAward))]
    public PublicMessage.msgMapAward m_mapaward {
      get { return _m_mapaward; }
      set { _m_mapaward = value; }
    }
    private ulong _u_usergold;
    /// <summary>
    /// Declared as ulong, while u_userdiamond at tag 8 is a uint. Code copying these values into
    /// other fields must keep each width, or large values will be cut off.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_usergold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_usergold {
      get { return _u_usergold; }
      set { _u_usergold = value; }
    }
    private uint _u_userexp;
    /// <summary>
    /// Optional uint at tag 4. It is not sent when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"u_userexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userexp {
      get { return _u_userexp; }
      set { _u_userexp = value; }
    }
    private uint _u_userlevel;
    /// <summary>
    /// Optional uint at tag 5, with the same omit-on-zero rule.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"u_userlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userlevel {
      get { return _u_userlevel; }
      set { _u_userlevel = value; }
    }
    /// <summary>
    /// Readonly list of PublicMessage.msgHeroInfo at tag 6. Each entry is written as its own
    /// sub-message under key 0x32, and decoding into an existing instance appends to the entries
    /// already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo {
      get { return _m_heroinfo; }
    }
    
    private ulong _u_uniqueid;
    /// <summary>
    /// Sits at tag 7 here, although the finish request uses tag 3 for a field of the same name.
    /// Each class is encoded by its own tag numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    private uint _u_userdiamond;
    /// <summary>
    /// A 32-bit value at tag 8, in contrast with the 64-bit u_usergold above. Zero is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"u_userdiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userdiamond {
      get { return _u_userdiamond; }
      set { _u_userdiamond = value; }
    }
    private uint _u_bigwin;
    /// <summary>
    /// Optional uint at tag 9 with a default of 0. No other meaning is attached to it in this
    /// class.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"u_bigwin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_bigwin {
      get { return _u_bigwin; }
      set { _u_bigwin = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the common pair plus a ulong at tag 3, laid out like the finish and accelerate
  /// requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_DispatchCancel")]
  public class CMD_GS_C_DispatchCancel : global::ProtoBuf.IExtensible {
    public CMD_GS_C_DispatchCancel() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_uniqueid;
    /// <summary>
    /// Optional ulong. A value of 0 is not sent on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with a required status and an optional ulong at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_DispatchCancel")]
  public class CMD_GS_S_DispatchCancel : global::ProtoBuf.IExtensible {
    public CMD_GS_S_DispatchCancel() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private ulong _u_uniqueid;
    /// <summary>
    /// Omitted when it is zero, so a receiver cannot tell a zero value from a reply that left the
    /// field out.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the common pair plus a ulong item value at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_UseDispatchScroll")]
  public class CMD_GS_C_UseDispatchScroll : global::ProtoBuf.IExtensible {
    public CMD_GS_C_UseDispatchScroll() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_itemuid;
    /// <summary>
    /// Optional ulong at tag 3. It is written only when it is non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_itemuid {
      get { return _u_itemuid; }
      set { _u_itemuid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply combining a status, an optional nested task record and a ulong at tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_UseDispatchScroll")]
  public class CMD_GS_S_UseDispatchScroll : global::ProtoBuf.IExtensible {
    public CMD_GS_S_UseDispatchScroll() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private msgDispatchTaskInfo _m_dispatchinfo;
    /// <summary>
    /// Null by default and omitted when null. Readers must check for null before touching its
    /// fields.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"m_dispatchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(msgDispatchTaskInfo))]
    public msgDispatchTaskInfo m_dispatchinfo {
      get { return _m_dispatchinfo; }
      set { _m_dispatchinfo = value; }
    }
    private ulong _u_itemuid;
    /// <summary>
    /// Same name as the request field, and at the same tag 3 here, but it belongs to a separate
    /// contract.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_itemuid {
      get { return _u_itemuid; }
      set { _u_itemuid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying only the two common fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_RefreshDispatchTask")]
  public class CMD_GS_C_RefreshDispatchTask : global::ProtoBuf.IExtensible {
    public CMD_GS_C_RefreshDispatchTask() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with a status, a list of task records and a diamond count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_RefreshDispatchTask")]
  public class CMD_GS_S_RefreshDispatchTask : global::ProtoBuf.IExtensible {
    public CMD_GS_S_RefreshDispatchTask() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private readonly global::System.Collections.Generic.List<msgDispatchTaskInfo> _m_dispatchinfo = new global::System.Collections.Generic.List<msgDispatchTaskInfo>();
    /// <summary>
    /// Readonly list filled through Add. Each record is written as a nested message under key 0x12,
    /// and an empty list produces no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"m_dispatchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgDispatchTaskInfo> m_dispatchinfo {
      get { return _m_dispatchinfo; }
    }
    
    private uint _u_diamond;
    /// <summary>
    /// Optional uint at tag 3. It is omitted when it is zero, so a reply listing tasks but with no
    /// diamond value reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the common pair plus a ulong at tag 3, encoded exactly like the cancel and finish
  /// requests. Only the contract name tells these three apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_AccelerateDispatch")]
  public class CMD_GS_C_AccelerateDispatch : global::ProtoBuf.IExtensible {
    public CMD_GS_C_AccelerateDispatch() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_uniqueid;
    /// <summary>
    /// Optional ulong at tag 3. A value of 0 is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    
    /// <summary>
    /// Unknown-field store for this message. It follows the same lazy creation as in every other
    /// class in this namespace.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

/*
 * Declares protobuf-net message contracts for a game server; they hold field values and contain no
 * logic. Types whose contract names contain C_ begin with u_userid and s_dynamicpass. Those
 * containing S_ begin with a required u_errorcode. The msg-prefixed records are element types: two
 * of them fill the lists in CMD_GS_S_QueryCopyInfo, and PublicMessage types are embedded the same
 * way. Each property is bound to a fixed protobuf tag, and optional scalars are left off the wire
 * when they equal their default. Every type keeps an extension store, so undeclared fields survive
 * a read followed by a re-write.
 */
namespace CMD_GameServer
{
  /// <summary>
  /// Response holding a required status, an optional u_diamond and an optional 64-bit u_uniqueid.
  /// The wire format carries only tag numbers, not this contract name or the property names.
  /// Renaming a property is therefore invisible to the other side, while changing a tag number
  /// breaks compatibility with anything already built against it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_AccelerateDispatch")]
  public class CMD_GS_S_AccelerateDispatch : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No initializer is needed because the member is marked required, so protobuf-net writes it
    /// even when it is 0. A zero status still appears on the wire as 0x08 0x00: tag 1 with the
    /// varint wire type, then the value 0.
    /// </summary>
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// This optional field has a DefaultValue of 0, so protobuf-net skips it when the value is 0. A
    /// reader that finds it absent keeps this initializer, which makes 0 and "not sent"
    /// indistinguishable. For a value of 300 the output is key 0x10 (tag 2, varint) followed by
    /// 0xAC 0x02.
    /// </summary>
    private uint _u_diamond = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    /// <summary>
    /// TwosComplement on a ulong means plain varint encoding. Small values take one or two bytes,
    /// while any value with the top bit set takes the full ten bytes.
    /// </summary>
    private ulong _u_uniqueid = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    /// <summary>
    /// Holds protobuf fields this contract does not declare. GetExtensionObject creates the store
    /// on first use when createIfMissing is true. That lets a message read from a sender with extra
    /// fields be written back out without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying the two common caller fields plus a u_uniqueid and a u_state. The matching
  /// response below carries the same two values under tags 2 and 3 rather than 3 and 4. Code that
  /// copies between the two types must therefore go property by property, not tag by tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ModifyDispatchState")]
  public class CMD_GS_C_ModifyDispatchState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required like u_errorcode in the responses, so it is always serialized and a user id of 0 is
    /// still written.
    /// </summary>
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    /// <summary>
    /// Initialized to the empty string to match its DefaultValue(""). An empty value is therefore
    /// not written, and an absent field reads back as empty rather than null.
    /// </summary>
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private ulong _u_uniqueid = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    /// <summary>
    /// A bare uint whose values this code does not interpret. As with the other optional scalars, a
    /// value of 0 cannot be told apart from the field being left out.
    /// </summary>
    private uint _u_state = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_state
    {
      get { return _u_state; }
      set { _u_state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response echoing u_uniqueid and u_state after the required status. If the status is the only
  /// field set, the serialized message is just the two bytes for tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ModifyDispatchState")]
  public class CMD_GS_S_ModifyDispatchState : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Tag 2 here, while the request puts u_uniqueid at tag 3; only the property name is shared
    /// between the two contracts.
    /// </summary>
    private ulong _u_uniqueid = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    private uint _u_state = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_state
    {
      get { return _u_state; }
      set { _u_state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-chapter counters used as list items in CMD_GS_S_QueryCopyInfo. All three fields are
  /// optional, so an item whose counts are all 0 is written inside the parent as an empty nested
  /// message: key 0x12 followed by length 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgCopyChapterInfo")]
  public class msgCopyChapterInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_chapterid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_chapterid
    {
      get { return _u_chapterid; }
      set { _u_chapterid = value; }
    }
    /// <summary>
    /// No ceiling or relation to u_buycount is enforced here; any uint is carried as sent.
    /// </summary>
    private uint _u_fightcount = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_fightcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_fightcount
    {
      get { return _u_fightcount; }
      set { _u_fightcount = value; }
    }
    private uint _u_buycount = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_buycount
    {
      get { return _u_buycount; }
      set { _u_buycount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-map record pairing u_mapid with u_star, used as the element type of m_copymapinfo. An
  /// entry with u_mapid 0 looks the same on the wire as one whose id was never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgCopyMapInfo")]
  public class msgCopyMapInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_mapid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_mapid
    {
      get { return _u_mapid; }
      set { _u_mapid = value; }
    }
    private uint _u_star = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_star
    {
      get { return _u_star; }
      set { _u_star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request made only of the two common caller fields; it names no chapter or map.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryCopyInfo")]
  public class CMD_GS_C_QueryCopyInfo : global::ProtoBuf.IExtensible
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response combining a required status with two independent lists, one of chapter records and
  /// one of map records. Nothing here links a map entry to a chapter entry, so any such grouping
  /// must come from data outside these types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryCopyInfo")]
  public class CMD_GS_S_QueryCopyInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Read-only list with no setter, so protobuf-net adds decoded items into this existing
    /// instance. Merging into an object that already holds items appends to them rather than
    /// replacing them. Each element is written as its own length-delimited tag-2 entry, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyChapterInfo> _m_copychapterinfo = new global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyChapterInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_copychapterinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyChapterInfo> m_copychapterinfo
    {
      get { return _m_copychapterinfo; }
    }
  
    /// <summary>
    /// Same rules as the chapter list, under tag 3. The two lists can differ in length and either
    /// can be empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyMapInfo> _m_copymapinfo = new global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyMapInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"m_copymapinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CMD_GameServer.msgCopyMapInfo> m_copymapinfo
    {
      get { return _m_copymapinfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request naming a u_mapid and a list of hero ids alongside the two common caller fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_CopyFightStart")]
  public class CMD_GS_C_CopyFightStart : global::ProtoBuf.IExtensible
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
    private uint _u_mapid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_mapid
    {
      get { return _u_mapid; }
      set { _u_mapid = value; }
    }
    /// <summary>
    /// Repeated ulong without IsPacked, so each hero id is written as its own tag-4 key followed by
    /// a varint; three ids cost three keys. Order is preserved on the wire, and duplicates are
    /// neither removed nor rejected here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(4, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_herouid
    {
      get { return _u_herouid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response pairing the required status with a list of PublicMessage.msgHeroInfo entries, whose
  /// layout is defined in that namespace.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_CopyFightStart")]
  public class CMD_GS_S_CopyFightStart : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Filled by callers through Add because the property has no setter. Each hero is written as a
    /// separate length-delimited tag-2 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> m_heroinfo
    {
      get { return _m_heroinfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying a u_mapid, a list of doubles and a u_percent after the two common caller
  /// fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_CopyFightEnd")]
  public class CMD_GS_C_CopyFightEnd : global::ProtoBuf.IExtensible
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
    private uint _u_mapid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_mapid
    {
      get { return _u_mapid; }
      set { _u_mapid = value; }
    }
    /// <summary>
    /// The list holds bare values with no ids, so any link between an entry and a particular hero
    /// rests on list order alone. An empty list writes nothing and reads back as empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<double> _d_herohp = new global::System.Collections.Generic.List<double>();
    [global::ProtoBuf.ProtoMember(4, Name=@"d_herohp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<double> d_herohp
    {
      get { return _d_herohp; }
    }
  
    /// <summary>
    /// No range is enforced here; any uint, including values above 100, passes through unchanged. A
    /// value of 0 is not written.
    /// </summary>
    private uint _u_percent = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_percent
    {
      get { return _u_percent; }
      set { _u_percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response with nine fields after the required status: an optional nested award, several scalar
  /// totals and a hero list. Any subset of the optional fields may be absent, and absent scalars
  /// read as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_CopyFightEnd")]
  public class CMD_GS_S_CopyFightEnd : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// A plain uint, not a bool, so any value can be carried. This code gives no meaning to values
    /// other than the default 0.
    /// </summary>
    private uint _u_iswin = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_iswin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_iswin
    {
      get { return _u_iswin; }
      set { _u_iswin = value; }
    }
    /// <summary>
    /// Reference field defaulting to null. protobuf-net writes nothing for it while it is null, and
    /// a reader that finds tag 3 absent leaves it null, so consumers must check for null before
    /// use. When present it is written as a length-delimited nested message.
    /// </summary>
    private global::PublicMessage.msgMapAward _m_mapaward = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_mapaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::PublicMessage.msgMapAward))]
    public global::PublicMessage.msgMapAward m_mapaward
    {
      get { return _m_mapaward; }
      set { _m_mapaward = value; }
    }
    /// <summary>
    /// Declared as ulong, while u_userexp below is uint. Code that copies these values into other
    /// fields must respect the different widths.
    /// </summary>
    private ulong _u_usergold = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_usergold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_usergold
    {
      get { return _u_usergold; }
      set { _u_usergold = value; }
    }
    /// <summary>
    /// Values above uint.MaxValue cannot be carried in this field.
    /// </summary>
    private uint _u_userexp = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_userexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userexp
    {
      get { return _u_userexp; }
      set { _u_userexp = value; }
    }
    /// <summary>
    /// Same list handling as in CMD_GS_S_CopyFightStart, here under tag 6.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> m_heroinfo
    {
      get { return _m_heroinfo; }
    }
  
    /// <summary>
    /// Like the other optional scalars, 0 is omitted and reads back as 0.
    /// </summary>
    private uint _u_physicalpower = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_physicalpower
    {
      get { return _u_physicalpower; }
      set { _u_physicalpower = value; }
    }
    /// <summary>
    /// A 64-bit varint paired with u_physicalpower; no unit or epoch is fixed by this code.
    /// </summary>
    private ulong _u_physicalpowertime = default(ulong);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_physicalpowertime
    {
      get { return _u_physicalpowertime; }
      set { _u_physicalpowertime = value; }
    }
    /// <summary>
    /// Tag 9 is the highest tag in this contract; a new field needs an unused tag number.
    /// </summary>
    private uint _u_userlevel = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_userlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userlevel
    {
      get { return _u_userlevel; }
      set { _u_userlevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request naming a u_mapid and a u_sweepcount after the two common caller fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_CopySweep")]
  public class CMD_GS_C_CopySweep : global::ProtoBuf.IExtensible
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
    private uint _u_mapid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_mapid
    {
      get { return _u_mapid; }
      set { _u_mapid = value; }
    }
    /// <summary>
    /// A count of 0 is not written and reads back as 0. No upper limit is checked here.
    /// </summary>
    private uint _u_sweepcount = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_sweepcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_sweepcount
    {
      get { return _u_sweepcount; }
      set { _u_sweepcount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response whose award field is a list, unlike the single nullable award in
  /// CMD_GS_S_CopyFightEnd. It also repeats the u_physicalpower pair and a hero list under
  /// different tag numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_CopySweep")]
  public class CMD_GS_S_CopySweep : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Read-only list of nested award messages, each written as its own tag-2 entry. The number of
    /// entries is not tied to u_sweepcount by anything in this type.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgMapAward> _m_mapaward = new global::System.Collections.Generic.List<global::PublicMessage.msgMapAward>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_mapaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgMapAward> m_mapaward
    {
      get { return _m_mapaward; }
    }
  
    /// <summary>
    /// Tag 3 here, while CMD_GS_S_CopyFightEnd carries the same property name at tag 7.
    /// </summary>
    private uint _u_physicalpower = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_physicalpower
    {
      get { return _u_physicalpower; }
      set { _u_physicalpower = value; }
    }
    private ulong _u_physicalpowertime = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_physicalpowertime
    {
      get { return _u_physicalpowertime; }
      set { _u_physicalpowertime = value; }
    }
    /// <summary>
    /// Tag 5 here, tag 6 in CMD_GS_S_CopyFightEnd and tag 2 in CMD_GS_S_CopyFightStart, so the hero
    /// list is matched by type, not by tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> m_heroinfo
    {
      get { return _m_heroinfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying a u_chapterid and a u_buycount after the two common caller fields. Both are
  /// optional and read as 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_BuyCopyFight")]
  public class CMD_GS_C_BuyCopyFight : global::ProtoBuf.IExtensible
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
    private uint _u_chapterid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_chapterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_chapterid
    {
      get { return _u_chapterid; }
      set { _u_chapterid = value; }
    }
    private uint _u_buycount = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_buycount
    {
      get { return _u_buycount; }
      set { _u_buycount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response with the required status, an optional u_diamond and an optional u_addcount. As with
  /// all optional scalars here, a reader cannot tell a 0 from a field that was left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_BuyCopyFight")]
  public class CMD_GS_S_BuyCopyFight : global::ProtoBuf.IExtensible
  {
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private uint _u_diamond = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    private uint _u_addcount = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_addcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addcount
    {
      get { return _u_addcount; }
      set { _u_addcount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Record with four optional scalars and a list of uint ids. It has no required members, so a
  /// fully defaulted instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgKursaalInfo")]
  public class msgKursaalInfo : global::ProtoBuf.IExtensible
  {
    private uint _u_gamecoin = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_gamecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_gamecoin
    {
      get { return _u_gamecoin; }
      set { _u_gamecoin = value; }
    }
    /// <summary>
    /// A 64-bit varint; no unit or epoch is fixed by this code.
    /// </summary>
    private ulong _u_freeclawtime = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_freeclawtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_freeclawtime
    {
      get { return _u_freeclawtime; }
      set { _u_freeclawtime = value; }
    }
    private uint _u_clawcount = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_clawcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_clawcount
    {
      get { return _u_clawcount; }
      set { _u_clawcount = value; }
    }
    private uint _u_dollresetcount = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_dollresetcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_dollresetcount
    {
      get { return _u_dollresetcount; }
      set { _u_dollresetcount = value; }
    }
    /// <summary>
    /// Repeated uint written unpacked, one tag-5 key and varint per id. Order is kept, duplicates
    /// are allowed, and an empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_dollid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"u_dollid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_dollid
    {
      get { return _u_dollid; }
    }
  
    /// <summary>
    /// Same extension store as in the other contracts; it preserves undeclared tags across a read
    /// and re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

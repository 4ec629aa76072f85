/*
 * Defines protobuf-net wire contracts: plain data classes whose properties carry field numbers, so
 * ProtoBuf serialization can turn an instance into protobuf bytes and back. Every C class carries
 * a required user id at field 1 and every S class a required error code at field 1. Most C classes
 * have an S class with the same operation name. No class holds logic. The attributes decide which
 * fields are always written, which are skipped at their default, and how repeated lists are filled
 * on read. Each class keeps a lazily created extension object for fields it does not declare.
 */
namespace CMD_GameServer {
  #region Messages
  /// <summary>
  /// Reply with a required error code and an optional level. The contract Name feeds protobuf-net's
  /// schema naming only; the wire bytes carry field numbers, never type or property names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_EquipUpgrade")]
  public class CMD_GS_S_EquipUpgrade : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private uint _u_level;
    /// <summary>
    /// Required, so protobuf-net writes it even when it is 0. TwosComplement on a uint means a
    /// plain varint: 300 goes out as the two bytes 0xAC 0x02 after the field key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Optional with a DefaultValue of 0, so a level of 0 is left off the wire. A reader that finds
    /// no field 2 keeps the initial 0, which makes a sent 0 and a missing field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_level {
      get { return _u_level; }
      set { _u_level = value; }
    }
    /// <summary>
    /// Stays null until GetExtensionObject is asked to create it. It then holds fields this class
    /// does not declare, so they can be carried along when the object is written out again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member, reachable only through an IExtensible reference. The field is
    /// passed by ref so the helper can create the object and store it on first use when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with a required user id, an optional string and id, two repeated lists and a count.
  /// The tags 1 to 6 fix the wire layout, not the order in which the backing fields are declared,
  /// so reordering fields is harmless but renumbering a tag breaks peers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_EquipCompose")]
  public class CMD_GS_C_EquipCompose : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    /// <summary>
    /// Get-only and created with the object. Deserialization adds decoded entries to this same
    /// instance rather than swapping in a new list, so merging into an existing object appends to
    /// what is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// Nothing ties this list's length to u_itemuid. Any pairing by index (the count at position 2
    /// with the uid at position 2) rests on the code that fills and reads both lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_itemcount = new global::System.Collections.Generic.List<uint>();
    private uint _u_composecount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    /// <summary>
    /// Starts equal to its DefaultValue, so a new instance does not write field 2 until a different
    /// string is assigned.
    /// </summary>
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private uint _u_newequipid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_newequipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_newequipid {
      get { return _u_newequipid; }
      set { _u_newequipid = value; }
    }
    /// <summary>
    /// Repeated without IsPacked, so each entry goes out as its own tagged varint. An empty list
    /// writes nothing at all, which a reader cannot tell apart from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    /// <summary>
    /// Same encoding as u_itemuid but 32-bit. A uint count of 5 costs one byte plus its key per
    /// entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"u_itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemcount {
      get { return _u_itemcount; }
    }
  
    /// <summary>
    /// Optional and defaulting to 0, so a compose count of 0 is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_composecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_composecount {
      get { return _u_composecount; }
      set { _u_composecount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply whose new-equipment id and compose count sit at tags 3 and 4, while the request uses 3
  /// and 6 for properties of the same names. Only tags are matched on the wire, so each class must
  /// be read with its own type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_EquipCompose")]
  public class CMD_GS_S_EquipCompose : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> _m_iteminfo = new global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo>();
    private uint _u_newequipid;
    private uint _u_composecount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// DataFormat.Default on a list of a message type writes each msgItemInfo as its own
    /// length-prefixed nested message, one per entry, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> m_iteminfo {
      get { return _m_iteminfo; }
    }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_newequipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_newequipid {
      get { return _u_newequipid; }
      set { _u_newequipid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_composecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_composecount {
      get { return _u_composecount; }
      set { _u_composecount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with a user id, an optional string and one list of 64-bit uids at tag 3. It has no
  /// count list, so each uid stands for itself.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_EquipDecompose")]
  public class CMD_GS_C_EquipDecompose : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    /// <summary>
    /// Get-only like the other lists. A request with no uids encodes to just the user id and any
    /// non-default string.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_equipuid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"u_equipuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_equipuid {
      get { return _u_equipuid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags do not follow declaration order here: m_iteminfo is declared second but uses tag 4, while
  /// the two ulong values take tags 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_EquipDecompose")]
  public class CMD_GS_S_EquipDecompose : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> _m_iteminfo = new global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo>();
    private ulong _u_addgold;
    private ulong _u_usergold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// ulong varints take up to ten bytes; 1,000,000 needs three. A value of 0 is skipped because
    /// it matches the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_addgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_addgold {
      get { return _u_addgold; }
      set { _u_addgold = value; }
    }
    /// <summary>
    /// Same rule as u_addgold: 0 is not written, and an absent field reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_usergold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_usergold {
      get { return _u_usergold; }
      set { _u_usergold = value; }
    }
    /// <summary>
    /// Filled entry by entry on read. An empty list leaves no trace in the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> m_iteminfo {
      get { return _m_iteminfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with the same shape as the compose request's tags 1, 2, 4 and 5, but the uid and count
  /// lists sit at tags 3 and 4. The numbering is not shared between these classes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ItemSale")]
  public class CMD_GS_C_ItemSale : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    /// <summary>
    /// Parallel to _u_itemcount only by convention. Unequal lengths serialize without complaint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    private readonly global::System.Collections.Generic.List<uint> _u_itemcount = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    [global::ProtoBuf.ProtoMember(4, Name=@"u_itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemcount {
      get { return _u_itemcount; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a required error code and two 64-bit values and no lists. A message with error code
  /// 0 and both values 0 still carries field 1, because that field is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ItemSale")]
  public class CMD_GS_S_ItemSale : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private ulong _u_addgold;
    private ulong _u_usergold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_addgold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_addgold {
      get { return _u_addgold; }
      set { _u_addgold = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_usergold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_usergold {
      get { return _u_usergold; }
      set { _u_usergold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one repeated 64-bit uid list at tag 3 after the user id and optional string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_RuneDecompose")]
  public class CMD_GS_C_RuneDecompose : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with two optional 32-bit values at tags 2 and 3. Both are dropped from the bytes when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_RuneDecompose")]
  public class CMD_GS_S_RuneDecompose : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private uint _u_addrunechip;
    private uint _u_userrunechip;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_addrunechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_addrunechip {
      get { return _u_addrunechip; }
      set { _u_addrunechip = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_userrunechip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userrunechip {
      get { return _u_userrunechip; }
      set { _u_userrunechip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only request class here with no repeated field: a single 64-bit uid, a count and a hero id,
  /// each optional and each omitted at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_HeroChipCompose")]
  public class CMD_GS_C_HeroChipCompose : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    private ulong _u_itemuid;
    private uint _u_composecount;
    private uint _u_heroid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    /// <summary>
    /// Because 0 is the DefaultValue and is not written, a uid of 0 cannot be told apart from no
    /// uid on the receiving side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_itemuid {
      get { return _u_itemuid; }
      set { _u_itemuid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_composecount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_composecount {
      get { return _u_composecount; }
      set { _u_composecount = value; }
    }
    /// <summary>
    /// Tag 5, written only when nonzero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_heroid {
      get { return _u_heroid; }
      set { _u_heroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with an error code and a repeated list of msgHeroInfo nested messages at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_HeroChipCompose")]
  public class CMD_GS_S_HeroChipCompose : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    /// <summary>
    /// Created with the object. Deserialization appends each decoded msgHeroInfo to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> m_heroinfo {
      get { return _m_heroinfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request that pairs one 64-bit id at tag 3 with a repeated uid list at tag 4. The single id is
  /// optional and dropped at 0, while the list writes one entry per element.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_RuneUpgrade")]
  public class CMD_GS_C_RuneUpgrade : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    private ulong _u_uniqueid;
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    /// <summary>
    /// Optional ulong, so an id of 0 is never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with two optional uint results after the required error code. Values of 0 are omitted,
  /// so a reader sees 0 either way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_RuneUpgrade")]
  public class CMD_GS_S_RuneUpgrade : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    private uint _u_level;
    private uint _u_exp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_level {
      get { return _u_level; }
      set { _u_level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_exp {
      get { return _u_exp; }
      set { _u_exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Largest request here, using seven tags: the user id, the optional string, a count, two
  /// repeated lists, and two more optional uints at tags 6 and 7.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_DrawCard")]
  public class CMD_GS_C_DrawCard : global::ProtoBuf.IExtensible {
    private uint _u_userid;
    private uint _u_count;
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    private readonly global::System.Collections.Generic.List<uint> _u_itemcount = new global::System.Collections.Generic.List<uint>();
    private uint _u_isfree;
    private uint _u_pool;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    /// <summary>
    /// Optional count at tag 3, skipped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_count {
      get { return _u_count; }
      set { _u_count = value; }
    }
    /// <summary>
    /// Tags 4 and 5 for the uid and count lists. Their lengths are independent in this class as in
    /// the others.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    [global::ProtoBuf.ProtoMember(5, Name=@"u_itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemcount {
      get { return _u_itemcount; }
    }
  
    /// <summary>
    /// Plain uint rather than bool. Any nonzero value is written as a varint, and 0 is left off.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_isfree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_isfree {
      get { return _u_isfree; }
      set { _u_isfree = value; }
    }
    /// <summary>
    /// Tag 7 in this request. The reply class stores a property of the same name at tag 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"u_pool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_pool {
      get { return _u_pool; }
      set { _u_pool = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with nine tags, the most in this file. u_diamond is declared fourth but uses tag 2, and
  /// the lists fill tags 3, 4, 7 and 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_DrawCard")]
  public class CMD_GS_S_DrawCard : global::ProtoBuf.IExtensible {
    private uint _u_errorcode;
    /// <summary>
    /// Two separate nested-message lists, one of msgHeroInfo at tag 3 and one of msgItemInfo at tag
    /// 4. Either can be empty and then adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo>();
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> _m_iteminfo = new global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo>();
    private uint _u_diamond;
    /// <summary>
    /// Two optional ulong values at tags 5 and 6. Each is written only when nonzero, so 0 and
    /// absence read back the same.
    /// </summary>
    private ulong _u_freedrawherotime;
    private ulong _u_freedrawequiptime;
    /// <summary>
    /// The uid and count lists sit at tags 7 and 8 here, where the request used 4 and 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_itemuid = new global::System.Collections.Generic.List<ulong>();
    private readonly global::System.Collections.Generic.List<uint> _u_itemcount = new global::System.Collections.Generic.List<uint>();
    private uint _u_pool;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Optional uint at tag 2. A value of 0 is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgHeroInfo> m_heroinfo {
      get { return _m_heroinfo; }
    }
  
    [global::ProtoBuf.ProtoMember(4, Name=@"m_iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgItemInfo> m_iteminfo {
      get { return _m_iteminfo; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_freedrawherotime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_freedrawherotime {
      get { return _u_freedrawherotime; }
      set { _u_freedrawherotime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"u_freedrawequiptime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_freedrawequiptime {
      get { return _u_freedrawequiptime; }
      set { _u_freedrawequiptime = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"u_itemuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemuid {
      get { return _u_itemuid; }
    }
  
    [global::ProtoBuf.ProtoMember(8, Name=@"u_itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_itemcount {
      get { return _u_itemcount; }
    }
  
    /// <summary>
    /// Tag 9 here, unlike tag 7 for the request's u_pool. Matching is by tag only.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"u_pool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_pool {
      get { return _u_pool; }
      set { _u_pool = value; }
    }
    /// <summary>
    /// Same lazy extension pattern as the other classes. Unknown tags read into this reply are kept
    /// here rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  #endregion
}

/*
 * Declares the protobuf-net message contracts that a game server and its clients exchange for
 * maps, chapters, fights and hook awards. Each CMD_GS_C_ class carries a required user id at tag 1
 * and an optional string at tag 2. Each CMD_GS_S_ class carries a required error code at tag 1,
 * followed by payload fields. msgUserMapInfo and msgUserChapterInfo exist only as list elements
 * inside CMD_GS_S_QueryMapInfo. Several responses embed types from the PublicMessage namespace.
 * Every class is plain data with no methods besides the IExtensible hook, so it places no rule on
 * call order.
 */
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
namespace CMD_GameServer{
    /// <summary>
    /// One entry per map in a map-info response, keyed by u_mapid at tag 1. Tags 2 to 4 are
    /// optional and default to 0. On the receiving side, a value of 0 cannot be told apart from a
    /// field that was never sent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgUserMapInfo")]
    public class msgUserMapInfo : IExtensible
    {
      private uint _u_mapid;
      /// <summary>
      /// IsRequired = true makes protobuf-net write tag 1 even when the value is 0. A map id of 0
      /// therefore still produces the bytes 0x08 0x00, because the key byte is (1 &lt;&lt; 3) | 0 =
      /// 0x08, followed by varint 0.
      /// </summary>
      [ProtoMember(1, IsRequired = true, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
      public uint u_mapid
      {
        get { return _u_mapid; }
        set { _u_mapid = value; }
      }
      private uint _u_star = default(uint);
      /// <summary>
      /// The DefaultValue(0) attribute and the initializer must agree. protobuf-net skips writing
      /// the field when it equals the declared default, and the reader then keeps the initializer's
      /// value. For example, u_star = 0 writes nothing for tag 2, while u_star = 3 writes 0x10
      /// 0x03.
      /// </summary>
      [ProtoMember(2, IsRequired = false, Name=@"u_star", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_star
      {
        get { return _u_star; }
        set { _u_star = value; }
      }
      private uint _u_fightcount = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_fightcount", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_fightcount
      {
        get { return _u_fightcount; }
        set { _u_fightcount = value; }
      }
      private uint _u_buycount = default(uint);
      [ProtoMember(4, IsRequired = false, Name=@"u_buycount", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_buycount
      {
        get { return _u_buycount; }
        set { _u_buycount = value; }
      }
      /// <summary>
      /// Holds any fields whose tag numbers this class does not declare, so that such fields
      /// survive a read followed by a write. It stays null until GetExtensionObject is called with
      /// createIfMissing set to true.
      /// </summary>
      private IExtension extensionObject;
      /// <summary>
      /// This is an explicit interface implementation, so it is reachable only through an
      /// IExtensible reference. Passing the field by ref lets the library store a newly created
      /// extension object back into this instance.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// One entry per chapter in a map-info response. u_star10, u_star20 and u_star30 are three
    /// independent optional uints at tags 2, 3 and 4. Each one is left off the wire when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgUserChapterInfo")]
    public class msgUserChapterInfo : IExtensible
    {
      private uint _u_chapterid;
      [ProtoMember(1, IsRequired = true, Name=@"u_chapterid", DataFormat = DataFormat.TwosComplement)]
      public uint u_chapterid
      {
        get { return _u_chapterid; }
        set { _u_chapterid = value; }
      }
      private uint _u_star10 = default(uint);
      [ProtoMember(2, IsRequired = false, Name=@"u_star10", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_star10
      {
        get { return _u_star10; }
        set { _u_star10 = value; }
      }
      private uint _u_star20 = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_star20", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_star20
      {
        get { return _u_star20; }
        set { _u_star20 = value; }
      }
      private uint _u_star30 = default(uint);
      [ProtoMember(4, IsRequired = false, Name=@"u_star30", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_star30
      {
        get { return _u_star30; }
        set { _u_star30 = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Request shape shared by every CMD_GS_C_ class in this namespace: a user id that is always
    /// written, then a string that is omitted when empty.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_QueryMapInfo")]
    public class CMD_GS_C_QueryMapInfo : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      /// <summary>
      /// The string starts as string.Empty and its declared default is "". An empty value is
      /// therefore not written, and a message read without tag 2 yields "" rather than null.
      /// </summary>
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Response to the map-info query. u_errorcode is required, so a receiver always finds tag 1,
    /// even when the code is 0. The two lists carry the per-map and per-chapter entries.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_QueryMapInfo")]
    public class CMD_GS_S_QueryMapInfo : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      /// <summary>
      /// The list is readonly and exposed through a getter only. protobuf-net fills it by calling
      /// Add on this existing instance, so the property is never null. An empty list puts no bytes
      /// on the wire. Each element is written as its own length-delimited record under tag 2, in
      /// list order.
      /// </summary>
      private readonly List<msgUserMapInfo> _m_usermapinfo = new List<msgUserMapInfo>();
      [ProtoMember(2, Name=@"m_usermapinfo", DataFormat = DataFormat.Default)]
      public List<msgUserMapInfo> m_usermapinfo
      {
        get { return _m_usermapinfo; }
      }
      /// <summary>
      /// Chapter entries travel under tag 3, separately from map entries. The two lists are
      /// independent, and nothing in this class ties a chapter entry to particular maps.
      /// </summary>
      private readonly List<msgUserChapterInfo> _m_userchapterinfo = new List<msgUserChapterInfo>();
      [ProtoMember(3, Name=@"m_userchapterinfo", DataFormat = DataFormat.Default)]
      public List<msgUserChapterInfo> m_userchapterinfo
      {
        get { return _m_userchapterinfo; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Fight-start request: user id and string at tags 1 and 2, the map id at tag 3, and a list of
    /// 64-bit hero ids at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_MapFightStart")]
    public class CMD_GS_C_MapFightStart : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private uint _u_mapid = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_mapid
      {
        get { return _u_mapid; }
        set { _u_mapid = value; }
      }
      /// <summary>
      /// The list has no IsPacked setting, so each id is written as a separate key byte 0x20,
      /// because (4 &lt;&lt; 3) | 0 = 32, followed by its varint. Duplicates and their order are
      /// sent exactly as they appear in the list.
      /// </summary>
      private readonly List<ulong> _u_herouid = new List<ulong>();
      [ProtoMember(4, Name=@"u_herouid", DataFormat = DataFormat.TwosComplement)]
      public List<ulong> u_herouid
      {
        get { return _u_herouid; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Fight-start response: an error code, an optional uint, a list of hero records, and a 64-bit
    /// time-like value at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_MapFightStart")]
    public class CMD_GS_S_MapFightStart : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      private uint _u_physicalpower = default(uint);
      [ProtoMember(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_physicalpower
      {
        get { return _u_physicalpower; }
        set { _u_physicalpower = value; }
      }
      /// <summary>
      /// Elements are encoded by the PublicMessage.msgHeroInfo contract as length-delimited records
      /// under tag 3. The list cannot be replaced, only modified, because the property has no
      /// setter.
      /// </summary>
      private readonly List<PublicMessage.msgHeroInfo> _m_heroinfo = new List<PublicMessage.msgHeroInfo>();
      [ProtoMember(3, Name=@"m_heroinfo", DataFormat = DataFormat.Default)]
      public List<PublicMessage.msgHeroInfo> m_heroinfo
      {
        get { return _m_heroinfo; }
      }
      /// <summary>
      /// The value is a 64-bit ulong, not a uint like most fields here. Its varint encoding can
      /// take up to 10 bytes, and it is omitted when 0.
      /// </summary>
      private ulong _u_physicalpowertime = default(ulong);
      [ProtoMember(4, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(ulong))]
      public ulong u_physicalpowertime
      {
        get { return _u_physicalpowertime; }
        set { _u_physicalpowertime = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Fight-end request: user id, string, map id, and a repeated list of doubles at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_MapFightEnd")]
    public class CMD_GS_C_MapFightEnd : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private uint _u_mapid = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_mapid
      {
        get { return _u_mapid; }
        set { _u_mapid = value; }
      }
      /// <summary>
      /// Values are appended by the reader in the order they appear on the wire. An empty list
      /// sends nothing under tag 4.
      /// </summary>
      private readonly List<double> _d_herohp = new List<double>();
      [ProtoMember(4, Name=@"d_herohp", DataFormat = DataFormat.TwosComplement)]
      public List<double> d_herohp
      {
        get { return _d_herohp; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Fight-end response with seven tags. Only u_errorcode is always written. Scalars are omitted
    /// when 0, the award is omitted when null, and the hero list is omitted when empty.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_MapFightEnd")]
    public class CMD_GS_S_MapFightEnd : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      /// <summary>
      /// This flag is a uint, not a bool. A value of 0 is not written, and any nonzero value is
      /// carried as is.
      /// </summary>
      private uint _u_iswin = default(uint);
      [ProtoMember(2, IsRequired = false, Name=@"u_iswin", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_iswin
      {
        get { return _u_iswin; }
        set { _u_iswin = value; }
      }
      /// <summary>
      /// The field defaults to null, and DefaultValue(null) means an absent award is simply not
      /// written. A receiver reading a message without tag 3 gets null here, so code must test for
      /// null before touching members of m_mapaward.
      /// </summary>
      private PublicMessage.msgMapAward _m_mapaward = null;
      [ProtoMember(3, IsRequired = false, Name=@"m_mapaward", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public PublicMessage.msgMapAward m_mapaward
      {
        get { return _m_mapaward; }
        set { _m_mapaward = value; }
      }
      /// <summary>
      /// u_usergold is a 64-bit ulong, while u_userexp and u_userlevel are 32-bit uints. Copying
      /// gold into a uint variable would need a range check against uint.MaxValue.
      /// </summary>
      private ulong _u_usergold = default(ulong);
      [ProtoMember(4, IsRequired = false, Name=@"u_usergold", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(ulong))]
      public ulong u_usergold
      {
        get { return _u_usergold; }
        set { _u_usergold = value; }
      }
      private uint _u_userexp = default(uint);
      [ProtoMember(5, IsRequired = false, Name=@"u_userexp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_userexp
      {
        get { return _u_userexp; }
        set { _u_userexp = value; }
      }
      /// <summary>
      /// This list uses the same element contract as the fight-start response, here under tag 6. It
      /// is filled through Add, and the property has no setter.
      /// </summary>
      private readonly List<PublicMessage.msgHeroInfo> _m_heroinfo = new List<PublicMessage.msgHeroInfo>();
      [ProtoMember(6, Name=@"m_heroinfo", DataFormat = DataFormat.Default)]
      public List<PublicMessage.msgHeroInfo> m_heroinfo
      {
        get { return _m_heroinfo; }
      }
      private uint _u_userlevel = default(uint);
      [ProtoMember(7, IsRequired = false, Name=@"u_userlevel", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_userlevel
      {
        get { return _u_userlevel; }
        set { _u_userlevel = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Hook-start request: the common user id and string, plus the map id at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_MapHookStart")]
    public class CMD_GS_C_MapHookStart : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private uint _u_mapid = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_mapid
      {
        get { return _u_mapid; }
        set { _u_mapid = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Hook-start response: an error code plus a map id at tag 2. The map id is omitted from the
    /// bytes when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_MapHookStart")]
    public class CMD_GS_S_MapHookStart : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      private uint _u_mapid = default(uint);
      [ProtoMember(2, IsRequired = false, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_mapid
      {
        get { return _u_mapid; }
        set { _u_mapid = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Hook-award request: only the user id and string. The bytes are indistinguishable from those
    /// of any other two-field request here, so the receiver must choose the class by means outside
    /// the message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_MapHookAward")]
    public class CMD_GS_C_MapHookAward : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Hook-award response: two optional 64-bit time-like values at tags 2 and 3, and a nullable
    /// award record at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_MapHookAward")]
    public class CMD_GS_S_MapHookAward : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      private ulong _u_itemhooktime = default(ulong);
      [ProtoMember(2, IsRequired = false, Name=@"u_itemhooktime", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(ulong))]
      public ulong u_itemhooktime
      {
        get { return _u_itemhooktime; }
        set { _u_itemhooktime = value; }
      }
      private ulong _u_treasurehooktime = default(ulong);
      [ProtoMember(3, IsRequired = false, Name=@"u_treasurehooktime", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(ulong))]
      public ulong u_treasurehooktime
      {
        get { return _u_treasurehooktime; }
        set { _u_treasurehooktime = value; }
      }
      /// <summary>
      /// The award is null by default and omitted when null, so a response carrying only an error
      /// code leaves this property null after it is read.
      /// </summary>
      private PublicMessage.msgMapAward _m_mapaward = null;
      [ProtoMember(4, IsRequired = false, Name=@"m_mapaward", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public PublicMessage.msgMapAward m_mapaward
      {
        get { return _m_mapaward; }
        set { _m_mapaward = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Chapter-award request: chapter id at tag 3 and a single u_star value at tag 4. Both are
    /// optional and omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_ChapterAward")]
    public class CMD_GS_C_ChapterAward : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private uint _u_chapterid = default(uint);
      [ProtoMember(3, IsRequired = false, Name=@"u_chapterid", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_chapterid
      {
        get { return _u_chapterid; }
        set { _u_chapterid = value; }
      }
      private uint _u_star = default(uint);
      [ProtoMember(4, IsRequired = false, Name=@"u_star", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_star
      {
        get { return _u_star; }
        set { _u_star = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Chapter-award response: an error code plus an optional award record. The award is null
    /// whenever tag 2 is absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_ChapterAward")]
    public class CMD_GS_S_ChapterAward : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      private PublicMessage.msgMapAward _m_mapaward = null;
      [ProtoMember(2, IsRequired = false, Name=@"m_mapaward", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public PublicMessage.msgMapAward m_mapaward
      {
        get { return _m_mapaward; }
        set { _m_mapaward = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Extra-hook-award request. It has the same two-field layout as the other parameterless
    /// requests in this namespace.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_ExtraHookAward")]
    public class CMD_GS_C_ExtraHookAward : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Extra-hook-award response: an award record, a 64-bit time-like value, and a uint count. Each
    /// of these is optional and skipped when null or 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_S_ExtraHookAward")]
    public class CMD_GS_S_ExtraHookAward : IExtensible
    {
      private uint _u_errorcode;
      [ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
      public uint u_errorcode
      {
        get { return _u_errorcode; }
        set { _u_errorcode = value; }
      }
      private PublicMessage.msgMapAward _m_mapaward = null;
      [ProtoMember(2, IsRequired = false, Name=@"m_mapaward", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public PublicMessage.msgMapAward m_mapaward
      {
        get { return _m_mapaward; }
        set { _m_mapaward = value; }
      }
      private ulong _u_extrahooktime = default(ulong);
      [ProtoMember(3, IsRequired = false, Name=@"u_extrahooktime", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(ulong))]
      public ulong u_extrahooktime
      {
        get { return _u_extrahooktime; }
        set { _u_extrahooktime = value; }
      }
      private uint _u_extrahookawardcount = default(uint);
      [ProtoMember(4, IsRequired = false, Name=@"u_extrahookawardcount", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint u_extrahookawardcount
      {
        get { return _u_extrahookawardcount; }
        set { _u_extrahookawardcount = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Hook-info query request, with the same user id and string layout as the other request
    /// classes. An instance holding user id 5 and an empty string serializes to just 0x08 0x05.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CMD_GS_C_QueryHookInfo")]
    public class CMD_GS_C_QueryHookInfo : IExtensible
    {
      private uint _u_userid;
      [ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
      public uint u_userid
      {
        get { return _u_userid; }
        set { _u_userid = value; }
      }
      private string _s_dynamicpass = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string s_dynamicpass
      {
        get { return _s_dynamicpass; }
        set { _s_dynamicpass = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

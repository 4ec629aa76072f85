/*
 * Defines protobuf-net message contracts for player data: hero summaries nest in a user summary,
 * which nests in a detailed user record, plus a reward notification that carries an award object
 * and currency amounts. Each property is bound to a wire field number through ProtoMember, so the
 * numbers decide compatibility with the other side of the connection, not the C# names. Scalars
 * use varint encoding, while strings and nested objects are length-delimited. Each class also
 * keeps an extension object, so fields it does not recognise survive a read followed by a
 * re-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PublicMessage
{
  /// <summary>
  /// Compact per-hero record; in this file it appears on the wire only as an element of
  /// msgUserBriefInfo.hero_info.
  /// </summary>
  [Serializable, ProtoContract(Name=@"msgHeroBriefInfo")]
  public class msgHeroBriefInfo : IExtensible
  {
    /// <summary>
    /// Held as ulong so identifiers above the uint range fit; TwosComplement writes it as a plain
    /// varint, so 300 takes two bytes (0xAC 0x02) after the one-byte key 0x08 for field 1.
    /// </summary>
    private ulong _u_uniqueid;
    private uint _u_heroid;
    private uint _u_level;
    private IExtension extensionObject;

    public msgHeroBriefInfo() {}
    
    /// <summary>
    /// The DefaultValue equals the field's zero, so protobuf-net omits the field when it is zero
    /// and a reader treats a missing field as zero; zero and unset cannot be told apart.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"u_uniqueid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"u_heroid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_heroid
    {
      get { return _u_heroid; }
      set { _u_heroid = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"u_level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_level
    {
      get { return _u_level; }
      set { _u_level = value; }
    }
    /// <summary>
    /// protobuf-net calls this explicit interface member to store fields with unknown numbers; the
    /// extension object is created only when createIfMissing is true, so a message with no unknown
    /// fields allocates nothing.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// User summary with scalar profile values, a repeated list of hero records, and union name and
  /// id; field numbers 1 to 11 follow declaration order.
  /// </summary>
  [Serializable, ProtoContract(Name=@"msgUserBriefInfo")]
  public class msgUserBriefInfo : IExtensible
  {
    private uint _user_id;
    /// <summary>
    /// Starts as an empty string to match the DefaultValue on nick, so a new object reads as empty
    /// rather than null and an empty nick is not written.
    /// </summary>
    private string _nick = "";
    private uint _level;
    private uint _login_ts;
    private uint _logout_ts;
    private uint _fight_power;
    /// <summary>
    /// Readonly and exposed without a setter, so callers fill the list with Add instead of
    /// assigning a new one; deserialization adds each incoming hero to this existing list, so
    /// reading into an object that already holds heroes appends to them.
    /// </summary>
    private readonly List<msgHeroBriefInfo> _hero_info = new List<msgHeroBriefInfo>();
    private uint _head_id;
    private uint _head_frame_id;
    private string _s_unionname = "";
    private uint _u_unionid;
    private IExtension extensionObject;

    public msgUserBriefInfo() {}
    
    [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nick
    {
      get { return _nick; }
      set { _nick = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"login_ts", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint login_ts
    {
      get { return _login_ts; }
      set { _login_ts = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"logout_ts", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint logout_ts
    {
      get { return _logout_ts; }
      set { _logout_ts = value; }
    }
    [ProtoMember(6, IsRequired = false, Name=@"fight_power", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint fight_power
    {
      get { return _fight_power; }
      set { _fight_power = value; }
    }
    /// <summary>
    /// Has no DefaultValue: an empty list writes nothing, and each hero is written as its own
    /// length-delimited entry under field 7.
    /// </summary>
    [ProtoMember(7, Name=@"hero_info", DataFormat = DataFormat.Default)]
    public List<msgHeroBriefInfo> hero_info
    {
      get { return _hero_info; }
    }

    [ProtoMember(8, IsRequired = false, Name=@"head_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint head_id
    {
      get { return _head_id; }
      set { _head_id = value; }
    }
    [ProtoMember(9, IsRequired = false, Name=@"head_frame_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint head_frame_id
    {
      get { return _head_frame_id; }
      set { _head_frame_id = value; }
    }
    [ProtoMember(10, IsRequired = false, Name=@"s_unionname", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string s_unionname
    {
      get { return _s_unionname; }
      set { _s_unionname = value; }
    }
    [ProtoMember(11, IsRequired = false, Name=@"u_unionid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_unionid
    {
      get { return _u_unionid; }
      set { _u_unionid = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Embeds a whole msgUserBriefInfo as field 1 and adds region_id as field 2, so the brief
  /// record's encoded bytes nest inside this message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"msgUserDetailInfo")]
  public class msgUserDetailInfo : IExtensible
  {
    /// <summary>
    /// Null by default, so an unset base_info is left off the wire; a reader must check for null
    /// before using it.
    /// </summary>
    private msgUserBriefInfo _base_info = null;
    private uint _region_id;
    private IExtension extensionObject;

    public msgUserDetailInfo() {}
    
    [ProtoMember(1, IsRequired = false, Name=@"base_info", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(msgUserBriefInfo))]
    public msgUserBriefInfo base_info
    {
      get { return _base_info; }
      set { _base_info = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"region_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint region_id
    {
      get { return _region_id; }
      set { _region_id = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reward notification; any amount left at zero is omitted, so a receiver reads zero for each
  /// amount the sender left unset.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CMD_PB_S_CommonAwardNotify")]
  public class CMD_PB_S_CommonAwardNotify : IExtensible
  {
    /// <summary>
    /// Null by default, so a notification without an award omits field 1 and reads back with
    /// m_award null.
    /// </summary>
    private msgMapAward _m_award = null;
    private uint _u_unioncoin;
    private uint _u_contribution;
    /// <summary>
    /// u_gold is the only ulong amount in this message; u_unioncoin, u_contribution and u_diamond
    /// are uint and top out at 4294967295.
    /// </summary>
    private ulong _u_gold;
    private uint _u_diamond;
    private IExtension extensionObject;

    public CMD_PB_S_CommonAwardNotify() {}
    
    [ProtoMember(1, IsRequired = false, Name=@"m_award", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(msgMapAward))]
    public msgMapAward m_award
    {
      get { return _m_award; }
      set { _m_award = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"u_unioncoin", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_unioncoin
    {
      get { return _u_unioncoin; }
      set { _u_unioncoin = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"u_contribution", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_contribution
    {
      get { return _u_contribution; }
      set { _u_contribution = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"u_gold", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_gold
    {
      get { return _u_gold; }
      set { _u_gold = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"u_diamond", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

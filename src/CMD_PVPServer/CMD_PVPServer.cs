/*
 * Defines protobuf-net message contracts for the union list, create, join, member, sign, task,
 * boss and skill messages. Each class holds data only and has no behaviour beyond property access.
 * Every property carries a ProtoMember number that fixes its tag on the wire, so peers decode by
 * that number and the C# property name plays no part. Scalar fields start at their type's default
 * and are skipped on write while they still hold it. Collection fields are getter-only lists that
 * the serializer fills in place. No class shares state with another, and each keeps its own
 * extension object for fields it does not declare.
 */
namespace CMD_PVPServer
{
  /// <summary>
  /// Carries one repeated message field. Each msgUnionListInfo is written as its own
  /// length-delimited entry under tag 1 (key byte 0x0A). An empty list therefore puts nothing on
  /// the wire and decodes back to an empty list, not a null one. The System.Serializable attribute
  /// is for .NET runtime serialization and has no effect on the protobuf encoding.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionList")]
  [global::System.Serializable]
  public class CMD_PVP_S_UnionList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created at construction, so m_info is never null. Because there is no setter,
    /// the serializer adds decoded entries to this same list. Decoding into an instance that
    /// already holds entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUnionListInfo> _m_info = new global::System.Collections.Generic.List<msgUnionListInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"m_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUnionListInfo> m_info
    {
      get { return _m_info; }
    }
              
    /// <summary>
    /// Keeps fields read from the wire whose numbers this contract does not declare, so they
    /// survive a decode followed by a re-encode. It stays null until a caller asks for it with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by reference to protobuf-net's helper. The helper returns the stored
    /// object, or, when createIfMissing is true and none exists, creates one and writes it back
    /// into extensionObject so later calls get the same instance. Every class below repeats this
    /// pair in the same way.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field numbers 1 to 3 form the contract with the peer. Renumbering or reusing one makes an
  /// older decoder put the value into the wrong property or drop it into its extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_CreateUnion")]
  [global::System.Serializable]
  public class CMD_PVP_C_CreateUnion : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as an empty string rather than null. Because DefaultValue is also empty, a name left
    /// unchanged or cleared to "" is not written and decodes back to empty.
    /// </summary>
    private string _s_unionname = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"s_unionname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_unionname
    {
      get { return _s_unionname; }
      set { _s_unionname = value; }
    }
    private uint _u_iconid;
    /// <summary>
    /// TwosComplement on a uint gives a plain varint. For example, u_iconid = 300 becomes key 0x10
    /// (field 2, wire type 0) followed by 0xAC 0x02. A value of 0 is omitted entirely because it
    /// equals the declared default.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_iconid
    {
      get { return _u_iconid; }
      set { _u_iconid = value; }
    }
    private string _s_notice = "";
    /// <summary>
    /// A string field is length-delimited: key 0x1A (field 3, wire type 2), then the UTF-8 byte
    /// count as a varint, then the bytes. A five-character ASCII notice therefore takes seven bytes
    /// in all.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"s_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_notice
    {
      get { return _s_notice; }
      set { _s_notice = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has a single optional varint. Since 0 is the default and is never written, a message with
  /// u_unionid 0 encodes to zero bytes and cannot be told apart from one where the field was never
  /// set.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_JoinUnion")]
  [global::System.Serializable]
  public class CMD_PVP_C_JoinUnion : global::ProtoBuf.IExtensible
  {
    private uint _u_unionid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_unionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_unionid
    {
      get { return _u_unionid; }
      set { _u_unionid = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same shape as CMD_PVP_S_UnionList but holds msgUnionMember entries. The element type
  /// and tag 1 must match what the peer declares for this contract name, or the entries decode as
  /// unknown data.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryJoinList")]
  [global::System.Serializable]
  public class CMD_PVP_S_QueryJoinList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The same in-place filling rule as m_info applies here: callers add members to this list and
    /// cannot assign a new one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUnionMember> _m_member = new global::System.Collections.Generic.List<msgUnionMember>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"m_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUnionMember> m_member
    {
      get { return _m_member; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Protobuf bytes do not name their type, so a receiver must already know which class to decode
  /// into. With u_userid = 7 this message encodes as 08 07, exactly like CMD_PVP_C_JoinUnion with
  /// u_unionid = 7.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_QueryUserBrief")]
  [global::System.Serializable]
  public class CMD_PVP_C_QueryUserBrief : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a single nested message type from the PublicMessage namespace. When set, that message is
  /// written as a length-delimited sub-message under tag 1, with its own fields encoded inside the
  /// length prefix.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUserBrief")]
  [global::System.Serializable]
  public class CMD_PVP_S_QueryUserBrief : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts null, and DefaultValue(null) matches that. A reply with no user info writes nothing
    /// for field 1 and decodes with m_userinfo still null, so readers must null-check it before
    /// use.
    /// </summary>
    private PublicMessage.msgUserBriefInfo _m_userinfo = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"m_userinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PublicMessage.msgUserBriefInfo m_userinfo
    {
      get { return _m_userinfo; }
      set { _m_userinfo = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The two fields are independent varints and only non-zero ones are written. For example,
  /// {u_userid = 7, u_operate = 0} encodes as just 08 07, and the receiver sees u_operate as 0
  /// either way.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_JoinOperate")]
  [global::System.Serializable]
  public class CMD_PVP_C_JoinOperate : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private uint _u_operate;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_operate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_operate
    {
      get { return _u_operate; }
      set { _u_operate = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The first two fields use the same numbers and types as CMD_PVP_C_JoinOperate, so equal values
  /// encode to equal bytes for those fields. Field 3 adds an optional member message.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_JoinOperate")]
  [global::System.Serializable]
  public class CMD_PVP_S_JoinOperate : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private uint _u_operate;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_operate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_operate
    {
      get { return _u_operate; }
      set { _u_operate = value; }
    }
    /// <summary>
    /// Null unless assigned. When it is null, tag 3 is absent and the decoded object also holds
    /// null here.
    /// </summary>
    private msgUnionMember _m_member = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"m_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public msgUnionMember m_member
    {
      get { return _m_member; }
      set { _m_member = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two varint fields with no range check in this class. Any u_grade from 0 to 4294967295 encodes,
  /// in one to five bytes, except 0, which is not written.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_MemberOperate")]
  [global::System.Serializable]
  public class CMD_PVP_C_MemberOperate : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private uint _u_grade;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_grade
    {
      get { return _u_grade; }
      set { _u_grade = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same field numbers and types as CMD_PVP_C_MemberOperate, so both produce identical
  /// bytes for identical values. The contract name never appears on the wire, so the bytes alone
  /// cannot tell the two apart.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_MemberOperate")]
  [global::System.Serializable]
  public class CMD_PVP_S_MemberOperate : global::ProtoBuf.IExtensible
  {
    private uint _u_userid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private uint _u_grade;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_grade
    {
      get { return _u_grade; }
      set { _u_grade = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes two repeated uint fields with a scalar. The lists are not packed, so each element gets
  /// its own key byte. For example, u_signstate = [1, 0, 1] writes 08 01 08 00 08 01, six bytes.
  /// The zero is kept because list elements are never skipped as defaults.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QuerySignInfo")]
  [global::System.Serializable]
  public class CMD_PVP_S_QuerySignInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Element order is kept through encode and decode, so an index read on one side matches the
    /// index written on the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_signstate = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_signstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_signstate
    {
      get { return _u_signstate; }
    }
  
    /// <summary>
    /// Each element uses key byte 0x10 (field 2). The two lists may differ in length, and nothing
    /// in this class ties one to the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_signaward = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"u_signaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_signaward
    {
      get { return _u_signaward; }
    }
  
    /// <summary>
    /// Unlike the lists, this scalar has a setter and is omitted when it is 0.
    /// </summary>
    private uint _u_signprogress;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_signprogress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_signprogress
    {
      get { return _u_signprogress; }
      set { _u_signprogress = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional varint at tag 1. When u_signtype is 0 the message is empty on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionSign")]
  [global::System.Serializable]
  public class CMD_PVP_C_UnionSign : global::ProtoBuf.IExtensible
  {
    private uint _u_signtype;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_signtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_signtype
    {
      get { return _u_signtype; }
      set { _u_signtype = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the same u_signstate list at tag 1 as CMD_PVP_S_QuerySignInfo, but u_signprogress is
  /// at tag 2 here and at tag 3 there. Code that moves values between the two must map them by
  /// property, not by field number.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionSign")]
  [global::System.Serializable]
  public class CMD_PVP_S_UnionSign : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_signstate = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_signstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_signstate
    {
      get { return _u_signstate; }
    }
  
    private uint _u_signprogress;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_signprogress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_signprogress
    {
      get { return _u_signprogress; }
      set { _u_signprogress = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single varint at tag 1. Like the other single-uint messages here, it encodes to nothing when
  /// the value is 0.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_SignAward")]
  [global::System.Serializable]
  public class CMD_PVP_C_SignAward : global::ProtoBuf.IExtensible
  {
    private uint _u_progressaward;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_progressaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_progressaward
    {
      get { return _u_progressaward; }
      set { _u_progressaward = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The u_signaward list is at tag 1 here but at tag 2 in CMD_PVP_S_QuerySignInfo, so bytes from
  /// one class cannot be decoded as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_SignAward")]
  [global::System.Serializable]
  public class CMD_PVP_S_SignAward : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_signaward = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_signaward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_signaward
    {
      get { return _u_signaward; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated msgUnionTask field at tag 1. Each task is a separate length-delimited entry, and
  /// decoded entries are appended to the existing m_task list.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUnionTask")]
  [global::System.Serializable]
  public class CMD_PVP_S_QueryUnionTask : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<msgUnionTask> _m_task = new global::System.Collections.Generic.List<msgUnionTask>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"m_task", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUnionTask> m_task
    {
      get { return _m_task; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Several ids are sent as a repeated tag 1: [3, 8] encodes as 08 03 08 08. Duplicates stay as
  /// written, because a List does no de-duplication.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_SelectUnionTask")]
  [global::System.Serializable]
  public class CMD_PVP_C_SelectUnionTask : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_taskid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_taskid
    {
      get { return _u_taskid; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout and tag as CMD_PVP_C_SelectUnionTask, so an id list copied from one to the other
  /// encodes to the same bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_SelectUnionTask")]
  [global::System.Serializable]
  public class CMD_PVP_S_SelectUnionTask : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_taskid = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_taskid
    {
      get { return _u_taskid; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one u_taskid as a scalar at tag 1, unlike the list form in the select messages. Only a
  /// single id fits, and 0 is not written.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_AwardUnionTask")]
  [global::System.Serializable]
  public class CMD_PVP_C_AwardUnionTask : global::ProtoBuf.IExtensible
  {
    private uint _u_taskid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_taskid
    {
      get { return _u_taskid; }
      set { _u_taskid = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated uint at tag 1, written unpacked, with one key byte 0x08 per element and zeros kept.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_AwardUnionTask")]
  [global::System.Serializable]
  public class CMD_PVP_S_AwardUnionTask : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_awardstate = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_awardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_awardstate
    {
      get { return _u_awardstate; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The four fields are written in tag order 1 to 4. Protobuf readers accept fields in any order
  /// and skip absent ones, so a message holding only u_fightcount = 2 decodes as 20 02 with the
  /// other three left at default.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUnionBoss")]
  [global::System.Serializable]
  public class CMD_PVP_S_QueryUnionBoss : global::ProtoBuf.IExtensible
  {
    private uint _u_bossid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_bossid
    {
      get { return _u_bossid; }
      set { _u_bossid = value; }
    }
    /// <summary>
    /// A double of exactly 0 counts as the default and is left out. Any other value, including
    /// negative or fractional ones, is written.
    /// </summary>
    private double _d_lefthp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"d_lefthp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_lefthp
    {
      get { return _d_lefthp; }
      set { _d_lefthp = value; }
    }
    /// <summary>
    /// Repeated msgUnionBossRank entries at tag 3, each one length-delimited. Decoding appends them
    /// to this list in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUnionBossRank> _m_rank = new global::System.Collections.Generic.List<msgUnionBossRank>();
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"m_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUnionBossRank> m_rank
    {
      get { return _m_rank; }
    }
  
    private uint _u_fightcount;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"u_fightcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_fightcount
    {
      get { return _u_fightcount; }
      set { _u_fightcount = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Ids are 64-bit varints, so one at or above 2^63 takes the full ten bytes plus its key, while
  /// an id below 128 takes one byte.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionBossStart")]
  [global::System.Serializable]
  public class CMD_PVP_C_UnionBossStart : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ulong> _u_herouid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_herouid
    {
      get { return _u_herouid; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A repeated hero message from the PublicMessage namespace at tag 1, plus three scalars at tags
  /// 2 to 4. Each scalar is omitted when 0.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionBossStart")]
  [global::System.Serializable]
  public class CMD_PVP_S_UnionBossStart : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> _m_heroinfo = new global::System.Collections.Generic.List<PublicMessage.msgHeroInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PublicMessage.msgHeroInfo> m_heroinfo
    {
      get { return _m_heroinfo; }
    }
  
    private uint _u_physicalpower;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_physicalpower
    {
      get { return _u_physicalpower; }
      set { _u_physicalpower = value; }
    }
    /// <summary>
    /// A ulong varint at tag 3 (key 0x18), which can take up to ten bytes. No unit or epoch is set
    /// by this class; it stores whatever the sender assigned.
    /// </summary>
    private ulong _u_physicalpowertime;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_physicalpowertime
    {
      get { return _u_physicalpowertime; }
      set { _u_physicalpowertime = value; }
    }
    private uint _u_fightcount;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"u_fightcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_fightcount
    {
      get { return _u_fightcount; }
      set { _u_fightcount = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single double at tag 1. A d_damage of exactly 0 is not written, so the peer reads 0 either
  /// way.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UnionBossEnd")]
  [global::System.Serializable]
  public class CMD_PVP_C_UnionBossEnd : global::ProtoBuf.IExtensible
  {
    private double _d_damage;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"d_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_damage
    {
      get { return _d_damage; }
      set { _d_damage = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Also a single double at tag 1, so its bytes match those of CMD_PVP_C_UnionBossEnd for the same
  /// value. Only the receiver's chosen class decides which one they are read as.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_UnionBossEnd")]
  [global::System.Serializable]
  public class CMD_PVP_S_UnionBossEnd : global::ProtoBuf.IExtensible
  {
    private double _d_bosslefthp;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"d_bosslefthp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double d_bosslefthp
    {
      get { return _d_bosslefthp; }
      set { _d_bosslefthp = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An unpacked repeated uint at tag 1. Each level is written in list order, and a level of 0 is
  /// still sent as 08 00.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_S_QueryUnionSkill")]
  [global::System.Serializable]
  public class CMD_PVP_S_QueryUnionSkill : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _u_level = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_level
    {
      get { return _u_level; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single uint at tag 1. A u_skillid of 0 produces an empty message on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CMD_PVP_C_UpgradeUnionSkill")]
  [global::System.Serializable]
  public class CMD_PVP_C_UpgradeUnionSkill : global::ProtoBuf.IExtensible
  {
    private uint _u_skillid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"u_skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_skillid
    {
      get { return _u_skillid; }
      set { _u_skillid = value; }
    }
              
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

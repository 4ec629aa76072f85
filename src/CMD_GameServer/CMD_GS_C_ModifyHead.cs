/*
 * Carries a protobuf request with a required user id, an optional string and two optional unsigned
 * ids for head and frame, numbered 3 and 4. CMD_GS_S_ModifyHead uses the same two names as fields
 * 2 and 3, so values must be copied between them by name, not by field number.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ModifyHead")]
  public partial class CMD_GS_C_ModifyHead : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_ModifyHead() {}
    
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
    private uint _u_headid;
    /// <summary>
    /// Each of the two ids is omitted when 0, so a message that sets only u_headframe leaves
    /// u_headid absent on the wire, and it reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_headid
    {
      get { return _u_headid; }
      set { _u_headid = value; }
    }
    private uint _u_headframe;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_headframe
    {
      get { return _u_headframe; }
      set { _u_headframe = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries a protobuf request with a required user id, an optional string and an optional unsigned
 * count. The extension object keeps fields this contract does not list.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ExtendHeroBag")]
  public partial class CMD_GS_C_ExtendHeroBag : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_ExtendHeroBag() {}
    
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
    private uint _u_count;
    /// <summary>
    /// A count of 0 matches its DefaultValue and is omitted, so a reader cannot tell 0 from absent.
    /// Any nonzero count is sent under tag byte 0x18; for example, 5 becomes 18 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_count
    {
      get { return _u_count; }
      set { _u_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

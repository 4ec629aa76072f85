/*
 * Defines a protobuf request with a required user id and two optional strings, s_dynamicpass and
 * s_nickname, plus an extension slot for undeclared fields.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_ModifyNickname")]
  public partial class CMD_GS_C_ModifyNickname : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_ModifyNickname() {}
    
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
    private string _s_nickname = string.Empty;
    /// <summary>
    /// DataFormat.Default writes a string as a length-delimited UTF-8 value, here under tag byte
    /// 0x1A. An empty nickname equals the DefaultValue and is not sent at all, so empty and absent
    /// read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_nickname
    {
      get { return _s_nickname; }
      set { _s_nickname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

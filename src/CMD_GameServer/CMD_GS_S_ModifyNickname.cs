/*
 * Defines a protobuf response of a required unsigned error code, an optional nickname string and
 * an optional diamond count. The string defaults to empty and the count to 0, and either is left
 * out when it holds that default.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ModifyNickname")]
  public partial class CMD_GS_S_ModifyNickname : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_ModifyNickname() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private string _s_nickname = string.Empty;
    /// <summary>
    /// A nickname of "abc" is written as 12 03 61 62 63: the tag, the byte length, then the UTF-8
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_nickname
    {
      get { return _s_nickname; }
      set { _s_nickname = value; }
    }
    private uint _u_diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

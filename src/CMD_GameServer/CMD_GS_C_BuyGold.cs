/*
 * Carries a request as a protobuf message of three fields: a required unsigned user id, an
 * optional string and an optional unsigned type code. The extension slot keeps any fields this
 * contract does not declare.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_BuyGold")]
  public partial class CMD_GS_C_BuyGold : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_BuyGold() {}
    
    private uint _u_userid;
    /// <summary>
    /// IsRequired with no DefaultValue means the id is written even when it is 0. It goes out as
    /// tag byte 0x08 followed by a varint, so 300 costs three bytes in all (08 AC 02).
    /// </summary>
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
    private uint _u_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_type
    {
      get { return _u_type; }
      set { _u_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines a two-field protobuf request, a required unsigned user id and an optional string, plus
 * an extension slot that keeps unknown fields when a message is read and written back.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_BuyPhysical")]
  public partial class CMD_GS_C_BuyPhysical : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_BuyPhysical() {}
    
    private uint _u_userid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    /// <summary>
    /// Starts as an empty string, which equals its DefaultValue, so the field stays off the wire
    /// until a non-empty value is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string s_dynamicpass
    {
      get { return _s_dynamicpass; }
      set { _s_dynamicpass = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

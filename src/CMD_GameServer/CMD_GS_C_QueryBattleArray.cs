/*
 * Carries a protobuf request with only a required unsigned user id and an optional string.
 * CMD_GS_C_QueryHeroBag and CMD_GS_C_BuyPhysical use the same two fields under the same numbers,
 * so the bytes of any one also parse as the others.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryBattleArray")]
  public partial class CMD_GS_C_QueryBattleArray : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_QueryBattleArray() {}
    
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
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the extension store and creates it only when createIfMissing is true. Fields read
    /// from the wire that this contract does not declare are kept there.
    /// </summary>
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

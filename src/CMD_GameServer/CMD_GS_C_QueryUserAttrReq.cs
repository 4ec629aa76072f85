/*
 * Defines a protobuf request with a required user id, an optional string and an optional signed
 * attribute key. CMD_GS_S_QueryUserAttrAck carries an unsigned key under the same name.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryUserAttrReq")]
  public partial class CMD_GS_C_QueryUserAttrReq : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_QueryUserAttrReq() {}
    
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
    private int _n_attr_key;
    /// <summary>
    /// As a TwosComplement int, a negative key is sign-extended to 64 bits and written as a
    /// ten-byte varint. A key of 0 is omitted as the DefaultValue, and a key of 7 costs tag 0x18
    /// plus one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"n_attr_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int n_attr_key
    {
      get { return _n_attr_key; }
      set { _n_attr_key = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines a protobuf response of a required unsigned error code, an optional unsigned attribute
 * key and a repeated list of msgUserAttr key/value entries. The key here is a uint, while
 * CMD_GS_C_QueryUserAttrReq and each msgUserAttr use int.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryUserAttrAck")]
  public partial class CMD_GS_S_QueryUserAttrAck : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_QueryUserAttrAck() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private uint _n_attr_key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"n_attr_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint n_attr_key
    {
      get { return _n_attr_key; }
      set { _n_attr_key = value; }
    }
    /// <summary>
    /// Never null and filled in place. Each msgUserAttr goes out as a separate length-delimited
    /// field-3 entry, and an empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUserAttr> _o_attr_list = new global::System.Collections.Generic.List<msgUserAttr>();
    [global::ProtoBuf.ProtoMember(3, Name=@"o_attr_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUserAttr> o_attr_list
    {
      get { return _o_attr_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines a protobuf message carrying only a repeated list of msgUserAttr entries as field 1, the
 * same entry type that CMD_GS_S_QueryUserAttrAck sends as field 3.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_UserAttrChangeNtf")]
  public partial class CMD_GS_S_UserAttrChangeNtf : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_UserAttrChangeNtf() {}
    
    /// <summary>
    /// Readonly and never null, and an empty list serializes to no bytes at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<msgUserAttr> _o_attr_list = new global::System.Collections.Generic.List<msgUserAttr>();
    [global::ProtoBuf.ProtoMember(1, Name=@"o_attr_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<msgUserAttr> o_attr_list
    {
      get { return _o_attr_list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

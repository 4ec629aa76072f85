/*
 * Carries a protobuf message whose only declared content is a repeated list of 64-bit unsigned
 * ids, plus an extension slot for undeclared fields.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_UpdateHadMaterials")]
  public partial class CMD_GS_S_UpdateHadMaterials : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_UpdateHadMaterials() {}
    
    /// <summary>
    /// Not packed, so each id is its own field-1 varint entry of up to ten bytes. The readonly list
    /// is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _u_itemid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"u_itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> u_itemid
    {
      get { return _u_itemid; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Holds one key/value pair as a protobuf message: a required signed int key and an optional 64-bit
 * unsigned value. It is the element type of the lists in CMD_GS_S_QueryUserAttrAck and
 * CMD_GS_S_UserAttrChangeNtf.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserAttr")]
  public partial class msgUserAttr : global::ProtoBuf.IExtensible
  {
    public msgUserAttr() {}
    
    private int _attr_key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attr_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attr_key
    {
      get { return _attr_key; }
      set { _attr_key = value; }
    }
    private ulong _attr_value;
    /// <summary>
    /// A value of 0 is omitted as the DefaultValue, so a reader sees 0 either way. The key is
    /// always written because it is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong attr_value
    {
      get { return _attr_value; }
      set { _attr_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries a protobuf response of a required unsigned error code followed by optional head and
 * frame ids as fields 2 and 3. Each id is omitted when 0, and an extension slot keeps undeclared
 * fields.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_ModifyHead")]
  public partial class CMD_GS_S_ModifyHead : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_ModifyHead() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// With IsRequired, an error code of 0 is still written as the two bytes 08 00, so the field is
    /// always present on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private uint _u_headid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_headid
    {
      get { return _u_headid; }
      set { _u_headid = value; }
    }
    private uint _u_headframe;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_headframe
    {
      get { return _u_headframe; }
      set { _u_headframe = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

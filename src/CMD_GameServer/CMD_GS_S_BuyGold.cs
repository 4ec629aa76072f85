/*
 * Carries a protobuf response: a required unsigned error code, optional gold (64-bit) and diamond
 * counts, a repeated list of unsigned counts and an optional unsigned type. Each optional scalar
 * is skipped on the wire when it holds 0, while the error code is always written.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_BuyGold")]
  public partial class CMD_GS_S_BuyGold : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_BuyGold() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private ulong _u_gold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_gold
    {
      get { return _u_gold; }
      set { _u_gold = value; }
    }
    private uint _u_diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so it is never null. Callers fill it in
    /// place, and reading a message appends each value to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _u_buycount = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Without IsPacked, each element is written as its own field-4 entry, so [1, 2] becomes 20 01
    /// 20 02. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> u_buycount
    {
      get { return _u_buycount; }
    }
  
    private uint _u_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

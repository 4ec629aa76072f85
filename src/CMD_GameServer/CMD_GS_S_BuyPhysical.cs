/*
 * Defines a protobuf response of a required unsigned error code and four optional scalars: a
 * 32-bit u_physicalpower, a 64-bit u_physicalpowertime, a diamond count and a single buy count.
 * Every optional field is skipped when it equals 0.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_BuyPhysical")]
  public partial class CMD_GS_S_BuyPhysical : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_BuyPhysical() {}
    
    private uint _u_errorcode;
    /// <summary>
    /// Always written, even as 0, because IsRequired is set and no DefaultValue applies.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    private uint _u_physicalpower;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_physicalpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_physicalpower
    {
      get { return _u_physicalpower; }
      set { _u_physicalpower = value; }
    }
    private ulong _u_physicalpowertime;
    /// <summary>
    /// A ulong varint takes one byte per 7 bits of the value, rounded up. For example, 100000 needs
    /// 17 bits and so three bytes after tag 0x18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"u_physicalpowertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong u_physicalpowertime
    {
      get { return _u_physicalpowertime; }
      set { _u_physicalpowertime = value; }
    }
    private uint _u_diamond;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"u_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_diamond
    {
      get { return _u_diamond; }
      set { _u_diamond = value; }
    }
    private uint _u_buycount;
    /// <summary>
    /// Here u_buycount is a single uint at field 5, while CMD_GS_S_BuyGold sends a repeated list
    /// under the same name as field 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_buycount
    {
      get { return _u_buycount; }
      set { _u_buycount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries a protobuf request keyed by a required 64-bit unsigned id, with an optional user id and
 * an optional string after it. Unlike the other requests here, the user id is field 2 and is not
 * required.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_QueryHeroInfo")]
  public partial class CMD_GS_C_QueryHeroInfo : global::ProtoBuf.IExtensible
  {
    public CMD_GS_C_QueryHeroInfo() {}
    
    private ulong _u_uniqueid;
    /// <summary>
    /// A ulong varint takes one to ten bytes, and any id of 2^63 or more needs all ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong u_uniqueid
    {
      get { return _u_uniqueid; }
      set { _u_uniqueid = value; }
    }
    /// <summary>
    /// The explicit default(uint) initializer equals the DefaultValue, so a user id of 0 is not
    /// sent and reads back as 0.
    /// </summary>
    private uint _u_userid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_userid
    {
      get { return _u_userid; }
      set { _u_userid = value; }
    }
    private string _s_dynamicpass = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

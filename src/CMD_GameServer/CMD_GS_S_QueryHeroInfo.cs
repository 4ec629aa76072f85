/*
 * Carries a protobuf response of a required unsigned error code and an optional nested
 * PublicMessage.msgHeroInfo message, plus an extension slot.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryHeroInfo")]
  public partial class CMD_GS_S_QueryHeroInfo : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_QueryHeroInfo() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Null by default and then absent from the wire. Readers get null back when field 2 was not
    /// sent, so check it before reading hero data.
    /// </summary>
    private global::PublicMessage.msgHeroInfo _m_heroinfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_heroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PublicMessage.msgHeroInfo m_heroinfo
    {
      get { return _m_heroinfo; }
      set { _m_heroinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries a protobuf response of a required unsigned error code and an optional nested
 * PublicMessage.msgUserBattleArray message, plus an extension slot.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryBattleArray")]
  public partial class CMD_GS_S_QueryBattleArray : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_QueryBattleArray() {}
    
    private uint _u_errorcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint u_errorcode
    {
      get { return _u_errorcode; }
      set { _u_errorcode = value; }
    }
    /// <summary>
    /// Starts null, matching DefaultValue(null), and nothing is written for field 2 while it stays
    /// null. A reader then gets null back and must check before use. When set, it is written as a
    /// length-delimited submessage.
    /// </summary>
    private global::PublicMessage.msgUserBattleArray _m_userbattlearray = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_userbattlearray", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::PublicMessage.msgUserBattleArray m_userbattlearray
    {
      get { return _m_userbattlearray; }
      set { _m_userbattlearray = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines a protobuf response with no required field: an optional unsigned u_issendover value and
 * a repeated list of nested PublicMessage.msgBaseHeroInfo messages.
 */
namespace CMD_GameServer
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_QueryHeroBag")]
  public partial class CMD_GS_S_QueryHeroBag : global::ProtoBuf.IExtensible
  {
    public CMD_GS_S_QueryHeroBag() {}
    
    /// <summary>
    /// Omitted when 0, so a message with both fields empty serializes to zero bytes.
    /// </summary>
    private uint _u_issendover = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"u_issendover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint u_issendover
    {
      get { return _u_issendover; }
      set { _u_issendover = value; }
    }
    /// <summary>
    /// The readonly list is never null. Each element goes out as its own length-delimited field-2
    /// entry, and reading appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PublicMessage.msgBaseHeroInfo> _m_baseheroinfo = new global::System.Collections.Generic.List<global::PublicMessage.msgBaseHeroInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"m_baseheroinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PublicMessage.msgBaseHeroInfo> m_baseheroinfo
    {
      get { return _m_baseheroinfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Declares HEROGOLD, keyed by a required uint ID and holding a raw-byte name, a uint target_hero,
 * two string members and a uint lv_gold. It also declares HEROGOLD_ARRAY, which carries a list of
 * HEROGOLD under tag 1. Protobuf-net maps tags to these properties. Default values are skipped on
 * write, and unknown tags are kept in the extension object.
 */
namespace cylemex
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HEROGOLD")]
  public class HEROGOLD : global::ProtoBuf.IExtensible
  {
    public HEROGOLD() {}
    
    /// <summary>
    /// ID is required and written even when 0. Its capitalised name differs from the id members of
    /// the other contracts, but only tag 1 affects the binary form.
    /// </summary>
    private uint _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// name is held as raw bytes and never decoded here. Its default is null, and a null array is
    /// not written.
    /// </summary>
    private byte[] _name = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _target_hero = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint target_hero
    {
      get { return _target_hero; }
      set { _target_hero = value; }
    }
    /// <summary>
    /// These strings are stored as received and default to "", which is not written.
    /// </summary>
    private string _lv_ID = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv_ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lv_ID
    {
      get { return _lv_ID; }
      set { _lv_ID = value; }
    }
    private string _lv_num = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lv_num
    {
      get { return _lv_num; }
      set { _lv_num = value; }
    }
    private uint _lv_gold = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lv_gold
    {
      get { return _lv_gold; }
      set { _lv_gold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HEROGOLD_ARRAY")]
  public class HEROGOLD_ARRAY : global::ProtoBuf.IExtensible
  {
    public HEROGOLD_ARRAY() {}
    
    /// <summary>
    /// The readonly list is filled in place by the serializer, so existing items are kept and new
    /// ones are appended after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cylemex.HEROGOLD> _items = new global::System.Collections.Generic.List<global::cylemex.HEROGOLD>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::cylemex.HEROGOLD> items
    {
      get { return _items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Declares HEROEAT, a record keyed by a required int id that holds two string members, two uint
 * members and fourteen float members. It also declares HEROEAT_ARRAY, which carries a list of
 * HEROEAT under tag 1. A protobuf-net serializer matches wire tags to these properties, and the
 * property bodies only store and return values. Optional members equal to their defaults are
 * omitted on write and keep their initializers on read. Unknown tags are kept in the extension
 * object.
 */
namespace cylemex
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HEROEAT")]
  public class HEROEAT : global::ProtoBuf.IExtensible
  {
    public HEROEAT() {}
    
    /// <summary>
    /// Unlike HERO_INFO.id, this id is a signed int. It is always written because it is required,
    /// and a negative value would be encoded as a ten-byte varint because TwosComplement does not
    /// zigzag-encode.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// lv_ID and lv_num are plain strings that this class never parses, so any structure in their
    /// text is interpreted outside this contract. Both start as "", and "" is not written.
    /// </summary>
    private string _lv_ID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv_ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lv_ID
    {
      get { return _lv_ID; }
      set { _lv_ID = value; }
    }
    private string _lv_num = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lv_num
    {
      get { return _lv_num; }
      set { _lv_num = value; }
    }
    /// <summary>
    /// hero_num and lv_gold are uints that default to 0. A stored 0 is skipped on write and reads
    /// back as 0, so it cannot be told apart from a missing field.
    /// </summary>
    private uint _hero_num = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint hero_num
    {
      get { return _hero_num; }
      set { _hero_num = value; }
    }
    private uint _lv_gold = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lv_gold
    {
      get { return _lv_gold; }
      set { _lv_gold = value; }
    }
    /// <summary>
    /// Tags 6 to 19 are FixedSize floats whose name stems match, in the same order, the int members
    /// at tags 19 to 32 of HERO_INFO. Each nonzero value costs four data bytes plus its key. Keys
    /// are one byte up to tag 15, since (15 &lt;&lt; 3) | 5 = 125, and two bytes from tag 16, since
    /// (16 &lt;&lt; 3) | 5 = 133.
    /// </summary>
    private float _attack = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private float _mattck = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mattck", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float mattck
    {
      get { return _mattck; }
      set { _mattck = value; }
    }
    private float _def = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"def", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float def
    {
      get { return _def; }
      set { _def = value; }
    }
    private float _mdef = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mdef", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float mdef
    {
      get { return _mdef; }
      set { _mdef = value; }
    }
    private float _hp = default(float);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private float _speed = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private float _hit = default(float);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    private float _baoji = default(float);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baoji
    {
      get { return _baoji; }
      set { _baoji = value; }
    }
    private float _baojidm = default(float);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"baojidm", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baojidm
    {
      get { return _baojidm; }
      set { _baojidm = value; }
    }
    private float _shanbi = default(float);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"shanbi", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float shanbi
    {
      get { return _shanbi; }
      set { _shanbi = value; }
    }
    private float _xixue = default(float);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"xixue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float xixue
    {
      get { return _xixue; }
      set { _xixue = value; }
    }
    private float _zhenshidm = default(float);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"zhenshidm", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float zhenshidm
    {
      get { return _zhenshidm; }
      set { _zhenshidm = value; }
    }
    private float _energy = default(float);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    /// <summary>
    /// Tag 19 is the highest tag in HEROEAT, so a new member must take a number above it, or
    /// another unused one, to keep existing data decoding into the right properties.
    /// </summary>
    private float _baojidef = default(float);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"baojidef", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float baojidef
    {
      get { return _baojidef; }
      set { _baojidef = value; }
    }
    /// <summary>
    /// Unknown tags are stored here and created lazily through the explicit IExtensible method
    /// below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// HEROEAT_ARRAY holds the HEROEAT records as a repeated message field at tag 1, one
  /// length-prefixed element per list entry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HEROEAT_ARRAY")]
  public class HEROEAT_ARRAY : global::ProtoBuf.IExtensible
  {
    public HEROEAT_ARRAY() {}
    
    /// <summary>
    /// The list instance is fixed and filled in place, so deserializing into a non-empty object
    /// appends to it. Duplicate ids are not rejected.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::cylemex.HEROEAT> _items = new global::System.Collections.Generic.List<global::cylemex.HEROEAT>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::cylemex.HEROEAT> items
    {
      get { return _items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

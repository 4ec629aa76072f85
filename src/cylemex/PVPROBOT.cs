/*
 * Holds one PVPROBOT message for protobuf-net, which reads and writes its eight properties by tag
 * number, not by name. The required robotid is always written. Every other field is written only
 * when its value differs from the DefaultValue beside it. Fields arriving with tags this class
 * does not declare are kept in extensionObject, so they survive a read-then-write round trip.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVPROBOT")]
    public partial class PVPROBOT : global::ProtoBuf.IExtensible
    {
        public PVPROBOT() {}
        
        /// <summary>
        /// Required tag 1 with no initializer, so it starts at 0 and is still emitted at 0. For
        /// example, robotid = 300 is written as key 0x08 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        private uint _robotid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"robotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint robotid
        {
            get { return _robotid; }
            set { _robotid = value; }
        }
        private uint _teamicon = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint teamicon
        {
            get { return _teamicon; }
            set { _teamicon = value; }
        }
        private uint _teamframe = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint teamframe
        {
            get { return _teamframe; }
            set { _teamframe = value; }
        }
        /// <summary>
        /// Raw bytes rather than a string, so no text decoding happens here. A null array is not
        /// written. Otherwise tag 4 goes on the wire as key 0x22 ((4 &lt;&lt; 3) | 2), then a
        /// length prefix, then the bytes.
        /// </summary>
        private byte[] _robotname = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robotname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] robotname
        {
            get { return _robotname; }
            set { _robotname = value; }
        }
        private uint _robotlevel = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"robotlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint robotlevel
        {
            get { return _robotlevel; }
            set { _robotlevel = value; }
        }
        /// <summary>
        /// Starts as an empty string, which equals its DefaultValue, so nothing is written for it
        /// until a non-empty value is set.
        /// </summary>
        private string _robothero = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"robothero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string robothero
        {
            get { return _robothero; }
            set { _robothero = value; }
        }
        private uint _herolevel = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"herolevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint herolevel
        {
            get { return _herolevel; }
            set { _herolevel = value; }
        }
        private uint _capacity = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }
        /// <summary>
        /// Holds unknown fields. GetExtensionObject creates it lazily, and only when
        /// createIfMissing is true, so it can stay null for a message that had no extra tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

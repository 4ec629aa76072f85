/*
 * Defines the protobuf-net contracts for a nested settings record. GameSettingData holds login
 * strings, a region number and two audio switches, plus a list of UserLocalData entries. Each
 * UserLocalData holds its own lists of RecentFriendInfo, FunctionOpen and plain uint values. One
 * serialize call on a GameSettingData reaches every nested object through the list getters, so the
 * whole tree is written or read together. Each class keeps an extension object, so fields with
 * tags it does not declare are held on read and written back on the next save instead of being
 * lost. The numbers in ProtoMember, not the member names, identify each field in the stored bytes.
 */
using System.ComponentModel;
using PublicMessage;

namespace Ixnotia
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameSettingData")]
    public class GameSettingData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates the instance through this constructor and then fills only the
        /// fields present in the input, so every absent member keeps its field initializer.
        /// </summary>
        public GameSettingData() {}
        
        /// <summary>
        /// The initializer and DefaultValue are both "", so an empty Account is not written and a
        /// record without tag 1 reads back as "" rather than null.
        /// </summary>
        private string _Account = "";
        /// <summary>
        /// A string under tag 1 is written as key byte (1 &lt;&lt; 3) | 2 = 0x0A, then the UTF-8
        /// byte length, then the bytes; "ab" becomes 0A 02 61 62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        /// <summary>
        /// Stored the same way as Account, as an ordinary length-prefixed string under tag 2, and
        /// left out entirely while empty.
        /// </summary>
        private string _Password = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private int _serverRegion = default(int);
        /// <summary>
        /// TwosComplement means a plain varint: serverRegion = 300 is written as key 0x18 ((3
        /// &lt;&lt; 3) | 0) followed by AC 02, three bytes in all, while 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverRegion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverRegion
        {
            get { return _serverRegion; }
            set { _serverRegion = value; }
        }
        /// <summary>
        /// This is an int, while UserLocalData.acountid is a uint, so matching a UserLocalData
        /// entry against this value in C# needs a cast on one side.
        /// </summary>
        private int _acountid = default(int);
        /// <summary>
        /// As a TwosComplement int, any negative value is sign-extended to 64 bits and takes the
        /// full ten-byte varint, whereas small positive values take one or two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"acountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int acountid
        {
            get { return _acountid; }
            set { _acountid = value; }
        }
        /// <summary>
        /// Kept under tag 10 and, like the other strings here, omitted while it equals "".
        /// </summary>
        private string _dynamicpass = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string dynamicpass
        {
            get { return _dynamicpass; }
            set { _dynamicpass = value; }
        }
        private bool _IsVisitor = default(bool);
        /// <summary>
        /// A protobuf reader matches each field by its tag, not by position, so declaring IsVisitor
        /// (tag 13) ahead of tags 11 and 12 does not change how stored records load.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"IsVisitor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool IsVisitor
        {
            get { return _IsVisitor; }
            set { _IsVisitor = value; }
        }
        /// <summary>
        /// false equals the DefaultValue and is not written, so a record with music off carries no
        /// bytes for it; true costs two bytes, key 0x58 ((11 &lt;&lt; 3) | 0) then 0x01.
        /// </summary>
        private bool _EnableMusic = default(bool);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"EnableMusic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool EnableMusic
        {
            get { return _EnableMusic; }
            set { _EnableMusic = value; }
        }
        /// <summary>
        /// Same rule as EnableMusic under tag 12: true is written as 60 01, and false is not
        /// written.
        /// </summary>
        private bool _EnableAudio = default(bool);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"EnableAudio", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool EnableAudio
        {
            get { return _EnableAudio; }
            set { _EnableAudio = value; }
        }

        /// <summary>
        /// The list is created once and exposed without a setter, so it is never null. protobuf-net
        /// fills it by calling Add on the getter's result. Loading into an instance that already
        /// has entries adds to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UserLocalData> _userLocalData = new global::System.Collections.Generic.List<UserLocalData>();
        /// <summary>
        /// Each entry is written as its own length-delimited nested message. Tag 21 gives key (21
        /// &lt;&lt; 3) | 2 = 170, which no longer fits in seven bits, so every entry's key takes
        /// two bytes, AA 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name=@"userLocalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UserLocalData> userLocalData
        {
            get { return _userLocalData; }
        }

        /// <summary>
        /// Stays null until protobuf-net meets a tag this class does not declare, or until a caller
        /// asks with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The explicit interface implementation keeps this hook off the public surface. The
        /// library helper allocates the store into the ref field only when createIfMissing is true;
        /// otherwise it returns whatever is already there, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nothing here keeps acountid unique, so the enclosing list can hold several entries with the
    /// same account number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserLocalData")]
    public class UserLocalData : global::ProtoBuf.IExtensible
    {
        public UserLocalData() {}

        private uint _acountid = default(uint);
        /// <summary>
        /// A uint under TwosComplement is a varint of one to five bytes; 4294967295 takes all five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"acountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint acountid
        {
            get { return _acountid; }
            set { _acountid = value; }
        }
        
        private readonly global::System.Collections.Generic.List<RecentFriendInfo> _RecentFriends = new global::System.Collections.Generic.List<RecentFriendInfo>();
        /// <summary>
        /// Tag 16 is the first tag needing a two-byte key: (16 &lt;&lt; 3) | 2 = 130, written 82 01
        /// before each RecentFriendInfo entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name=@"RecentFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RecentFriendInfo> RecentFriends
        {
            get { return _RecentFriends; }
        }

        private uint _SweepExpOverflowAlert = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"SweepExpOverflowAlert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint SweepExpOverflowAlert
        {
            get { return _SweepExpOverflowAlert; }
            set { _SweepExpOverflowAlert = value; }
        }
        /// <summary>
        /// As a ulong varint, this can take up to ten bytes, and zero is not written.
        /// </summary>
        private ulong _CloseExpOverflowAlertTime = default(ulong);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"CloseExpOverflowAlertTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong CloseExpOverflowAlertTime
        {
            get { return _CloseExpOverflowAlertTime; }
            set { _CloseExpOverflowAlertTime = value; }
        }

        private readonly global::System.Collections.Generic.List<uint> _LockAnimation_1 = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// The list is not marked IsPacked, so every element gets its own key. Under tag 17, the
        /// list [5, 300] is written as 88 01 05 88 01 AC 02, seven bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name=@"LockAnimation_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> LockAnimation_1
        {
            get { return _LockAnimation_1; }
        }

        /// <summary>
        /// A separate list with the same encoding under tag 18. Neither list is checked for
        /// duplicates or kept sorted, and the two are never compared with each other here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _LockAnimation_2 = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(18, Name=@"LockAnimation_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> LockAnimation_2
        {
            get { return _LockAnimation_2; }
        }

        private readonly global::System.Collections.Generic.List<uint> _ChapterFinishAni = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Same unpacked uint-list encoding as the LockAnimation lists, with key bytes 98 01 for
        /// tag 19.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, Name = @"ChapterFinishAni", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> ChapterFinishAni
        {
            get { return _ChapterFinishAni; }
        }

        private readonly global::System.Collections.Generic.List<uint> _WorldUnlockAni = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Same encoding again under tag 20, key A0 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name = @"WorldUnlockAni", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> WorldUnlockAni
        {
            get { return _WorldUnlockAni; }
        }

        private readonly global::System.Collections.Generic.List<FunctionOpen> _FunctionOpenAni = new global::System.Collections.Generic.List<FunctionOpen>();
        /// <summary>
        /// Reuses tag 21, which GameSettingData also uses for userLocalData. This does not clash,
        /// because each message type numbers its own fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name=@"FunctionOpenAni", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FunctionOpen> FunctionOpenAni
        {
            get { return _FunctionOpenAni; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This class declares no constructor, so protobuf-net uses the implicit parameterless one, and
    /// both members start at their initializers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecentFriendInfo")]
    public class RecentFriendInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// null matches the DefaultValue, so a null friendInfo is not written, and an entry loaded
        /// without tag 1 leaves this null; readers must check before using it.
        /// </summary>
        private CMD_GameServer.msgFriendInfo _friendInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CMD_GameServer.msgFriendInfo friendInfo
        {
            get { return _friendInfo; }
            set { _friendInfo = value; }
        }

        private ulong _lastTime = default(ulong);
        /// <summary>
        /// Zero is not written; any other value is a ulong varint under key 0x10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong lastTime
        {
            get { return _lastTime; }
            set { _lastTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a uint key with a flag. The FunctionOpenAni list that holds these does not prevent two
    /// entries with the same key.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FunctionOpen")]
    public class FunctionOpen : global::ProtoBuf.IExtensible
    {
        public FunctionOpen() { }

        private uint _key = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// There is no initializer, so the field starts at C#'s default of false, which matches the
        /// DefaultValue below; an unset flag and a stored false read the same.
        /// </summary>
        bool _isPlay;

        /// <summary>
        /// true is written as key 0x10 ((2 &lt;&lt; 3) | 0) followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isPlay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isPlay
        {
            get { return _isPlay; }
            set { _isPlay = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

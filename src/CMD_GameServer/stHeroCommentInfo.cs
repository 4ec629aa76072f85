/*
 * Carries one hero comment as nine optional protobuf-net fields: who wrote it (id, nick, level,
 * icon and frame), the text with its time, and the like count together with this player's own like
 * flag. Fields left at their default (0, "" or false) are not written. The extension object keeps
 * any fields with numbers this class does not declare.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// One comment on a hero in the hero archive. icon and icon_frame are IMAGE table ids (0 =
    /// none); comment_ts is a Unix time in seconds; is_thumbs_up says whether this player already
    /// liked the comment.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"stHeroCommentInfo")]
    public partial class stHeroCommentInfo : global::ProtoBuf.IExtensible
    {
        public stHeroCommentInfo() {}

        private uint _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// nick and comment start as "", so a comment read without those fields gives empty text
        /// instead of null.
        /// </summary>
        private string _nick = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        private uint _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private uint _icon_frame;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon_frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint icon_frame
        {
            get { return _icon_frame; }
            set { _icon_frame = value; }
        }

        /// <summary>
        /// Length-delimited field 6: the text "hi" is written as 32 02 68 69, which is the key
        /// (6&lt;&lt;3)|2, then the length, then the UTF-8 bytes.
        /// </summary>
        private string _comment = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        private uint _comment_ts;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"comment_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint comment_ts
        {
            get { return _comment_ts; }
            set { _comment_ts = value; }
        }

        /// <summary>
        /// thumbs_up_cnt counts all likes and is stored separately from is_thumbs_up. Changing one
        /// does not change the other, so code that applies a like locally has to set both.
        /// </summary>
        private uint _thumbs_up_cnt;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"thumbs_up_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint thumbs_up_cnt
        {
            get { return _thumbs_up_cnt; }
            set { _thumbs_up_cnt = value; }
        }

        /// <summary>
        /// Written as key 48 and byte 01 only when true. false is the default and is not sent, so a
        /// missing field reads as not liked.
        /// </summary>
        private bool _is_thumbs_up;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"is_thumbs_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool is_thumbs_up
        {
            get { return _is_thumbs_up; }
            set { _is_thumbs_up = value; }
        }

        /// <summary>
        /// Created lazily. It keeps fields with numbers other than 1 to 9 so they survive being
        /// read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

/*
 * Reply holding only a repeated list of comment entries under tag 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// One page of a hero's comments. HeroArchiveManager does not check an error for this reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_S_HeroCommentListAck")]
    public partial class CMD_GS_S_HeroCommentListAck : global::ProtoBuf.IExtensible
    {
        public CMD_GS_S_HeroCommentListAck() {}

        /// <summary>
        /// The list is created here and has no setter: protobuf-net adds each decoded entry to this
        /// instance, so the property is never null and an empty page reads as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<stHeroCommentInfo> _comment_list = new global::System.Collections.Generic.List<stHeroCommentInfo>();
        /// <summary>
        /// Not packed: each entry is its own length-prefixed tag-1 record, and an empty list writes
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"comment_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<stHeroCommentInfo> comment_list
        {
            get { return _comment_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

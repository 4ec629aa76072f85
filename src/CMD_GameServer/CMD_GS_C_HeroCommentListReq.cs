/*
 * Paging request for a hero's comments: hero_id picks the hero and start_index the first entry
 * wanted, both written as varints under tags 1 and 2.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Asks for one page of a hero's comments, starting at start_index.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_HeroCommentListReq")]
    public partial class CMD_GS_C_HeroCommentListReq : global::ProtoBuf.IExtensible
    {
        public CMD_GS_C_HeroCommentListReq() {}

        private uint _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private uint _start_index;
        /// <summary>
        /// A start_index of 0 is the DefaultValue, so a request for the first page carries only tag
        /// 1; the receiver still reads 0 for the missing tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint start_index
        {
            get { return _start_index; }
            set { _start_index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields read from the wire that this class does not declare, so they are not lost;
        /// protobuf-net creates the store only when asked with createIfMissing true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

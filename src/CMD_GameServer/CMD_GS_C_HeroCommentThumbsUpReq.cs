/*
 * Like request for one comment, addressed by the hero it is on and the user who wrote it; these
 * two ids are all the message sends to identify it.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CMD_GameServer
{
    /// <summary>
    /// Likes the comment that user_id wrote on hero hero_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMD_GS_C_HeroCommentThumbsUpReq")]
    public partial class CMD_GS_C_HeroCommentThumbsUpReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create the object before it reads
        /// the fields into it.
        /// </summary>
        public CMD_GS_C_HeroCommentThumbsUpReq() {}

        private uint _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private uint _user_id;
        /// <summary>
        /// Tag 2; a user_id of 0 is not written, since it equals the DefaultValue, and reads back
        /// as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

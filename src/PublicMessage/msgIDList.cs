/*
 * Declares msgIDList, a protobuf-net message carrying two independent repeated fields: 64-bit
 * values under tag 1 and 32-bit values under tag 2. Nothing links the two lists by position or
 * length, and both start empty and are filled through their getters.
 */
using System;
using System.Collections.Generic;

using global::ProtoBuf.Meta;
using global::ProtoBuf;

namespace PublicMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgIDList")]
    public class msgIDList : global::ProtoBuf.IExtensible
	{
		public msgIDList() {}

		private readonly List<ulong> _u_uniqueid = new List<ulong>();
        [global::ProtoBuf.ProtoMember(1, Name=@"u_uniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      	public List<ulong> u_uniqueid
        {
            get { return _u_uniqueid; }
        }

		private readonly List<uint> _u_id = new List<uint>();
        /// <summary>
        /// This list is not packed, so each element costs its own key byte 0x10 plus its varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"u_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      	public List<uint> u_id
        {
            get { return _u_id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

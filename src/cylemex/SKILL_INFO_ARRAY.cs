/*
 * Wraps a list of SKILL_INFO records as one message: member 1 is repeated, so each occurrence on
 * the wire is decoded into a SKILL_INFO and appended in wire order.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace cylemex
{
	[System.Serializable, ProtoContract(Name=@"SKILL_INFO_ARRAY")]
	public class SKILL_INFO_ARRAY  : IExtensible
	{
		/// <summary>
		/// Readonly with no setter, so the list is never null and protobuf-net fills this same
		/// instance; callers add or clear items rather than replace it.
		/// </summary>
		private readonly System.Collections.Generic.List<cylemex.SKILL_INFO> _items = new System.Collections.Generic.List<cylemex.SKILL_INFO>();
		[ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default)]
		public List<cylemex.SKILL_INFO> items
		{
			get { return _items; }
		}

		private ProtoBuf.IExtension extensionObject;
		
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

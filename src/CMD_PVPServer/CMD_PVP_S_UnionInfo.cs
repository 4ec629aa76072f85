/*
 * Wraps one msgUnionInfo as field 1 of a protobuf-net message, so a full union snapshot travels as
 * a single nested, length-prefixed payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"CMD_PVP_S_UnionInfo")]
	public class CMD_PVP_S_UnionInfo: IExtensible
	{
		/// <summary>
		/// Starts as null when no union data is set; a null member is not written, so a reader gets
		/// null and must check m_info before use.
		/// </summary>
		private msgUnionInfo _m_info = null;
		/// <summary>
		/// 联盟数据
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"m_info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public msgUnionInfo m_info
		{
			get { return _m_info; }
			set { _m_info = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/*
 * Carries one union error code from server to client as a protobuf-net message, with an extension
 * slot that keeps unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"CMD_PVP_S_UnionError")]
	public class CMD_PVP_S_UnionError: IExtensible
	{
		/// <summary>
		/// 0 equals the default and is not written, so a sent 0 and a missing field read back
		/// alike; a code of 5 encodes as the bytes 08 05.
		/// </summary>
		private uint _u_errorcode = default(uint);
		/// <summary>
		/// 错误码
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

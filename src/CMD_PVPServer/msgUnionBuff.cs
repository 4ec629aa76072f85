/*
 * Names one union buff by id and start time, as a protobuf-net message that msgUnionInfo carries
 * in its m_buff list.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionBuff")]
	public class msgUnionBuff: IExtensible
	{
		/// <summary>
		/// Tag 1 is the wire contract for the buff id; an id of 0 equals the default and is not
		/// sent.
		/// </summary>
		private uint _u_buffid = default(uint);
		/// <summary>
		/// Buff ID
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_buffid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_buffid
		{
			get { return _u_buffid; }
			set { _u_buffid = value; }
		}
		/// <summary>
		/// Stored as sent, with no unit conversion here; 0 is the default and is not transmitted.
		/// </summary>
		private uint _u_starttime = default(uint);

		/// <summary>
		/// Buff的开始时间
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_starttime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_starttime
		{
			get { return _u_starttime; }
			set { _u_starttime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

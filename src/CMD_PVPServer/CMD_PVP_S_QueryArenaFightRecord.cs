/*
 * Returns a required error code and a repeated list of nested msgFightRecord messages as protobuf
 * tags 1 and 2.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;

	[Serializable, ProtoContract(Name="CMD_PVP_S_QueryArenaFightRecord")]
	public class CMD_PVP_S_QueryArenaFightRecord : IExtensible
	{
		private uint _u_errorcode;
		private readonly List<msgFightRecord> _m_fightrecord = new List<msgFightRecord>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// Each record is written as a separate length-delimited tag-2 entry. Reading appends
		/// entries to the readonly list in wire order.
		/// </summary>
		[ProtoMember(2, Name=@"m_fightrecord", DataFormat = DataFormat.Default)]
		public List<msgFightRecord> m_fightrecord { get { return _m_fightrecord; } }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

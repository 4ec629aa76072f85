/*
 * Returns a required error code followed by a repeated list of 64-bit ids as protobuf tags 1 and
 * 2.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;

	[Serializable, ProtoContract(Name="CMD_PVP_S_ChangeArenaDef")]
	public class CMD_PVP_S_ChangeArenaDef : IExtensible
	{
		private uint _u_errorcode;
		private readonly List<ulong> _u_herouid = new List<ulong>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// Each element becomes its own unpacked tag-2 entry. An empty list sends nothing.
		/// </summary>
		[ProtoMember(2, Name=@"u_herouid", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> u_herouid { get { return _u_herouid; } }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

/*
 * Returns a required error code and a repeated list of nested msgArenaUserInfo messages as
 * protobuf tags 1 and 2.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;

	[Serializable, ProtoContract(Name="CMD_PVP_S_RefreshArenaUser")]
	public class CMD_PVP_S_RefreshArenaUser : IExtensible
	{
		private uint _u_errorcode;
		private readonly List<msgArenaUserInfo> _m_arenauserinfo = new List<msgArenaUserInfo>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// Each element is written as its own length-delimited tag-2 entry. An empty list produces
		/// no bytes for this tag.
		/// </summary>
		[ProtoMember(2, Name=@"m_arenauserinfo", DataFormat = DataFormat.Default)]
		public List<msgArenaUserInfo> m_arenauserinfo { get { return _m_arenauserinfo; } }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

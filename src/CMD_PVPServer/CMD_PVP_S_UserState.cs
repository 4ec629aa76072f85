/*
 * Pairs a required user id with an optional unsigned state as protobuf tags 1 and 2.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_UserState")]
	public class CMD_PVP_S_UserState : IExtensible
	{
		private uint _u_userid;
		private uint _u_state;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_userid", DataFormat = DataFormat.TwosComplement)]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		/// <summary>
		/// Omitted when 0, so a state of 0 and an absent state read back the same.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_state
		{
			get { return _u_state; }
			set { _u_state = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

/*
 * Wraps a single required unsigned field, u_copyid, as protobuf tag 1.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;

	[Serializable, ProtoContract(Name="CMD_PVP_C_AutoMatch")]
	public class CMD_PVP_C_AutoMatch : IExtensible
	{
		private uint _u_copyid;
		private IExtension extensionObject;

		/// <summary>
		/// Required, so 0 is still written. A value of 5 encodes as bytes 0x08 0x05.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"u_copyid", DataFormat = DataFormat.TwosComplement)]
		public uint u_copyid
		{
			get { return _u_copyid; }
			set { _u_copyid = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

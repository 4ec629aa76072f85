/*
 * Returns a required error code and two optional unsigned values as protobuf tags 1 to 3. Each
 * optional value is omitted while it is 0.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_BuyArenaFight")]
	public class CMD_PVP_S_BuyArenaFight : IExtensible
	{
		private uint _u_errorcode;
		private uint _u_buycount;
		private uint _u_diamond;
		private IExtension extensionObject;

		/// <summary>
		/// Required, so it is written even when 0, unlike tags 2 and 3.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"u_buycount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_buycount
		{
			get { return _u_buycount; }
			set { _u_buycount = value; }
		}
		/// <summary>
		/// A value of 0 is not sent. 150 would encode as key 0x18 followed by 0x96 0x01.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_diamond", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_diamond
		{
			get { return _u_diamond; }
			set { _u_diamond = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

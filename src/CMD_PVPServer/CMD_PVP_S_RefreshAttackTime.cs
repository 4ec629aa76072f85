/*
 * Returns a required error code, an optional 64-bit value and an optional 32-bit value as protobuf
 * tags 1 to 3. Both optional values are omitted while they are 0.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_RefreshAttackTime")]
	public class CMD_PVP_S_RefreshAttackTime : IExtensible
	{
		private uint _u_errorcode;
		private ulong _u_fighttime;
		private uint _u_diamond;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"u_errorcode", DataFormat = DataFormat.TwosComplement)]
		public uint u_errorcode
		{
			get { return _u_errorcode; }
			set { _u_errorcode = value; }
		}
		/// <summary>
		/// A ulong varint spans 1 to 10 bytes. A value of 0 matches the default and is not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_fighttime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
		public ulong u_fighttime
		{
			get { return _u_fighttime; }
			set { _u_fighttime = value; }
		}
		/// <summary>
		/// Skipped when 0. 150 would encode as key 0x18 followed by 0x96 0x01.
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

/*
 * Reports one map's stage star count, fight count and buy count as a protobuf-net message with
 * four optional varint fields, tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionCopyInfo")]
	public class msgUnionCopyInfo: IExtensible
	{
		/// <summary>
		/// A map id of 300 takes two varint bytes, AC 02, after the key byte 08; an id of 0 is
		/// skipped entirely.
		/// </summary>
		private uint _u_mapid = default(uint);
		/// <summary>
		/// 地图id
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_mapid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_mapid
		{
			get { return _u_mapid; }
			set { _u_mapid = value; }
		}
		private uint _u_star = default(uint);

		/// <summary>
		/// 关卡星数
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_star", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_star
		{
			get { return _u_star; }
			set { _u_star = value; }
		}
		/// <summary>
		/// Being unsigned, a count computed as 0 minus 1 wraps to 4294967295 rather than going
		/// negative.
		/// </summary>
		private uint _u_fightcount = default(uint);

		/// <summary>
		/// 挑战次数
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_fightcount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_fightcount
		{
			get { return _u_fightcount; }
			set { _u_fightcount = value; }
		}
		/// <summary>
		/// Buy count and fight count are set independently; nothing here relates one to the other.
		/// </summary>
		private uint _u_buycount = default(uint);

		/// <summary>
		/// 购买次数
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"u_buycount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_buycount
		{
			get { return _u_buycount; }
			set { _u_buycount = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

/*
 * Describes one room as protobuf-net tags 1 to 6. The fields are a required room id, optional copy
 * and user ids, two repeated lists of nested messages from PublicMessage, and an optional flag.
 * Tags 2, 3 and 6 are omitted while they are 0.
 */
namespace CMD_PVPServer{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	using PublicMessage;
	using System.ComponentModel;

	[Serializable, ProtoContract(Name="CMD_PVP_S_RoomInfo")]
	public class CMD_PVP_S_RoomInfo : IExtensible
	{
		private uint _u_roomid;
		private uint _u_copyid;
		private uint _u_userid;
		private uint _u_islock;
		private readonly List<msgUserBriefInfo> _m_userinfo = new List<msgUserBriefInfo>();
		private readonly List<msgHeroBriefInfo> _m_heroinfo = new List<msgHeroBriefInfo>();
		private IExtension extensionObject;

		/// <summary>
		/// Required, so a room id of 0 is still written.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"u_roomid", DataFormat = DataFormat.TwosComplement)]
		public uint u_roomid
		{
			get { return _u_roomid; }
			set { _u_roomid = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"u_copyid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_copyid
		{
			get { return _u_copyid; }
			set { _u_copyid = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"u_userid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_userid
		{
			get { return _u_userid; }
			set { _u_userid = value; }
		}
		/// <summary>
		/// The readonly list is filled by Add or by deserialization, which appends one element per
		/// tag-4 entry. No rule in this class ties its length to m_heroinfo.
		/// </summary>
		[ProtoMember(4, Name=@"m_userinfo", DataFormat = DataFormat.Default)]
		public List<msgUserBriefInfo> m_userinfo { get { return _m_userinfo; } }
		[ProtoMember(5, Name=@"m_heroinfo", DataFormat = DataFormat.Default)]
		public List<msgHeroBriefInfo> m_heroinfo { get { return _m_heroinfo; } }
		/// <summary>
		/// Declared last but numbered 6. protobuf-net orders fields by tag, not by declaration, so
		/// changing this number changes the wire format.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"u_islock", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint u_islock
		{
			get { return _u_islock; }
			set { _u_islock = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}

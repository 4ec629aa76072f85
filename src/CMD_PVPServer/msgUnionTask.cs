/*
 * Reports one union task's id, progress and award-claim value as a protobuf-net message with three
 * optional varint fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CMD_PVPServer
{
	[Serializable]
	[ProtoContract(Name=@"msgUnionTask")]
	public class msgUnionTask: IExtensible
	{
		private uint _u_taskid = default(uint);
		/// <summary>
		/// 任务信息
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"u_taskid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_taskid
		{
			get { return _u_taskid; }
			set { _u_taskid = value; }
		}
		/// <summary>
		/// Progress is stored as sent; nothing here compares it to a goal or caps it.
		/// </summary>
		private uint _u_progress = default(uint);

		/// <summary>
		/// 任务进度
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"u_progress", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_progress
		{
			get { return _u_progress; }
			set { _u_progress = value; }
		}
		/// <summary>
		/// A uint whose 0 matches the default, so it is not written; a reader that sees no tag 3
		/// gets 0.
		/// </summary>
		private uint _u_isaward = default(uint);

		/// <summary>
		/// 任务领取信息
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"u_isaward", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint u_isaward
		{
			get { return _u_isaward; }
			set { _u_isaward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}

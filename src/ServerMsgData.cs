/// <summary>
/// 网络消息内部数据类
/// </summary>
public class ServerMsgData{
	public ushort CmdID1;//消息主类型码
	public ushort CmdID2;//消息子类型码
	public bool IsWaitFinish;//是否阻塞网络
	public bool IsCurWaitFinish;//是否阻塞当前CMD
	/// <summary>
	/// IsCurWaitFinish is not set here, so it starts false.
	/// </summary>
	public ServerMsgData(ushort CmdID1,ushort CmdID2,bool IsWaitFinish){
		this.CmdID1 = CmdID1;
		this.CmdID2 = CmdID2;
		this.IsWaitFinish = IsWaitFinish;
	}
}

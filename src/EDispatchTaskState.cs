/// <summary>
/// State of a dispatch task (msgDispatchTaskInfo.u_state). The code writes the two states between
/// these as literals: 1 a locked task, 2 a task whose heroes are away.
/// </summary>
public enum EDispatchTaskState
{
    Empty = 0,              //未派遣
    CompleteDispatch = 3,   //派遣完成，可领奖
}

/// <summary>
/// Holds a task entry's index, cooldown flag and times, and at construction stores
/// GameUtils.GetCurrentTimeUnix(), read as TimeSpan ticks, in seconds for GetSeconds.
/// </summary>
public class MainLineTaskItemInfo {
    public int index;    // 任务类型主键
    public bool cdState;
    public float cdTime;
    public float time;
    private double seconds;

    public MainLineTaskItemInfo() {
        System.TimeSpan ts = new System.TimeSpan(GameUtils.GetCurrentTimeUnix());
        seconds = ts.TotalSeconds;
    }

    public double GetSeconds() {
        return seconds;
    }
}

// Stand-in for the Bugly crash-reporting agent (BuglyAgent, global namespace). Crash reporting
// records nothing here, so every call does nothing.
public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable) { }
    public static void InitWithAppId(string appId) { }
    public static void EnableExceptionHandler() { }
}

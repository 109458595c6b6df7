// Stand-in for the Bugly crash reporter: nothing is reported, so every call does nothing.
public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable) { }
    public static void InitWithAppId(string appId) { }
    public static void EnableExceptionHandler() { }
}

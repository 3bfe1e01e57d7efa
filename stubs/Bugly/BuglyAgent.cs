// Stand-in for the Bugly crash-report SDK: it takes the calls and reports nothing anywhere.
public static class BuglyAgent
{
	public static void ConfigDefault(string channel, string version, string user, long delay) { }
	public static void InitWithAppId(string appId) { }
	public static void EnableExceptionHandler() { }
	public static void SetUserId(string userId) { }
}


/// <summary>PlayerPrefs keys shared by the login and chat code.</summary>
public static class ViConstValueDefine
{
	public const string AccountSaveKey = "Account";
	public const string PasswordSaveKey = "PassWord";
	public const string ServerSaveKey = "ServerIdx";
	public const string ServerSaveName = "ServerName";
	public const string ChatFilterLevel = "ChatFilterLevel";
}

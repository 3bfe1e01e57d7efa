
/// <summary>How an account logs in (sent as the login type byte).</summary>
public enum ViRPCLoginType
{
	NORMAL = 0,
}

/// <summary>
/// The player's extra stronghold state sent with the stronghold list: when the extra reward period started (server time, hundredths of a second).
/// </summary>
public class ExtraStrongholdInfo
{
	public ulong ExtraRewardStartTime;
}

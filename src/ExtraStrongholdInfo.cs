/// <summary>
/// The extra (top) stronghold sent with the stronghold list: who holds it (ID, name, level, the hero
/// shown) and its extra reward period (server time, hundredths of a second).
/// </summary>
public class ExtraStrongholdInfo
{
	public ulong PlayerID;
	public string PlayerName;
	public int PlayerLevel;
	public uint ShowTemplateID;
	public ulong ExtraRewardStartTime;
	public ulong ExtraRewardEndTime;
}

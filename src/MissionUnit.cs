/// <summary>
/// The adventure (QiYu) the player is on: its row of the adventure table.
/// </summary>
public class MissionUnit
{
	public AdventureStruct QiyuStruct;

	public MissionUnit(AdventureStruct qiyuStruct)
	{
		QiyuStruct = qiyuStruct;
	}
}

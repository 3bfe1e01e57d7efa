/// <summary>
/// The three servants set to defend a stronghold, by template ID (0 for an empty place).
/// </summary>
public class DefenseServantList
{
	public uint Element0;
	public uint Element1;
	public uint Element2;
}

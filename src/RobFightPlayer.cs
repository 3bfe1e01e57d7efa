/// <summary>
/// An opponent the player may rob: who it is (ID, name, level, the hero it shows), its fight
/// power, the kind of robbery, the mental book at stake and its three defenders.
/// </summary>
public class RobFightPlayer
{
	public ulong PlayerID;
	public string PlayerName;
	public int PlayerLevel;
	public uint ShowTemplateID;
	public uint FightPower;
	public int RobType;
	public uint MentalTemplateID;
	public ArenaDefencePropertyList DefenseList;
}

/// <summary>
/// What a battle entity is: its ID, template, level, name, kind, side and element, and whether it
/// is dead. A value kept inside each GameBattleEntity.
/// </summary>
public struct GameEntityInfo
{
	public ulong _ID;
	public uint _TemplateID;
	public int _Level;
	public string _Name;
	public GameEntityEype _eType;
	public Faction _eFaction;
	public ElementTypeEnum _ElementType;
	public bool _Dead;

	// Servants of either side (the player's own or hired ones).
	public bool IsServant
	{
		get { return _eType == GameEntityEype.SERVANT || _eType == GameEntityEype.PLAYER_SERVANT; }
	}
}

/// <summary>
/// What the companion (servant) windows show of one companion: who it is (ID, template, kind,
/// quality, name, prefab, icons), how far it has grown (level, power, star, exp, fragments) and its
/// fighting values, and whether it is locked or following the player.
/// </summary>
public class MateCommonInfo
{
	public ulong ID;
	public uint TemplateID;
	// HeroStruct.DefinitionType: the companion's kind.
	public int Type;
	public int Quality;
	public string Name;
	public string PrefabName;
	// The model shown for the companion: its prefab.
	public string Prefab
	{
		get { return PrefabName; }
	}
	public string Icon;
	public string FragIcon;

	public int Level;
	public int Power;
	public int Star;
	public int Exp;
	// Fragments owned, and fragments needed for the next step.
	public int Frag;
	public int Needfrag;

	public int Attack;
	public int Defense;
	public int Blood;

	public bool Locked;
	public bool Follow;

	public MateCommonInfo(ulong id, uint templateID, int type, int quality, string name, string prefabName, string icon)
	{
		ID = id;
		TemplateID = templateID;
		Type = type;
		Quality = quality;
		Name = name;
		PrefabName = prefabName;
		Icon = icon;
	}

	public void SetLocked(bool locked)
	{
		Locked = locked;
	}

	public void SetLevel(long level)
	{
		Level = (int)level;
	}

	public void SetPower(long power)
	{
		Power = (int)power;
	}
}

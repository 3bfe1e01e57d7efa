using System.Collections.Generic;

/// <summary>
/// One asset a hero on the field uses (name, resource type, size), and whether it is locked in its
/// pool so that it stays loaded. Units are reused: GetInstance takes one from the free list and
/// Discard puts it back.
/// </summary>
public class HeroEntityRelevantDataUnit
{
	static Stack<HeroEntityRelevantDataUnit> _free = new Stack<HeroEntityRelevantDataUnit>();

	public string AssetName = string.Empty;
	public ResType AssetType = ResType.T_UnkownType;
	public float AssetSize = 0.0f;
	public bool AssetPoolLocked = false;

	public static HeroEntityRelevantDataUnit GetInstance()
	{
		return _free.Count > 0 ? _free.Pop() : new HeroEntityRelevantDataUnit();
	}

	public static void Discard(HeroEntityRelevantDataUnit unit)
	{
		if (unit == null)
		{
			return;
		}
		unit.AssetName = string.Empty;
		unit.AssetType = ResType.T_UnkownType;
		unit.AssetSize = 0.0f;
		unit.AssetPoolLocked = false;
		_free.Push(unit);
	}

	public void Lock()
	{
		AssetPoolLocked = true;
	}

	public void Unlock()
	{
		AssetPoolLocked = false;
	}
}

using UnityEngine;

/// <summary>
/// Applies one signed change to a single entity property and remembers it, so the same amount can
/// later be adjusted or taken back without touching other modifiers on that property.
/// </summary>
public class GameBattleUnitPropertyModifier
{
	/// <summary>
	/// FIELD
	/// </summary>
	protected PropertyIndex _Index;
	/// <summary>
	/// FIELD
	/// </summary>
	protected int _Value;

	public GameBattleUnitPropertyModifier()
	{
	}

	/// <summary>
	/// START
	/// </summary>
	/// <param name="kEntity"></param>
	/// <param name="eIdx"></param>
	/// <param name="value"></param>
	public void Start(GameBattleEntity kEntity, PropertyIndex eIdx, int value)
	{
		_Index = eIdx;
		_Value = value;

		kEntity.ModValue(_Index, _Value);
	}

	/// <summary>
	/// UPDATE
	/// </summary>
	/// <param name="kEntity"></param>
	/// <param name="iNewValue"></param>
	public void Update(GameBattleEntity kEntity, int iNewValue)
	{
		// Only the difference is applied, so a modifier going from 5 to 8 adds 3 and the entity
		// ends up carrying 8 from this modifier, not 13.
		int iDelta = iNewValue - _Value;

		kEntity.ModValue(_Index, iDelta);
		_Value = iNewValue;
	}

	/// <summary>
	/// END
	/// </summary>
	/// <param name="kEntity"></param>
	public void End(GameBattleEntity kEntity)
	{
		// Subtracts the value last applied; End must follow exactly one Start, or the entity keeps
		// or loses the amount twice.
		kEntity.ModValue(_Index, -_Value);
	}
}

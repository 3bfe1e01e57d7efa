using System.Collections.Generic;

/// <summary>
/// Plays a gain of experience as a filling bar that may pass several levels. SetData gives the exp
/// each level needs; Start sets the level and exp before the gain and the gain; ProcessTime(t), t
/// from 0 to 1, reports the level and exp reached at that point through OnLevelChanged and
/// OnValueChanged.
/// </summary>
public class UpGradeMethod
{
	public delegate void DeleLevelChanged(int level);
	public delegate void DeleValueChanged(int value, int maxValue);

	public DeleLevelChanged OnLevelChanged;
	public DeleValueChanged OnValueChanged;

	Dictionary<int, long> _levelExp = new Dictionary<int, long>();
	int _startLevel;
	int _startValue;
	int _deltaValue;
	int _currentLevel = -1;

	// The exp a level needs to reach the next one.
	public void SetData(long level, long exp)
	{
		_levelExp[(int)level] = exp;
	}

	/// <summary>
	/// From a level and exp after a gain of deltaValue, the level and exp before it.
	/// </summary>
	public void GetLowLevelAndValue(int startLevel, int startValue, int deltaValue, out int endLevel, out int endValue)
	{
		int level = startLevel;
		long value = (long)startValue - deltaValue;
		while (value < 0 && level > 1)
		{
			level--;
			value += _MaxExp(level);
		}
		endLevel = level;
		endValue = value < 0 ? 0 : (int)value;
	}

	public void Start(int startLevel, int startValue, int deltaValue)
	{
		_startLevel = startLevel;
		_startValue = startValue;
		_deltaValue = deltaValue;
		_currentLevel = -1;
	}

	public void ProcessTime(float t)
	{
		if (t < 0.0f)
		{
			t = 0.0f;
		}
		if (t > 1.0f)
		{
			t = 1.0f;
		}
		int level = _startLevel;
		long value = _startValue + (long)(_deltaValue * t);
		long max = _MaxExp(level);
		// A level missing from the data (the top one) keeps the rest of the exp.
		while (max > 0 && value >= max && _levelExp.ContainsKey(level + 1))
		{
			value -= max;
			level++;
			max = _MaxExp(level);
		}
		if (level != _currentLevel)
		{
			_currentLevel = level;
			if (OnLevelChanged != null)
			{
				OnLevelChanged(level);
			}
		}
		if (OnValueChanged != null)
		{
			OnValueChanged((int)value, (int)max);
		}
	}

	long _MaxExp(int level)
	{
		long exp;
		_levelExp.TryGetValue(level, out exp);
		return exp;
	}
}

using System;
using UnityEngine;

/// <summary>
/// The device's memory tier and the chosen effect (render) level. The memory tier comes from the
/// device's memory size; the render level is the player's setting, kept in PlayerPrefs, or by
/// default the one that suits the memory tier.
/// </summary>
public static class RenderQualityManager
{
	// MEMORY_UNSUPPORTED (0) is a device with too little memory to run the game.
	public enum MemeoryLevel
	{
		MEMORY_UNSUPPORTED = 0,
		MEMORY_LOW = 1,
		MEMORY_MIDDLE = 2,
		MEMORY_HIGH = 3,
	}

	public enum RenderLevel
	{
		LOWEND = 0,
		MIDDLEEND = 1,
		HIGHEDN = 2,
		High = HIGHEDN,
	}

	// Frames a second on high-end and middle devices.
	public static readonly int HighEnd_FrameLimit = 30;
	public static readonly int MiddleEnd_FrameLimit = 30;
	public static readonly int LowEnd_FrameLimit = 25;

	const string SettingKey = "RenderQualityLevel";

	static MemeoryLevel _memory = MemeoryLevel.MEMORY_MIDDLE;
	static RenderLevel _level = RenderLevel.MIDDLEEND;

	// Raised whenever Level changes.
	public static event Action OnQualityLevelChanged;

	public static MemeoryLevel Memory
	{
		get { return _memory; }
	}

	public static RenderLevel Level
	{
		get { return _level; }
		set
		{
			if (_level == value)
			{
				return;
			}
			_level = value;
			if (OnQualityLevelChanged != null)
			{
				OnQualityLevelChanged();
			}
		}
	}

	public static bool IsHighLevel()
	{
		return _level == RenderLevel.HIGHEDN;
	}

	public static bool IsLowLevel()
	{
		return _level == RenderLevel.LOWEND;
	}

	/// <summary>
	/// Works out the memory tier and loads the saved render level (or the tier's default).
	/// </summary>
	public static void StartRenderQuality()
	{
		_memory = _EvaluateMemory(SystemInfo.systemMemorySize);
		RenderLevel defaultLevel;
		switch (_memory)
		{
			case MemeoryLevel.MEMORY_HIGH:
				defaultLevel = RenderLevel.HIGHEDN;
				break;
			case MemeoryLevel.MEMORY_MIDDLE:
				defaultLevel = RenderLevel.MIDDLEEND;
				break;
			default:
				defaultLevel = RenderLevel.LOWEND;
				break;
		}
		int saved = PlayerPrefs.GetInt(SettingKey, (int)defaultLevel);
		if (saved < (int)RenderLevel.LOWEND || saved > (int)RenderLevel.HIGHEDN)
		{
			saved = (int)defaultLevel;
		}
		_level = (RenderLevel)saved;
	}

	public static void SaveSetting()
	{
		PlayerPrefs.SetInt(SettingKey, (int)_level);
		PlayerPrefs.Save();
	}

	public static int EvaluateRenderFrameLimit()
	{
		switch (_level)
		{
			case RenderLevel.HIGHEDN:
				return HighEnd_FrameLimit;
			case RenderLevel.MIDDLEEND:
				return MiddleEnd_FrameLimit;
			default:
				return LowEnd_FrameLimit;
		}
	}

	// Memory in megabytes; a size the device does not report (0 or less) counts as middle.
	static MemeoryLevel _EvaluateMemory(int megabytes)
	{
		if (megabytes <= 0)
		{
			return MemeoryLevel.MEMORY_MIDDLE;
		}
		if (megabytes < 700)
		{
			return MemeoryLevel.MEMORY_UNSUPPORTED;
		}
		if (megabytes < 1500)
		{
			return MemeoryLevel.MEMORY_LOW;
		}
		if (megabytes < 2500)
		{
			return MemeoryLevel.MEMORY_MIDDLE;
		}
		return MemeoryLevel.MEMORY_HIGH;
	}
}

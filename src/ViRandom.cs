using System;

/// <summary>The game's random numbers; Seed restarts the sequence.</summary>
public static class ViRandom
{
	private static Random _random = new Random();

	public static UInt32 Seed
	{
		set { _random = new Random((int)value); }
	}

	/// <summary>True with the given probability (0..1).</summary>
	public static bool Value(float rate)
	{
		return _random.NextDouble() < rate;
	}

	/// <summary>An integer from inf to sup, both included.</summary>
	public static int Value(int inf, int sup)
	{
		if (sup < inf)
			return inf;
		return (int)(inf + (long)(_random.NextDouble() * ((long)sup - inf + 1)));
	}

	public static float Value(float inf, float sup)
	{
		return inf + (float)_random.NextDouble() * (sup - inf);
	}

	/// <summary>A point on the ground around center, at a distance from inf to sup.</summary>
	public static ViVector3 Value(ViVector3 center, float inf, float sup)
	{
		double angle = _random.NextDouble() * Math.PI * 2;
		float distance = Value(inf, sup);
		return new ViVector3(center.x + (float)Math.Cos(angle) * distance, center.y + (float)Math.Sin(angle) * distance, center.z);
	}
}

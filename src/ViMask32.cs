using System;

/// <summary>A bit mask over the flags of enum T, stored as an Int32.</summary>
public struct ViMask32<T>
{
	public Int32 Value;

	public bool HasAny(long mask) { return (Value & mask) != 0; }
	public bool HasAll(long mask) { return (Value & mask) == mask; }
}

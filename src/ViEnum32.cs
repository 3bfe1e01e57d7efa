using System;

/// <summary>An enum value of type T stored as an Int32 in a data table or a property.</summary>
public struct ViEnum32<T>
{
	public Int32 Value;

	public ViEnum32(Int32 value)
	{
		Value = value;
	}

	public static implicit operator Int32(ViEnum32<T> value) { return value.Value; }

	public static explicit operator UInt32(ViEnum32<T> value) { return (UInt32)value.Value; }

	public static bool operator ==(ViEnum32<T> a, T b) { return a.Value == Convert.ToInt32(b); }
	public static bool operator !=(ViEnum32<T> a, T b) { return !(a == b); }

	/// <summary>Compares by number with a value of another enum.</summary>
	public static bool operator ==(ViEnum32<T> a, Enum b) { return b != null && a.Value == Convert.ToInt32(b); }
	public static bool operator !=(ViEnum32<T> a, Enum b) { return !(a == b); }

	public static implicit operator ViEnum32<T>(T value) { return new ViEnum32<T>(Convert.ToInt32(value)); }

	public override bool Equals(object obj) { return obj is ViEnum32<T> && ((ViEnum32<T>)obj).Value == Value; }
	public override int GetHashCode() { return Value; }

	public override string ToString() { return Value.ToString(); }
}

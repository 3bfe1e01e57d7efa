using System;

/// <summary>
/// A UInt64 key of a received dictionary (ViReceiveDataDictionary); compares and hashes by Value and
/// is written on the wire as a plain UInt64.
/// </summary>
public struct ViStreamUInt64 : IEquatable<ViStreamUInt64>
{
	public UInt64 Value;

	public ViStreamUInt64(UInt64 value)
	{
		Value = value;
	}

	public bool Equals(ViStreamUInt64 other) { return Value == other.Value; }
	public override bool Equals(object obj) { return obj is ViStreamUInt64 && Equals((ViStreamUInt64)obj); }
	public override int GetHashCode() { return Value.GetHashCode(); }
	public override string ToString() { return Value.ToString(); }

	public static implicit operator ViStreamUInt64(UInt64 value) { return new ViStreamUInt64(value); }

	public static explicit operator UInt64(ViStreamUInt64 value) { return value.Value; }
	public static explicit operator Int32(ViStreamUInt64 value) { return (Int32)value.Value; }

	public static bool operator ==(ViStreamUInt64 a, ViStreamUInt64 b) { return a.Value == b.Value; }
	public static bool operator !=(ViStreamUInt64 a, ViStreamUInt64 b) { return a.Value != b.Value; }

	public static bool Read(ViIStream IS, out ViStreamUInt64 value)
	{
		UInt64 v;
		bool ok = IS.Read(out v);
		value = new ViStreamUInt64(v);
		return ok;
	}

	public static void Append(ViOStream OS, ViStreamUInt64 value)
	{
		OS.Append(value.Value);
	}
}

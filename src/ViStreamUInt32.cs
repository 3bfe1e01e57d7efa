using System;

/// <summary>
/// A UInt32 key of a received dictionary (ViReceiveDataDictionary); compares and hashes by Value and
/// is written on the wire as a plain UInt32.
/// </summary>
public struct ViStreamUInt32 : IEquatable<ViStreamUInt32>
{
	public UInt32 Value;

	public ViStreamUInt32(UInt32 value)
	{
		Value = value;
	}

	public bool Equals(ViStreamUInt32 other) { return Value == other.Value; }
	public override bool Equals(object obj) { return obj is ViStreamUInt32 && Equals((ViStreamUInt32)obj); }
	public override int GetHashCode() { return Value.GetHashCode(); }
	public override string ToString() { return Value.ToString(); }

	public static implicit operator ViStreamUInt32(UInt32 value) { return new ViStreamUInt32(value); }

	public static explicit operator UInt32(ViStreamUInt32 value) { return value.Value; }
	public static explicit operator Int32(ViStreamUInt32 value) { return (Int32)value.Value; }

	public static bool operator ==(ViStreamUInt32 a, ViStreamUInt32 b) { return a.Value == b.Value; }
	public static bool operator !=(ViStreamUInt32 a, ViStreamUInt32 b) { return a.Value != b.Value; }

	public static bool Read(ViIStream IS, out ViStreamUInt32 value)
	{
		UInt32 v;
		bool ok = IS.Read(out v);
		value = new ViStreamUInt32(v);
		return ok;
	}

	public static void Append(ViOStream OS, ViStreamUInt32 value)
	{
		OS.Append(value.Value);
	}
}

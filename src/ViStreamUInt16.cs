using System;

/// <summary>
/// A UInt16 key of a received dictionary (ViReceiveDataDictionary); compares and hashes by Value and
/// is written on the wire as a plain UInt16.
/// </summary>
public struct ViStreamUInt16 : IEquatable<ViStreamUInt16>
{
	public UInt16 Value;

	public ViStreamUInt16(UInt16 value)
	{
		Value = value;
	}

	public bool Equals(ViStreamUInt16 other) { return Value == other.Value; }
	public override bool Equals(object obj) { return obj is ViStreamUInt16 && Equals((ViStreamUInt16)obj); }
	public override int GetHashCode() { return Value.GetHashCode(); }
	public override string ToString() { return Value.ToString(); }

	public static implicit operator ViStreamUInt16(UInt16 value) { return new ViStreamUInt16(value); }

	public static explicit operator UInt16(ViStreamUInt16 value) { return value.Value; }
	public static explicit operator Int32(ViStreamUInt16 value) { return value.Value; }

	public static bool operator ==(ViStreamUInt16 a, ViStreamUInt16 b) { return a.Value == b.Value; }
	public static bool operator !=(ViStreamUInt16 a, ViStreamUInt16 b) { return a.Value != b.Value; }

	public static bool Read(ViIStream IS, out ViStreamUInt16 value)
	{
		UInt16 v;
		bool ok = IS.Read(out v);
		value = new ViStreamUInt16(v);
		return ok;
	}

	public static void Append(ViOStream OS, ViStreamUInt16 value)
	{
		OS.Append(value.Value);
	}
}

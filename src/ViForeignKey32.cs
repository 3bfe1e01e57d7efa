using System;

/// <summary>
/// A reference by ID to a row of the table of T: Data (PData) looks the row up, and the key
/// converts to that row (none for key 0, an empty node) and to its integer ID. Keys compare by ID, with null as no key.
/// </summary>
public class ViForeignKey32<T> where T : ViSealedData
{
	public Int32 Value;

	public ViForeignKey32()
	{
	}

	public ViForeignKey32(Int32 value)
	{
		Value = value;
	}

	public T Data { get { return ViSealedDB<T>.GetData(Value); } }

	public T PData { get { return Data; } }

	public static implicit operator T(ViForeignKey32<T> key)
	{
		return key == null || key.Value == 0 ? null : key.Data;
	}

	public static implicit operator Int32(ViForeignKey32<T> key)
	{
		return key == null ? 0 : key.Value;
	}

	public static implicit operator UInt32(ViForeignKey32<T> key)
	{
		return key == null ? 0 : (UInt32)key.Value;
	}

	public static bool operator ==(ViForeignKey32<T> a, ViForeignKey32<T> b)
	{
		if ((object)a == null || (object)b == null)
			return a == (object)b;
		return a.Value == b.Value;
	}

	public static bool operator !=(ViForeignKey32<T> a, ViForeignKey32<T> b) { return !(a == b); }

	public static bool operator ==(ViForeignKey32<T> key, Int32 value) { return (object)key != null && key.Value == value; }
	public static bool operator !=(ViForeignKey32<T> key, Int32 value) { return !(key == value); }
	public static bool operator >(ViForeignKey32<T> key, Int32 value) { return (object)key != null && key.Value > value; }
	public static bool operator <(ViForeignKey32<T> key, Int32 value) { return (object)key != null && key.Value < value; }
	public static bool operator >=(ViForeignKey32<T> key, Int32 value) { return (object)key != null && key.Value >= value; }
	public static bool operator <=(ViForeignKey32<T> key, Int32 value) { return (object)key != null && key.Value <= value; }

	public override bool Equals(object obj)
	{
		ViForeignKey32<T> other = obj as ViForeignKey32<T>;
		return (object)other != null && other.Value == Value;
	}

	public override int GetHashCode() { return Value; }

	public override string ToString() { return Value.ToString(); }
}

using System;

/// <summary>An enum value of type T stored as an Int32 in a data table or a property.</summary>
public struct ViEnum32<T>
{
	public Int32 Value;

	public ViEnum32(Int32 value)
	{
		Value = value;
	}

	public T Enum { get { return (T)System.Enum.ToObject(typeof(T), Value); } }

	public static implicit operator Int32(ViEnum32<T> value) { return value.Value; }

	public override string ToString() { return Value.ToString(); }
}

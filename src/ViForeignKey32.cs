using System;

/// <summary>A reference by ID to a row of the table of T; Data looks the row up.</summary>
public struct ViForeignKey32<T> where T : ViSealedData
{
	public Int32 Value;

	public ViForeignKey32(Int32 value)
	{
		Value = value;
	}

	public T Data { get { return ViSealedDB<T>.Data(Value); } }

	public override string ToString() { return Value.ToString(); }
}

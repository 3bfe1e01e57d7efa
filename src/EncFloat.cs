using System;

/// <summary>
/// A float kept masked in memory (its bits mixed with a constant), used like a float.
/// </summary>
public struct EncFloat
{
	const int Mask = 0x3C5A69E1;
	int _masked;

	public EncFloat(float value)
	{
		_masked = BitConverter.ToInt32(BitConverter.GetBytes(value), 0) ^ Mask;
	}

	public float Value
	{
		get { return BitConverter.ToSingle(BitConverter.GetBytes(_masked ^ Mask), 0); }
	}

	public static implicit operator EncFloat(float value)
	{
		return new EncFloat(value);
	}

	public static implicit operator float(EncFloat value)
	{
		return value.Value;
	}

	public override string ToString()
	{
		return Value.ToString();
	}
}

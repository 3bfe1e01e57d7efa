/// <summary>
/// An int kept masked in memory (so memory scanners do not find the plain value), used like an int.
/// </summary>
public struct EncInt32
{
	const int Mask = 0x5A3C96E1;
	int _masked;

	public EncInt32(int value)
	{
		_masked = value ^ Mask;
	}

	public int Value
	{
		get { return _masked ^ Mask; }
	}

	public static implicit operator EncInt32(int value)
	{
		return new EncInt32(value);
	}

	public static implicit operator int(EncInt32 value)
	{
		return value.Value;
	}

	public override string ToString()
	{
		return Value.ToString();
	}
}

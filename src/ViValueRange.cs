
/// <summary>A closed range [Inf, Sup] from a data table.</summary>
public struct ViValueRange
{
	public int Inf;
	public int Sup;

	public bool IsIn(int value)
	{
		return Inf <= value && value <= Sup;
	}

	public bool IsIn(long value)
	{
		return Inf <= value && value <= Sup;
	}
}

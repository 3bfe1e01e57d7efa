/// <summary>
/// Numeric constants of the data: a spell ID is its group times POWER_OF_10_2 plus its level.
/// </summary>
public static class Constant
{
	public const int POWER_OF_10_2 = 100;
}

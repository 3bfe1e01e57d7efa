/// <summary>
/// Shared callback signatures for UI code: Dele for plain notifications (with up to two
/// arguments), BoolDele for questions a widget asks its owner.
/// </summary>
public class UIDelegate
{
	public delegate void Dele();
	public delegate void Dele<T>(T arg);
	public delegate void Dele<T1, T2>(T1 arg1, T2 arg2);

	public delegate bool BoolDele();
	public delegate bool BoolDele<T>(T arg);
}

/// <summary>
/// Holds a name and an unsigned 64-bit value, both assigned in the constructor.
/// </summary>
public class DamageCaculate
{
	public string mName;
	public ulong mValue;
	public DamageCaculate(string name, ulong value)
	{
		mName = name;
		mValue = value;
	}
}

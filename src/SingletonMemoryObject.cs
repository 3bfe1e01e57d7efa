/// <summary>
/// Base of data kept in memory once for the whole run: Instance creates it on first use; Reset
/// puts it back to its starting state.
/// </summary>
public class SingletonMemoryObject<T> where T : SingletonMemoryObject<T>, new()
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
			}
			return _instance;
		}
	}

	public virtual void Reset()
	{
	}
}

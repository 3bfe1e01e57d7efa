using System.Collections.Generic;

/// <summary>
/// Calls handed over from other threads, run on the game thread: Add(callback) queues one and Update runs
/// and clears the queue (calls added while running wait for the next Update).
/// </summary>
public static class ViAsynDelegateInterface
{
	public delegate void Callback();

	private static List<Callback> _list = new List<Callback>();

	public static void Add(Callback callback)
	{
		if (callback == null)
			return;
		lock (_list)
			_list.Add(callback);
	}

	public static void Update()
	{
		Callback[] list;
		lock (_list)
		{
			if (_list.Count == 0)
				return;
			list = _list.ToArray();
			_list.Clear();
		}
		for (int i = 0; i < list.Length; ++i)
			list[i]();
	}
}

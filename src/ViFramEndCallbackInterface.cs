using System.Collections.Generic;

/// <summary>
/// Calls queued once at the end of the frame's update: Add(callback) queues one and Update runs
/// and clears the queue (calls added while running wait for the next Update).
/// </summary>
public static class ViFramEndCallbackInterface
{
	public delegate void Callback();

	private static List<Callback> _list = new List<Callback>();

	public static void Add(Callback callback)
	{
		if (callback != null)
			_list.Add(callback);
	}

	public static void Update()
	{
		if (_list.Count == 0)
			return;
		Callback[] list = _list.ToArray();
		_list.Clear();
		for (int i = 0; i < list.Length; ++i)
			list[i]();
	}
}

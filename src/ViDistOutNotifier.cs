using System.Collections.Generic;

/// <summary>Reports when something goes beyond a distance; every attached notifier is checked once a frame.</summary>
public abstract class ViDistOutNotifier
{
	private static List<ViDistOutNotifier> _list = new List<ViDistOutNotifier>();

	public bool IsAttach { get { return _list.Contains(this); } }

	public void Attach()
	{
		if (!_list.Contains(this))
			_list.Add(this);
	}

	public void Detach()
	{
		_list.Remove(this);
	}

	protected abstract void Update();

	public static void UpdateList()
	{
		ViDistOutNotifier[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			if (_list.Contains(list[i]))
				list[i].Update();
		}
	}
}

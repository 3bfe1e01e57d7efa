using System.Collections.Generic;

/// <summary>Reports when something comes within a distance; every attached notifier is checked once a frame.</summary>
public abstract class ViDistInNotifier
{
	private static List<ViDistInNotifier> _list = new List<ViDistInNotifier>();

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
		ViDistInNotifier[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			if (_list.Contains(list[i]))
				list[i].Update();
		}
	}
}

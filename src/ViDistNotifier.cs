using System.Collections.Generic;

/// <summary>Watches a distance and reports changes; every attached notifier is checked once a frame.</summary>
public abstract class ViDistNotifier
{
	private static List<ViDistNotifier> _list = new List<ViDistNotifier>();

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
		ViDistNotifier[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			if (_list.Contains(list[i]))
				list[i].Update();
		}
	}
}

/*
 * Keeps one static list of attached nodes, and Update ticks a copy of it, so OnTick may attach or
 * detach nodes: a node detached mid-pass is skipped, and one attached waits for the next Update.
 */
using System.Collections.Generic;

/// <summary>Something ticked every frame while attached; GameApplication.Update1 runs Update.</summary>
public abstract class ViTickNode
{
	private static List<ViTickNode> _list = new List<ViTickNode>();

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

	protected abstract void OnTick(float deltaTime);

	public static void Update(float deltaTime)
	{
		ViTickNode[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			if (_list.Contains(list[i]))
				list[i].OnTick(deltaTime);
		}
	}
}

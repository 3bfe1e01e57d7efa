/*
 * Attach adds a node at most once to a static list shared by all subclasses; Update ticks a copy
 * of that list, skipping nodes detached earlier in the same pass.
 */
using System.Collections.Generic;

/// <summary>A tick node for level-of-detail work, ticked every frame while attached (GameApplication.Update1).</summary>
public abstract class ViLodTickNode
{
	private static List<ViLodTickNode> _list = new List<ViLodTickNode>();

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
		ViLodTickNode[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			if (_list.Contains(list[i]))
				list[i].OnTick(deltaTime);
		}
	}
}

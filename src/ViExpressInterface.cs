/*
 * Attach adds an expression at most once to a static list shared by all subclasses; UpdateAll
 * calls Update on each attached one with the frame's delta time.
 */
using System.Collections.Generic;

/// <summary>A running visual expression (effect) updated every frame while attached (GameApplication.Update0).</summary>
public abstract class ViExpressInterface
{
	private static List<ViExpressInterface> _list = new List<ViExpressInterface>();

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

	protected abstract void Update(float deltaTime);

	public static void UpdateAll(float deltaTime)
	{
		ViExpressInterface[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			// Runs over a copy and skips expressions detached earlier in the same pass.
			if (_list.Contains(list[i]))
				list[i].Update(deltaTime);
		}
	}
}

using System.Collections.Generic;

/// <summary>
/// Waits for a set of named steps: Reset(callback) starts a new flow, Wait(name) adds a step,
/// Complete(name) finishes one, and the callback runs once when the last step is complete.
/// </summary>
public class ViWorkFlowEvent
{
	public delegate void Callback();

	private HashSet<string> _waits = new HashSet<string>();
	private Callback _callback;

	/// <summary>Steps still waited for.</summary>
	public int Count { get { return _waits.Count; } }

	public void Reset(Callback callback)
	{
		_waits.Clear();
		_callback = callback;
	}

	public void Wait(string name)
	{
		_waits.Add(name);
	}

	public void Complete(string name)
	{
		if (!_waits.Remove(name) || _waits.Count > 0)
			return;
		Callback callback = _callback;
		_callback = null;
		if (callback != null)
			callback();
	}
}

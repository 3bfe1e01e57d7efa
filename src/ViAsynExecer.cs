/*
 * All subclasses share one static list of executers. Attach stores the callbacks, clears the
 * exception flag and adds the executer once. UpdateAll calls TryLoad on each pass and checks
 * failure before completion. It detaches the executer before calling the callback, so a callback
 * may attach it again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A task run a step each frame: once attached, UpdateAll (GameApplication.Update1) calls TryLoad
/// until IsLoaded or IsException, then detaches it and calls the matching callback.
/// </summary>
public abstract class ViAsynExecer
{
	public delegate void Callback(ViAsynExecer loader);

	private static List<ViAsynExecer> _list = new List<ViAsynExecer>();

	protected bool _exception;
	private Callback _completed;
	private Callback _failed;
	private bool _attached;

	/// <summary>
	/// The base never completes; subclasses override IsLoaded and TryLoad.
	/// </summary>
	public virtual bool IsLoaded { get { return false; } }
	public virtual float Progress { get { return IsLoaded ? 1 : 0; } }
	public virtual bool IsException { get { return _exception; } }
	public bool IsLoading { get { return _attached; } }

	public virtual void TryLoad()
	{
	}

	public void Attach(Callback completed, Callback failed)
	{
		_completed = completed;
		_failed = failed;
		_exception = false;
		if (!_attached)
		{
			_attached = true;
			_list.Add(this);
		}
	}

	public void Detach()
	{
		_attached = false;
		_list.Remove(this);
	}

	public static void UpdateAll(float deltaTime)
	{
		// The loop runs on a copy, so callbacks and TryLoad may attach or detach executers during
		// the pass.
		ViAsynExecer[] list = _list.ToArray();
		for (int i = 0; i < list.Length; ++i)
		{
			ViAsynExecer execer = list[i];
			if (!execer._attached)
				continue;
			execer.TryLoad();
			// TryLoad may detach its own executer, and then no callback runs.
			if (!execer._attached)
				continue;
			if (execer.IsException)
			{
				Callback failed = execer._failed;
				execer.Detach();
				if (failed != null)
					failed(execer);
			}
			else if (execer.IsLoaded)
			{
				Callback completed = execer._completed;
				execer.Detach();
				if (completed != null)
					completed(execer);
			}
		}
	}
}

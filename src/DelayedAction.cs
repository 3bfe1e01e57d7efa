using UnityEngine;
using System;

public class DelayedAction
{
	/// <summary>
	/// Stored as given; no unit or countdown is applied here.
	/// </summary>
	public float delay;
	public Action action;
	/// <summary>
	/// Extra wait, added to delay, before the action that follows this one.
	/// </summary>
	public float additionalWaitTime;
	/// <summary>
	/// The wait this action had before it ran.
	/// </summary>
	public float WaitTimeLeft;

	public DelayedAction(float _delay,Action _action)
	{
		delay = _delay;
		action = _action;
	}

	public void OnTimeUp()
	{
		if (action != null)
		{
			action();
		}
	}
}

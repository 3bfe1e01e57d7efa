using UnityEngine;
using System;

public class DelayedAction
{
	/// <summary>
	/// Stored as given; no unit or countdown is applied here.
	/// </summary>
	public float delay;
	public Action action;

	public DelayedAction(float _delay,Action _action)
	{
		delay = _delay;
		action = _action;
	}
}

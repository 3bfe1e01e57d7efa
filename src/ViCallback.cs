using System;

/// <summary>
/// A callback slot: attached to one ViEventList with a delegate, fired by the list in attach
/// order, and detached by End() (also while the list is firing).
/// </summary>
public class ViCallback<T0, T1>
{
	public delegate void Callback(UInt32 eventId, T0 param0, T1 param1);

	internal ViEventList<T0, T1> _list;
	internal Callback _dele;

	public void End()
	{
		if (_list != null)
			_list.Detach(this);
		_dele = null;
	}

	public void Invoke(UInt32 eventId, T0 param0, T1 param1)
	{
		Callback dele = _dele;
		if (dele != null)
			dele(eventId, param0, param1);
	}
}

/// <summary>One-argument form of ViCallback.</summary>
public class ViCallback<T>
{
	public delegate void Callback(UInt32 eventId, T param);

	internal ViEventList<T> _list;
	internal Callback _dele;

	public void End()
	{
		if (_list != null)
			_list.Detach(this);
		_dele = null;
	}

	public void Invoke(UInt32 eventId, T param)
	{
		Callback dele = _dele;
		if (dele != null)
			dele(eventId, param);
	}
}

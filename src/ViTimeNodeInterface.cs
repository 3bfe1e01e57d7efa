using System;

/// <summary>
/// A node the timer (ViTimerInstance) holds while it is armed; the timer fires it once its time
/// comes. Detach() disarms it.
/// </summary>
public abstract class ViTimeNodeInterface
{
	internal double _fireTime;
	internal bool _attached;

	public bool IsAttach() { return _attached; }

	/// <summary>Server time (1/100 s since 1970) at which the node fires.</summary>
	public UInt64 EndTime { get { return ViTimerInstance.ServerTimeAt(_fireTime); } }

	public void Detach()
	{
		ViTimerInstance.Remove(this);
	}

	internal abstract void Exec();
}

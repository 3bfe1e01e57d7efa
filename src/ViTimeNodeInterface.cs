using System;

/// <summary>
/// A node the timer (ViTimerInstance) holds while it is armed; the timer fires it once its time
/// comes. Detach() disarms it.
/// </summary>
public abstract class ViTimeNodeInterface
{
	internal double _fireTime;
	internal bool _attached;

	public void Detach()
	{
		ViTimerInstance.Remove(this);
	}

	internal abstract void Exec();
}

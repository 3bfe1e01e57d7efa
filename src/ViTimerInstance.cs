using System;
using System.Collections.Generic;

/// <summary>
/// The game clock and one-shot timers. Times on the server's scale are 1/100 s since 1970
/// (ServerTime, Time1970); Start sets that clock and Update(deltaSeconds), run every frame from
/// GameApplication.Update1, advances it and fires the timer nodes that are due, earliest first.
/// </summary>
public static class ViTimerInstance
{
	private static long _startTime1970;
	private static double _accumulate;
	private static List<ViTimeNodeInterface> _nodes = new List<ViTimeNodeInterface>();

	public static UInt64 LastAsyncServerTime;

	/// <summary>Seconds passed on the game clock since Start.</summary>
	public static double Time { get { return _accumulate; } }

	/// <summary>The engine's time of the current frame, in seconds.</summary>
	public static float DeltaTime { get { return UnityEngine.Time.deltaTime; } }

	/// <summary>Milliseconds on the local clock, for measuring intervals.</summary>
	public static long LocalTime { get { return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; } }

	public static long Time1970 { get { return _startTime1970 + (long)(_accumulate * 100.0); } }

	public static UInt64 ServerTime { get { return (UInt64)Math.Max(0L, Time1970); } }

	public static void Start(long time1970, long timeAccumulate, UInt32 span, UInt32 rollSize0, UInt32 rollSize1)
	{
		double accumulate = timeAccumulate / 100.0;
		// Armed nodes keep the time they still have to wait.
		for (int i = 0; i < _nodes.Count; ++i)
			_nodes[i]._fireTime += accumulate - _accumulate;
		_startTime1970 = time1970 - timeAccumulate;
		_accumulate = accumulate;
	}

	/// <summary>Sets the accumulated game time (1/100 s) the server reports.</summary>
	public static void SetTime(long timeAccumulate)
	{
		double now = timeAccumulate / 100.0;
		if (now > _accumulate)
			_accumulate = now;
	}

	/// <summary>Arms node to call callback once, after the given seconds.</summary>
	public static void SetTime(ViTimeNode1 node, float seconds, ViTimeNode1.Callback callback)
	{
		if (node == null)
			return;
		Remove(node);
		node._dele = callback;
		// At least a tick ahead, so a node re-armed from its own callback waits for the next frame.
		node._fireTime = _accumulate + Math.Max(1e-6, seconds);
		node._attached = true;
		_nodes.Add(node);
	}

	public static void Remove(ViTimeNodeInterface node)
	{
		if (node != null && node._attached)
		{
			node._attached = false;
			_nodes.Remove(node);
		}
	}

	public static void Update(float deltaTime)
	{
		_accumulate += deltaTime;
		while (true)
		{
			ViTimeNodeInterface due = null;
			for (int i = 0; i < _nodes.Count; ++i)
			{
				if (_nodes[i]._fireTime <= _accumulate && (due == null || _nodes[i]._fireTime < due._fireTime))
					due = _nodes[i];
			}
			if (due == null)
				break;
			Remove(due);
			due.Exec();
		}
	}

	public static DateTime Date(long time1970)
	{
		return new DateTime(1970, 1, 1).AddSeconds(time1970 / 100.0);
	}

	public static DateTime ServerDateTime()
	{
		return Date(Time1970);
	}
}

using System;
using System.Collections.Generic;

/// <summary>
/// Windows waiting to be shown one after another (fate tips, fight power pop-ups): each is queued
/// with the callback that shows it and the callback's two arguments. When the window on screen
/// closes, PopWindow shows the next one.
/// </summary>
public class DelayShowWindow
{
	public delegate void DeleShowWindow(object p1, object p2);

	class Entry
	{
		public Type windowType;
		public DeleShowWindow callback;
		public object p1;
		public object p2;
	}

	static DelayShowWindow _instance;
	List<Entry> _queue = new List<Entry>();

	public static DelayShowWindow Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DelayShowWindow();
			}
			return _instance;
		}
	}

	public void AddCallBackWindow(Type windowType, DeleShowWindow callback, object p1 = null, object p2 = null)
	{
		Entry entry = new Entry();
		entry.windowType = windowType;
		entry.callback = callback;
		entry.p1 = p1;
		entry.p2 = p2;
		_queue.Add(entry);
	}

	// Shows the next queued window, whatever its kind; false when none is waiting.
	public bool PopWindow()
	{
		return _Show(0);
	}

	// Shows the next queued window of this kind; false when none is waiting.
	public bool PopWindow(Type windowType)
	{
		for (int i = 0; i < _queue.Count; i++)
		{
			if (_queue[i].windowType == windowType)
			{
				return _Show(i);
			}
		}
		return false;
	}

	// Drops every window still waiting.
	public void FlushWindow()
	{
		_queue.Clear();
	}

	bool _Show(int index)
	{
		if (index >= _queue.Count)
		{
			return false;
		}
		Entry entry = _queue[index];
		_queue.RemoveAt(index);
		if (entry.callback != null)
		{
			entry.callback(entry.p1, entry.p2);
		}
		return true;
	}
}

using System;
using System.Collections.Generic;

/// <summary>
/// An ordered list of callback slots. Invoke fires every slot attached when it starts, in attach
/// order; a slot detached meanwhile (even by an earlier callback) is skipped, one attached
/// meanwhile waits for the next Invoke.
/// </summary>
public class ViEventList<T0, T1>
{
	private List<ViCallback<T0, T1>> _nodes = new List<ViCallback<T0, T1>>();

	public int Count { get { return _nodes.Count; } }

	public void Attach(ViCallback<T0, T1> node, ViCallback<T0, T1>.Callback dele)
	{
		if (node == null)
			return;
		node.End();
		node._dele = dele;
		node._list = this;
		_nodes.Add(node);
	}

	public void Detach(ViCallback<T0, T1> node)
	{
		if (node != null && node._list == this)
		{
			_nodes.Remove(node);
			node._list = null;
		}
	}

	public void Invoke(UInt32 eventId, T0 param0, T1 param1)
	{
		if (_nodes.Count == 0)
			return;
		ViCallback<T0, T1>[] nodes = _nodes.ToArray();
		for (int i = 0; i < nodes.Length; ++i)
		{
			if (nodes[i]._list == this)
				nodes[i].Invoke(eventId, param0, param1);
		}
	}

	public void Clear()
	{
		for (int i = 0; i < _nodes.Count; ++i)
			_nodes[i]._list = null;
		_nodes.Clear();
	}
}

/// <summary>One-argument form of ViEventList.</summary>
public class ViEventList<T>
{
	private List<ViCallback<T>> _nodes = new List<ViCallback<T>>();

	public int Count { get { return _nodes.Count; } }

	public void Attach(ViCallback<T> node, ViCallback<T>.Callback dele)
	{
		if (node == null)
			return;
		node.End();
		node._dele = dele;
		node._list = this;
		_nodes.Add(node);
	}

	public void Detach(ViCallback<T> node)
	{
		if (node != null && node._list == this)
		{
			_nodes.Remove(node);
			node._list = null;
		}
	}

	public void Invoke(UInt32 eventId, T param)
	{
		if (_nodes.Count == 0)
			return;
		ViCallback<T>[] nodes = _nodes.ToArray();
		for (int i = 0; i < nodes.Length; ++i)
		{
			if (nodes[i]._list == this)
				nodes[i].Invoke(eventId, param);
		}
	}

	public void Clear()
	{
		for (int i = 0; i < _nodes.Count; ++i)
			_nodes[i]._list = null;
		_nodes.Clear();
	}
}

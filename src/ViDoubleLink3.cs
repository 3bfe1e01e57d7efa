/*
 * Keeps items in a circular chain closed by the _root sentinel, so inserting and removing at
 * either end needs no null checks. Each node records its owning list in _list, and _count follows
 * every link and unlink. Pushing a node that is already in a list moves it here.
 */
using System;

/// <summary>
/// Intrusive double link with a sentinel node. Walk it with
/// <c>node = GetHead(); while (!IsEnd(node)) { ...; ViDoubleLink3&lt;T&gt;.Next(ref node); }</c>;
/// a node may be removed while walking if the walker stepped past it first.
/// </summary>
public class ViDoubleLink3<T>
{
	private readonly ViDoubleLinkNode3<T> _root = new ViDoubleLinkNode3<T>();
	private int _count;

	public ViDoubleLink3()
	{
		// An empty list is the sentinel pointing at itself both ways, so GetHead returns _root and
		// IsEnd is true at once.
		_root._next = _root;
		_root._pre = _root;
	}

	public static void Next(ref ViDoubleLinkNode3<T> node)
	{
		node = node._next;
	}

	public ViDoubleLinkNode3<T> GetHead() { return _root._next; }
	public ViDoubleLinkNode3<T> GetTail() { return _root._pre; }
	public bool IsEnd(ViDoubleLinkNode3<T> node) { return node == null || node == _root; }
	public int Count { get { return _count; } }
	public int Size() { return _count; }
	public bool Has(T data) { return _Find(data) != null; }

	public ViDoubleLinkNode3<T> PushBack(T data)
	{
		ViDoubleLinkNode3<T> node = new ViDoubleLinkNode3<T>(data);
		PushBack(node);
		return node;
	}

	public ViDoubleLinkNode3<T> PushFront(T data)
	{
		ViDoubleLinkNode3<T> node = new ViDoubleLinkNode3<T>(data);
		PushFront(node);
		return node;
	}

	public void PushBack(ViDoubleLinkNode3<T> node)
	{
		_Insert(node, _root._pre, _root);
	}

	public void PushFront(ViDoubleLinkNode3<T> node)
	{
		_Insert(node, _root, _root._next);
	}

	/// <summary>Removes the node; a node not in this list, found by Data otherwise.</summary>
	public void Remove(ViDoubleLinkNode3<T> node)
	{
		if (node == null)
			return;
		// A node owned by another list, or by none, is not unlinked itself; the first node here
		// whose Data equals its Data is removed instead.
		if (node._list != this)
		{
			node = _Find(node.Data);
			if (node == null)
				return;
		}
		node._pre._next = node._next;
		node._next._pre = node._pre;
		node._list = null;
		--_count;
	}

	public void PopBack()
	{
		if (_count > 0)
			Remove(_root._pre);
	}

	public void Clear()
	{
		// Only each node's _list is reset; the sentinel is then closed on itself.
		ViDoubleLinkNode3<T> node = _root._next;
		while (node != _root)
		{
			ViDoubleLinkNode3<T> next = node._next;
			node._list = null;
			node = next;
		}
		_root._next = _root;
		_root._pre = _root;
		_count = 0;
	}

	private ViDoubleLinkNode3<T> _Find(T data)
	{
		for (ViDoubleLinkNode3<T> node = _root._next; node != _root; node = node._next)
		{
			if (Object.Equals(node.Data, data))
				return node;
		}
		return null;
	}

	private void _Insert(ViDoubleLinkNode3<T> node, ViDoubleLinkNode3<T> pre, ViDoubleLinkNode3<T> next)
	{
		// A node already in a list, this one included, is unlinked first, so _count is lowered
		// before it is raised again.
		if (node._list != null)
			node._list.Remove(node);
		node._pre = pre;
		node._next = next;
		pre._next = node;
		next._pre = node;
		node._list = this;
		++_count;
	}
}

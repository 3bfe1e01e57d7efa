using System;
using System.Collections.Generic;

/// <summary>
/// Event callbacks keyed by event ID: Invoke(eventId) fires the slots attached to that ID in
/// attach order; a slot may detach while firing.
/// </summary>
public class ViTupleCaller
{
	private Dictionary<UInt32, List<ViAsynTupleCallback>> _lists = new Dictionary<UInt32, List<ViAsynTupleCallback>>();

	public void Attach(UInt32 eventId, ViAsynTupleCallback node, ViAsynTupleCallback.Callback dele)
	{
		if (node == null)
			return;
		node.End();
		List<ViAsynTupleCallback> list;
		if (!_lists.TryGetValue(eventId, out list))
		{
			list = new List<ViAsynTupleCallback>();
			_lists.Add(eventId, list);
		}
		node._caller = this;
		node._eventId = eventId;
		node._dele = dele;
		list.Add(node);
	}

	public void Detach(ViAsynTupleCallback node)
	{
		List<ViAsynTupleCallback> list;
		if (node == null || node._caller != this || !_lists.TryGetValue(node._eventId, out list))
			return;
		list.Remove(node);
		node._caller = null;
	}

	public void Invoke(UInt32 eventId)
	{
		List<ViAsynTupleCallback> list;
		if (!_lists.TryGetValue(eventId, out list) || list.Count == 0)
			return;
		ViAsynTupleCallback[] nodes = list.ToArray();
		for (int i = 0; i < nodes.Length; ++i)
		{
			ViAsynTupleCallback.Callback dele = nodes[i]._dele;
			if (nodes[i]._caller == this && dele != null)
				dele(eventId);
		}
	}
}

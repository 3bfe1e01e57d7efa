using System;
using System.Collections.Generic;

/// <summary>
/// A received dictionary of TReceive entries keyed by TKey (a ViStreamUInt16/32/64 around the
/// plain TKeyValue); TProperty is the plain record an entry mirrors. A key is written as its plain
/// TKeyValue. Wire format: Start = UInt32 count, then key and entry Start for each. Update = a
/// byte operator (ViDataArrayOperator): Add = key, then the entry's Start (replacing any entry of
/// that key); DATA_ARRAY_OPERATOR_SET = the same for an entry set whole; Remove = key; Update =
/// key, then that entry's Update; Clear; Reset = the whole dictionary's Start. Each raises
/// UpdateArrayCallbackList (operator, key, entry or null), then CallbackList.
/// </summary>
public class ViReceiveDataDictionary<TKey, TKeyValue, TReceive, TProperty> : ViReceiveDataNode where TReceive : ViReceiveDataNode, new()
{
	private Dictionary<TKey, ViReceiveDataDictionaryNode<TKey, TReceive>> _array = new Dictionary<TKey, ViReceiveDataDictionaryNode<TKey, TReceive>>();
	private ViEventAsynList<TKey, TReceive> _updateArrayCallbackList = new ViEventAsynList<TKey, TReceive>();

	public Dictionary<TKey, ViReceiveDataDictionaryNode<TKey, TReceive>> Array { get { return _array; } }

	public ViEventAsynList<TKey, TReceive> UpdateArrayCallbackList { get { return _updateArrayCallbackList; } }

	public int Count { get { return _array.Count; } }

	public bool Contain(TKey key)
	{
		return _array.ContainsKey(key);
	}

	public bool TryGetValue(TKey key, out TReceive value)
	{
		ViReceiveDataDictionaryNode<TKey, TReceive> node;
		if (_array.TryGetValue(key, out node))
		{
			value = node.Property;
			return true;
		}
		value = null;
		return false;
	}

	/// <summary>Finds the key of an entry; key is left unchanged when the entry is not here.</summary>
	public bool TryGetKey(TReceive value, ref TKey key)
	{
		foreach (KeyValuePair<TKey, ViReceiveDataDictionaryNode<TKey, TReceive>> pair in _array)
		{
			if (pair.Value.Property == value)
			{
				key = pair.Key;
				return true;
			}
		}
		return false;
	}

	public override void Start(ViIStream IS, ViEntity entity)
	{
		_array.Clear();
		UInt32 count;
		if (!IS.Read(out count))
			return;
		for (UInt32 i = 0; i < count; ++i)
		{
			TKey key;
			if (!_ReadKey(IS, out key))
				return;
			_array[key] = _ReadEntry(key, IS, entity);
		}
	}

	public override void Update(ViIStream IS, ViEntity entity)
	{
		byte op;
		if (!IS.Read(out op))
			return;
		TKey key = default(TKey);
		TReceive entry = null;
		ViReceiveDataDictionaryNode<TKey, TReceive> node;
		switch ((ViDataArrayOperator)op)
		{
			case ViDataArrayOperator.Add:
			case ViDataArrayOperator.DATA_ARRAY_OPERATOR_SET:
				if (!_ReadKey(IS, out key))
					return;
				node = _ReadEntry(key, IS, entity);
				_array[key] = node;
				entry = node.Property;
				break;
			case ViDataArrayOperator.Remove:
				if (!_ReadKey(IS, out key) || !_array.TryGetValue(key, out node))
					return;
				_array.Remove(key);
				entry = node.Property;
				entry.End(entity);
				break;
			case ViDataArrayOperator.Update:
				if (!_ReadKey(IS, out key) || !_array.TryGetValue(key, out node))
					return;
				entry = node.Property;
				entry.Parent = null;
				entry.Update(IS, entity);
				entry.Parent = this;
				break;
			case ViDataArrayOperator.Clear:
				End(entity);
				break;
			case ViDataArrayOperator.Reset:
				Start(IS, entity);
				break;
			default:
				return;
		}
		_updateArrayCallbackList.Invoke(op, key, entry);
		OnUpdateInvoke(null);
	}

	public override void End(ViEntity entity)
	{
		foreach (ViReceiveDataDictionaryNode<TKey, TReceive> node in _array.Values)
			node.Property.End(entity);
		_array.Clear();
	}

	private ViReceiveDataDictionaryNode<TKey, TReceive> _ReadEntry(TKey key, ViIStream IS, ViEntity entity)
	{
		TReceive property = new TReceive();
		property.Parent = this;
		property.Start(IS, entity);
		return new ViReceiveDataDictionaryNode<TKey, TReceive>(key, property);
	}

	private static bool _ReadKey(ViIStream IS, out TKey key)
	{
		key = default(TKey);
		object value;
		Type type = typeof(TKeyValue);
		if (type == typeof(UInt16)) { UInt16 v; if (!IS.Read(out v)) return false; value = v; }
		else if (type == typeof(UInt32)) { UInt32 v; if (!IS.Read(out v)) return false; value = v; }
		else if (type == typeof(UInt64)) { UInt64 v; if (!IS.Read(out v)) return false; value = v; }
		else if (type == typeof(Int32)) { Int32 v; if (!IS.Read(out v)) return false; value = v; }
		else if (type == typeof(Int64)) { Int64 v; if (!IS.Read(out v)) return false; value = v; }
		else if (type == typeof(string)) { string v; if (!IS.Read(out v)) return false; value = v; }
		else return false;
		key = typeof(TKey) == type ? (TKey)value : (TKey)Activator.CreateInstance(typeof(TKey), value);
		return true;
	}
}

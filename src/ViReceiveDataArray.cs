using System;
using System.Collections.Generic;

/// <summary>
/// A received array of TReceive elements (TProperty is the plain record the element mirrors).
/// Wire format: Start = UInt32 count, then each element's Start. Update = a byte operator
/// (ViDataArrayOperator): Add = an element's Start, appended; Remove = UInt32 index;
/// Update = UInt32 index, then that element's Update; Clear; Reset = the whole array's Start.
/// Each raises UpdateArrayCallbackList (operator, element or null), then CallbackList.
/// </summary>
public class ViReceiveDataArray<TReceive, TProperty> : ViReceiveDataNode where TReceive : ViReceiveDataNode, new()
{
	private List<ViReceiveDataArrayNode<TReceive>> _array = new List<ViReceiveDataArrayNode<TReceive>>();
	private ViEventAsynList<TReceive> _updateArrayCallbackList = new ViEventAsynList<TReceive>();

	public List<ViReceiveDataArrayNode<TReceive>> Array { get { return _array; } }

	public ViEventAsynList<TReceive> UpdateArrayCallbackList { get { return _updateArrayCallbackList; } }

	public int Count { get { return _array.Count; } }

	public ViReceiveDataArrayNode<TReceive> this[int index] { get { return _array[index]; } }

	public override void Start(ViIStream IS, ViEntity entity)
	{
		_array.Clear();
		UInt32 count;
		if (!IS.Read(out count))
			return;
		for (UInt32 i = 0; i < count; ++i)
			_array.Add(_ReadElement(IS, entity));
	}

	public override void Update(ViIStream IS, ViEntity entity)
	{
		byte op;
		if (!IS.Read(out op))
			return;
		UInt32 index;
		TReceive element = null;
		switch ((ViDataArrayOperator)op)
		{
			case ViDataArrayOperator.Add:
				ViReceiveDataArrayNode<TReceive> node = _ReadElement(IS, entity);
				_array.Add(node);
				element = node.Property;
				break;
			case ViDataArrayOperator.Remove:
				if (!IS.Read(out index) || index >= _array.Count)
					return;
				element = _array[(int)index].Property;
				_array.RemoveAt((int)index);
				element.End(entity);
				break;
			case ViDataArrayOperator.Update:
				if (!IS.Read(out index) || index >= _array.Count)
					return;
				element = _array[(int)index].Property;
				element.Parent = null;
				element.Update(IS, entity);
				element.Parent = this;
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
		_updateArrayCallbackList.Invoke(op, element);
		OnUpdateInvoke(null);
	}

	public override void End(ViEntity entity)
	{
		for (int i = 0; i < _array.Count; ++i)
			_array[i].Property.End(entity);
		_array.Clear();
	}

	private ViReceiveDataArrayNode<TReceive> _ReadElement(ViIStream IS, ViEntity entity)
	{
		TReceive property = new TReceive();
		property.Parent = this;
		property.Start(IS, entity);
		return new ViReceiveDataArrayNode<TReceive>(property);
	}
}

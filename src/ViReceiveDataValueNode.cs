using System;
using System.Collections.Generic;

/// <summary>
/// A received plain value: Start reads it, Update reads the new one and raises the callbacks with
/// the old one. Each kind converts implicitly to its value.
/// </summary>
public abstract class ViReceiveDataValueNode<T> : ViReceiveDataNode
{
	public T Value;

	protected abstract bool ReadValue(ViIStream IS, out T value);

	public override void Start(ViIStream IS, ViEntity entity)
	{
		T value;
		if (ReadValue(IS, out value))
			Value = value;
	}

	public override void Update(ViIStream IS, ViEntity entity)
	{
		T value;
		if (!ReadValue(IS, out value))
			return;
		T old = Value;
		Value = value;
		OnUpdateInvoke(old);
	}

	public override void End(ViEntity entity)
	{
		Value = default(T);
	}

	public override string ToString()
	{
		return Value == null ? string.Empty : Value.ToString();
	}

	/// <summary>Orders two received values by their values (a null node counts as the default).</summary>
	public int CompareTo(ViReceiveDataValueNode<T> other)
	{
		return Comparer<T>.Default.Compare(Value, other == null ? default(T) : other.Value);
	}
}

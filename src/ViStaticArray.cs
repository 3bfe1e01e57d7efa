/*
 * Fills every slot at construction: when T is a concrete reference type with a public
 * parameterless constructor, each slot gets its own new instance, while value types keep their
 * defaults and other reference types stay null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>A fixed-size array field of a data table row; every slot holds a value from the start.</summary>
public class ViStaticArray<T> : IEnumerable<T>
{
	private T[] _array;

	public ViStaticArray(uint size)
	{
		_array = new T[size];
		if (!typeof(T).IsValueType && !typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null)
		{
			for (uint i = 0; i < size; ++i)
				_array[i] = (T)Activator.CreateInstance(typeof(T));
		}
	}

	public int Length { get { return _array.Length; } }
	public int Count { get { return _array.Length; } }

	public T this[int index]
	{
		get { return _array[index]; }
		set { _array[index] = value; }
	}

	public T[] Array { get { return _array; } }

	/// <summary>
	/// Hands out the inner array itself, not a copy, so writes through it change this object.
	/// </summary>
	public static implicit operator T[](ViStaticArray<T> array) { return array == null ? null : array._array; }

	public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)_array).GetEnumerator(); }
	IEnumerator IEnumerable.GetEnumerator() { return _array.GetEnumerator(); }
}

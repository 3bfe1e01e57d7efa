/*
 * Each Read builds a new result and reports success as a bool. The ref overloads assign the
 * caller's variable only when the read succeeds, so a failure leaves it unchanged. List elements
 * go through the same single-value Read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes a UInt64Property as its UInt64 Value; lists as a UInt32 count then the items.</summary>
public static class UInt64PropertySerializer
{
	public static void Append(ViOStream OS, UInt64Property value)
	{
		OS.Append(value.Value);
	}

	public static bool Read(ViIStream IS, out UInt64Property value)
	{
		// On failure the out value is still a new object, with Value 0.
		value = new UInt64Property();
		UInt64 v;
		if (!IS.Read(out v))
			return false;
		value.Value = v;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref UInt64Property value) where TStream : ViIStream
	{
		UInt64Property v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<UInt64Property> list)
	{
		// A null list is written as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<UInt64Property> list)
	{
		// A failed element read stops the loop, leaving the out list with the elements read so
		// far.
		list = new List<UInt64Property>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			UInt64Property v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<UInt64Property> list) where TStream : ViIStream
	{
		List<UInt64Property> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

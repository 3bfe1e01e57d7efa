/*
 * Append and Read mirror each other, so both sides must keep the same field order; each Read
 * returns false at the first value the stream cannot supply, and the ref overloads leave the
 * caller's variable untouched on failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes a ViVector3 as x, y, z floats; lists as a UInt32 count then the items.</summary>
public static class ViVector3Serializer
{
	public static void Append(ViOStream OS, ViVector3 value)
	{
		OS.Append(value.x);
		OS.Append(value.y);
		OS.Append(value.z);
	}

	public static bool Read(ViIStream IS, out ViVector3 value)
	{
		// Zeroing first keeps value fully assigned when the && chain stops at a failed field.
		value = default(ViVector3);
		return IS.Read(out value.x) && IS.Read(out value.y) && IS.Read(out value.z);
	}

	public static bool Read<TStream>(TStream IS, ref ViVector3 value) where TStream : ViIStream
	{
		ViVector3 v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ViVector3> list)
	{
		// A null list is written as count 0, so it reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ViVector3> list)
	{
		list = new List<ViVector3>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ViVector3 v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ViVector3> list) where TStream : ViIStream
	{
		List<ViVector3> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

/*
 * Serializes a DoubleRewardProperty as DoubleType, DoubleNote, EndTime, StartTime, and reads them
 * back in that order, returning false as soon as one read fails. EndTime goes out before
 * StartTime, as the class declares them. Changing the order on only one side swaps the two times
 * on read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DoubleRewardProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class DoubleRewardPropertySerializer
{
	public static void Append(ViOStream OS, DoubleRewardProperty value)
	{
		OS.Append(value.DoubleType);
		OS.Append(value.DoubleNote);
		OS.Append(value.EndTime);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out DoubleRewardProperty value)
	{
		// A fresh object is made first, so a failed read still leaves value non-null, holding
		// whatever fields were read.
		value = new DoubleRewardProperty();
		if (!IS.Read(out value.DoubleType)) return false;
		if (!IS.Read(out value.DoubleNote)) return false;
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DoubleRewardProperty value) where TStream : ViIStream
	{
		DoubleRewardProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DoubleRewardProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list, not as null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DoubleRewardProperty> list)
	{
		list = new List<DoubleRewardProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DoubleRewardProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DoubleRewardProperty> list) where TStream : ViIStream
	{
		List<DoubleRewardProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

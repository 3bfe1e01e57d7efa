/*
 * Serialises CornucopiaDataProperty with EndTime written before StartTime. Read takes them in that
 * same order, so swapping either side alone would swap the two times on read-back.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads CornucopiaDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class CornucopiaDataPropertySerializer
{
	public static void Append(ViOStream OS, CornucopiaDataProperty value)
	{
		OS.Append(value.EndTime);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out CornucopiaDataProperty value)
	{
		// A fresh object exists before reading: if EndTime reads but StartTime fails, value still
		// holds the EndTime that was read.
		value = new CornucopiaDataProperty();
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref CornucopiaDataProperty value) where TStream : ViIStream
	{
		CornucopiaDataProperty v;
		// The ref form assigns value only when the whole read succeeds.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<CornucopiaDataProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<CornucopiaDataProperty> list)
	{
		list = new List<CornucopiaDataProperty>();
		UInt32 count;
		// Without a readable count the method fails and returns an empty list.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			CornucopiaDataProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<CornucopiaDataProperty> list) where TStream : ViIStream
	{
		List<CornucopiaDataProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

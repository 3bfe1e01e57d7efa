/*
 * Moves FactionTechProperty values between objects and a ViOStream or ViIStream, writing TechExp
 * and then TechLevel. Every Read returns false at the first value the stream cannot supply. The
 * ref overloads assign only after a full read, so on failure the caller's variable keeps its old
 * value.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionTechProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionTechPropertySerializer
{
	public static void Append(ViOStream OS, FactionTechProperty value)
	{
		OS.Append(value.TechExp);
		OS.Append(value.TechLevel);
	}

	public static bool Read(ViIStream IS, out FactionTechProperty value)
	{
		value = new FactionTechProperty();
		// Fields must be read in exactly the order Append writes them, or each value lands in the
		// wrong field.
		if (!IS.Read(out value.TechExp)) return false;
		if (!IS.Read(out value.TechLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionTechProperty value) where TStream : ViIStream
	{
		FactionTechProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionTechProperty> list)
	{
		// A null list goes out as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionTechProperty> list)
	{
		list = new List<FactionTechProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionTechProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionTechProperty> list) where TStream : ViIStream
	{
		List<FactionTechProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

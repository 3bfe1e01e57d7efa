/*
 * Converts FactionRankProperty records and lists to and from stream data. Append writes the eight
 * fields in declaration order, and Read consumes them in that same order, returning false at the
 * first value the stream cannot supply. Changing one order without the other shifts every later
 * field. The ref overloads wrap the out overloads.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionRankPropertySerializer
{
	public static void Append(ViOStream OS, FactionRankProperty value)
	{
		OS.Append(value.ActiveValue);
		OS.Append(value.FactionID);
		OS.Append(value.FactionLevel);
		OS.Append(value.FactionName);
		OS.Append(value.MasterName);
		OS.Append(value.MasterShowHeroID);
		OS.Append(value.MemberCount);
		OS.Append(value.NoticeMessage);
	}

	public static bool Read(ViIStream IS, out FactionRankProperty value)
	{
		// Created first, so a failed read still hands back a partly filled object.
		value = new FactionRankProperty();
		if (!IS.Read(out value.ActiveValue)) return false;
		if (!IS.Read(out value.FactionID)) return false;
		if (!IS.Read(out value.FactionLevel)) return false;
		if (!IS.Read(out value.FactionName)) return false;
		if (!IS.Read(out value.MasterName)) return false;
		if (!IS.Read(out value.MasterShowHeroID)) return false;
		if (!IS.Read(out value.MemberCount)) return false;
		if (!IS.Read(out value.NoticeMessage)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionRankProperty value) where TStream : ViIStream
	{
		FactionRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionRankProperty> list)
	{
		// A null list writes count 0 and so reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionRankProperty> list)
	{
		// The count that is read drives the loop, so a count larger than the data present ends in
		// false with the items read so far.
		list = new List<FactionRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionRankProperty> list) where TStream : ViIStream
	{
		List<FactionRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

/*
 * Converts FactionProperty records and lists to and from stream data. Scalar fields go straight
 * through ViOStream.Append and ViIStream.Read. The two fixed-size sub-lists are handed to their
 * own serializers, which write no count: three space records sit between NoticeMessage and
 * StragegyNotice, and four tech records sit between StragegyNotice and TodayDonateCount. Append
 * and Read must keep exactly the same order.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionPropertySerializer
{
	public static void Append(ViOStream OS, FactionProperty value)
	{
		OS.Append(value.ActiveValue);
		OS.Append(value.FactionCreateTime);
		OS.Append(value.FactionID);
		OS.Append(value.FactionLevel);
		OS.Append(value.FactionName);
		OS.Append(value.MasterName);
		OS.Append(value.MasterShowHeroID);
		OS.Append(value.MemberCount);
		OS.Append(value.NoticeMessage);
		// The sub-list is passed as it is; it must not be null, because the list serializer reads
		// its elements directly.
		FactionSpacePropertyListSerializer.Append(OS, value.SpacePropertyList);
		OS.Append(value.StragegyNotice);
		FactionTechPropertyListSerializer.Append(OS, value.TechPropertyList);
		OS.Append(value.TodayDonateCount);
	}

	public static bool Read(ViIStream IS, out FactionProperty value)
	{
		value = new FactionProperty();
		if (!IS.Read(out value.ActiveValue)) return false;
		if (!IS.Read(out value.FactionCreateTime)) return false;
		if (!IS.Read(out value.FactionID)) return false;
		if (!IS.Read(out value.FactionLevel)) return false;
		if (!IS.Read(out value.FactionName)) return false;
		if (!IS.Read(out value.MasterName)) return false;
		if (!IS.Read(out value.MasterShowHeroID)) return false;
		if (!IS.Read(out value.MemberCount)) return false;
		if (!IS.Read(out value.NoticeMessage)) return false;
		// Reading out into the field replaces the default-constructed list with the list that was
		// just read.
		if (!FactionSpacePropertyListSerializer.Read(IS, out value.SpacePropertyList)) return false;
		if (!IS.Read(out value.StragegyNotice)) return false;
		if (!FactionTechPropertyListSerializer.Read(IS, out value.TechPropertyList)) return false;
		if (!IS.Read(out value.TodayDonateCount)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionProperty value) where TStream : ViIStream
	{
		// The caller's value is replaced only when the whole record reads successfully.
		FactionProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionProperty> list)
	{
		// A null list becomes count 0, so null writes just a zero UInt32 and reads back as an
		// empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionProperty> list)
	{
		list = new List<FactionProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionProperty> list) where TStream : ViIStream
	{
		List<FactionProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

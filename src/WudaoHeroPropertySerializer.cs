/*
 * Writes the two numbers and then hands the SkillCDList to SkillCDListSerializer, so the record's
 * wire form nests that list's own format; Read follows the same order and returns false at the
 * first part that fails.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WudaoHeroProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class WudaoHeroPropertySerializer
{
	public static void Append(ViOStream OS, WudaoHeroProperty value)
	{
		OS.Append(value.HeroID);
		OS.Append(value.LeftHP);
		SkillCDListSerializer.Append(OS, value.WudaoHeroSkillCDList);
	}

	public static bool Read(ViIStream IS, out WudaoHeroProperty value)
	{
		value = new WudaoHeroProperty();
		if (!IS.Read(out value.HeroID)) return false;
		if (!IS.Read(out value.LeftHP)) return false;
		// Replaces the instance made by the field initializer with the one SkillCDListSerializer
		// reads.
		if (!SkillCDListSerializer.Read(IS, out value.WudaoHeroSkillCDList)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WudaoHeroProperty value) where TStream : ViIStream
	{
		WudaoHeroProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WudaoHeroProperty> list)
	{
		// A null list goes out as count 0 and comes back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WudaoHeroProperty> list)
	{
		list = new List<WudaoHeroProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			WudaoHeroProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	/// <summary>
	/// Leaves the caller's list untouched unless every record was read.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref List<WudaoHeroProperty> list) where TStream : ViIStream
	{
		List<WudaoHeroProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

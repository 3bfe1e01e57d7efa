/*
 * Fields go to the stream in declaration order with no tags, so Read must consume them in exactly
 * the order Append writes them. Read stops at the first failed field and returns false, and the
 * ref overloads assign only on success, leaving the caller's variable unchanged otherwise.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SkillLevelUpProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SkillLevelUpPropertySerializer
{
	public static void Append(ViOStream OS, SkillLevelUpProperty value)
	{
		// DestLevel is written first, then SlotID; swapping these lines without swapping the reads
		// misaligns every value that follows.
		OS.Append(value.DestLevel);
		OS.Append(value.SlotID);
	}

	public static bool Read(ViIStream IS, out SkillLevelUpProperty value)
	{
		value = new SkillLevelUpProperty();
		if (!IS.Read(out value.DestLevel)) return false;
		if (!IS.Read(out value.SlotID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref SkillLevelUpProperty value) where TStream : ViIStream
	{
		SkillLevelUpProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SkillLevelUpProperty> list)
	{
		// A null list writes count 0, which reads back as an empty list rather than null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SkillLevelUpProperty> list)
	{
		list = new List<SkillLevelUpProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SkillLevelUpProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SkillLevelUpProperty> list) where TStream : ViIStream
	{
		List<SkillLevelUpProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

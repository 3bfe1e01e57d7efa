/*
 * Binary serializer for the six fields of ArenaDefenceProperty, FightPower through TemplateID,
 * mixing UInt32 and Int32 writes. Read takes them back in the same order and returns false at the
 * first failing field.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ArenaDefenceProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ArenaDefencePropertySerializer
{
	public static void Append(ViOStream OS, ArenaDefenceProperty value)
	{
		OS.Append(value.FightPower);
		OS.Append(value.ID);
		OS.Append(value.Level);
		OS.Append(value.Rank);
		OS.Append(value.Star);
		OS.Append(value.TemplateID);
	}

	public static bool Read(ViIStream IS, out ArenaDefenceProperty value)
	{
		// Assigned first, so the out value is set even when a field fails.
		value = new ArenaDefenceProperty();
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.Level)) return false;
		if (!IS.Read(out value.Rank)) return false;
		if (!IS.Read(out value.Star)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ArenaDefenceProperty value) where TStream : ViIStream
	{
		// Replaces the caller's value only on success.
		ArenaDefenceProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ArenaDefenceProperty> list)
	{
		// A null list writes count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ArenaDefenceProperty> list)
	{
		// If an item fails, false is returned and the items read before it are kept.
		list = new List<ArenaDefenceProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ArenaDefenceProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ArenaDefenceProperty> list) where TStream : ViIStream
	{
		List<ArenaDefenceProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}

/*
 * Gives a binary round trip for BaseBattleProperty. Read must visit the fields in exactly the
 * order Append writes them, so reordering one side without the other corrupts every later field. A
 * read stops at the first field that fails and returns false, and the out value is then only
 * partly filled. The ref overloads assign only on success, so on failure the caller's value is
 * left unchanged.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads BaseBattleProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class BaseBattlePropertySerializer
{
	public static void Append(ViOStream OS, BaseBattleProperty value)
	{
		OS.Append(value.AttackAddValue);
		OS.Append(value.DefsenseAddValue);
		OS.Append(value.HPMax);
		OS.Append(value.MagicAttack);
		OS.Append(value.MagicDefence);
		OS.Append(value.PhyAttack);
		OS.Append(value.PhyDefence);
	}

	public static bool Read(ViIStream IS, out BaseBattleProperty value)
	{
		value = new BaseBattleProperty();
		if (!IS.Read(out value.AttackAddValue)) return false;
		if (!IS.Read(out value.DefsenseAddValue)) return false;
		if (!IS.Read(out value.HPMax)) return false;
		if (!IS.Read(out value.MagicAttack)) return false;
		if (!IS.Read(out value.MagicDefence)) return false;
		if (!IS.Read(out value.PhyAttack)) return false;
		if (!IS.Read(out value.PhyDefence)) return false;
		return true;
	}

	/// <summary>
	/// On failure value keeps whatever it held before the call.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref BaseBattleProperty value) where TStream : ViIStream
	{
		BaseBattleProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<BaseBattleProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list rather than null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<BaseBattleProperty> list)
	{
		list = new List<BaseBattleProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			BaseBattleProperty v;
			// If an item fails, the out list holds the items read so far and the stream stops
			// mid-record.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<BaseBattleProperty> list) where TStream : ViIStream
	{
		List<BaseBattleProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
